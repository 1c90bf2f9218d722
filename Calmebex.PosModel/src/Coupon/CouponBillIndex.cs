/*
 * Groups one coupon issue or return bill: header values plus three lists, for issued lines,
 * returned lines and payment accounts. No constructor creates those lists, so each one stays null
 * until a caller assigns it, and readers must check for null before they iterate. IsBackBill and
 * BillType are separate properties, and nothing here ties either of them to which detail list is
 * filled.
 */
using System;
using System.Collections.Generic;

namespace Calmebex.PosModel.Coupon
{
    /// <summary>
    /// 优惠券发券/退券单（Coupon_BillIndex_Pos）
    /// </summary>
    public class CouponBillIndex
    {
        public int BillNumberId { get; set; }
        public string BillCode { get; set; }
        public DateTime BillDate { get; set; }
        public DateTime BillTime { get; set; }
        public int BillType { get; set; }
        public bool IsBackBill { get; set; }
        public string BtypeId { get; set; }
        public string KtypeId { get; set; }
        public int PosId { get; set; }
        public int EID { get; set; }
        public string Comment { get; set; }
        public decimal TotalInMoney { get; set; }
        public decimal ChangeMoney { get; set; }
        public decimal PrefrenceMoney { get; set; }
        public decimal PreMoney { get; set; }

        /// <summary>
        /// 发券明细
        /// </summary>
        public List<CouponBillOutDetail> OutDetails { get; set; }

        /// <summary>
        /// 退券明细
        /// </summary>
        public List<CouponBillBackDetail> BackDetails { get; set; }

        /// <summary>
        /// 付款账户
        /// </summary>
        public List<CouponBillMulAccount> MulAccounts { get; set; }
    }
}
