/*
 * Describes one returned-coupon line as settable properties with no logic; Total is stored next to
 * Qty and Price, not computed from them.
 */
namespace Calmebex.PosModel.Coupon
{
    /// <summary>
    /// 退券明细（Coupon_BackBill_Pos）
    /// </summary>
    public class CouponBillBackDetail
    {
        public string CouponCode { get; set; }
        public int CouponType { get; set; }
        public decimal CouponValue { get; set; }
        public decimal Discount { get; set; }
        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }
        public int InvalidType { get; set; }
        public string Comment { get; set; }
    }
}
