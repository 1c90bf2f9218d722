/*
 * Holds one payment record of an earlier bill.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 原单的一条付款记录（退货时读取 PosMulAccount）
    /// </summary>
    public class PosPayAccount
    {
        /// <summary>
        /// Most values, including the amounts Discount, preferencemoney, premoney and Totalinmoney,
        /// are strings that callers must parse; only atotal and VipTotal are decimals.
        /// </summary>
        public string PosBillnumberID { get; set; }
        public string billtype { get; set; }
        public string atypeid { get; set; }
        public string PayStyle { get; set; }
        public string vipcardid { get; set; }
        public string VipCardCode { get; set; }
        public string Comment { get; set; }
        public string Discount { get; set; }
        public string preferencemoney { get; set; }
        public string premoney { get; set; }
        public string Totalinmoney { get; set; }
        public DateTime billdate { get; set; }
        public decimal atotal { get; set; }
        public string CouponCode { get; set; }
        public decimal VipTotal { get; set; }
    }
}
