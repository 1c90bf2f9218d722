/*
 * Holds a deposit bill header together with its list of detail lines.
 */
using System;
using System.Collections.Generic;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 寄存单表头（DepositBillIndex）
    /// </summary>
    public class DepositBillIndex
    {
        public int DepositBillID { get; set; }
        public int PosBillNumberID { get; set; }
        public string BillCode { get; set; }
        public string DepositPerson { get; set; }
        /// <summary>
        /// DepositBillTime and SaleTime are separate values, and each reads as DateTime.MinValue
        /// when unset.
        /// </summary>
        public DateTime DepositBillTime { get; set; }
        public DateTime SaleTime { get; set; }
        public int SID { get; set; }
        public int BID { get; set; }
        public int EID { get; set; }
        public int KID { get; set; }
        public int POSID { get; set; }

        /// <summary>
        /// 寄存明细
        /// </summary>
        public List<DepositBillDetail> details { get; set; }

        /// <summary>
        /// Starts details as an empty list, so lines can be added or iterated with no null check;
        /// the setter can still replace it with null.
        /// </summary>
        public DepositBillIndex()
        {
            details = new List<DepositBillDetail>();
        }
    }
}
