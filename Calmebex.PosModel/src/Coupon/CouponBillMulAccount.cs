/*
 * Holds one payment line of a coupon bill: the PayStyle value, its display name, the amount and an
 * account id.
 */
using Calmebex.Enums;

namespace Calmebex.PosModel.Coupon
{
    /// <summary>
    /// 优惠券单付款账户（CouponBillMutAccount_Pos）
    /// </summary>
    public class CouponBillMulAccount
    {
        public PayStyle PaySTyle { get; set; }
        public string StyleName { get; set; }
        public decimal Money { get; set; }
        public int ATypeID { get; set; }
    }
}
