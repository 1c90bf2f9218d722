/*
 * Holds the signed-in cashier's details.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 当前登录的收银员
    /// </summary>
    public class PosLoginUser
    {
        public int EId { get; set; }
        public string EtypeId { get; set; }
        public string UserCode { get; set; }
        public string FullName { get; set; }
        public string PassWord { get; set; }
        public string Lim { get; set; }
        public DateTime LoginTime { get; set; }
        /// <summary>
        /// MaxPre and SaleMinValue are doubles, while money elsewhere in these models is decimal,
        /// so converting between the two can introduce rounding.
        /// </summary>
        public double MaxPre { get; set; }
        public double SaleMinValue { get; set; }
        public string DataBase { get; set; }
    }
}
