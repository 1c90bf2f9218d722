/*
 * Describes one issued-coupon line; OutDate and InvalidDate read as DateTime.MinValue when unset,
 * and Total is stored rather than computed from Qty and Price.
 */
using System;

namespace Calmebex.PosModel.Coupon
{
    /// <summary>
    /// 发券明细（Coupon_OutBill_Pos）
    /// </summary>
    public class CouponBillOutDetail
    {
        public string CouponCode { get; set; }
        public int CouponType { get; set; }
        public decimal CouponValue { get; set; }
        public decimal Discount { get; set; }
        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }
        public DateTime OutDate { get; set; }
        public int InvalidType { get; set; }
        public DateTime InvalidDate { get; set; }
        public string Comment { get; set; }
    }
}
