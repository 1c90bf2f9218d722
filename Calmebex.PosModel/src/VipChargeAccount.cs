/*
 * Plain data holder for one payment account used in a member card recharge: its pay style, display
 * name, amount and ATypeID.
 */
using Calmebex.Enums;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 会员卡充值付款账户（VipChargeMulAccount）
    /// </summary>
    public class VipChargeAccount
    {
        public PayStyle PaySTyle { get; set; }
        public string StyleName { get; set; }
        public decimal Money { get; set; }
        public int ATypeID { get; set; }
    }
}
