/*
 * Wires the membership and coupon buttons of the retail screen to their dialogs. Member card entry
 * goes through DoBalance, and card management opens a form that is given this screen. The coupon
 * stock form is opened with false for outbound stock and true for returned stock.
 */
using Calmebex.PosUI.Coupon;
using Calmebex.PosUI.UIHelper;
using Calmebex.PosUI.Vip;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售页面：会员卡、积分转储值、优惠券
    /// </summary>
    public partial class RetailForm
    {
        //会员录入
        partial void Do_InputVipCard()
        {
            DoBalance.ShowVipCardInput();
        }

        //会员卡管理
        partial void Do_btnmanagevip()
        {
            new VipCardManageForm(this).ShowDialog();
        }

        //积分转储值
        partial void Do_btnVipCentToMoney()
        {
            // Shared by the handlers below: HasLimit for the logged-in operator is checked first,
            // then Authority for the same limit; the modal dialog opens only when one of them
            // passes, and a refusal returns without a tip.
            if (!Limit.HasLimit(OperatorLimit.LIMIT_POS_JFTOSTORED) && !Authority(OperatorLimit.LIMIT_POS_JFTOSTORED))
                return;
            new Calmebex.PosUI.VipCentToMoney().ShowDialog();
        }

        //积分转储值查询
        partial void Do_btnVipCentToMoneyQuery()
        {
            if (!Limit.HasLimit(OperatorLimit.LIMIT_POS_JFTOSTORED_REPORT) && !Authority(OperatorLimit.LIMIT_POS_JFTOSTORED_REPORT))
                return;
            new Calmebex.PosUI.VipCentToMoneyQuery().ShowDialog();
        }

        //优惠券
        partial void Do_btnCouponInput()
        {
            if (!Limit.HasLimit(OperatorLimit.LIMIT_POS_COUPON) && !Authority(OperatorLimit.LIMIT_POS_COUPON))
                return;
            CouponUtility.ShowCouponInput(this);
        }

        //优惠券出库
        partial void Do_btnCouponOutStock()
        {
            if (!Limit.HasLimit(OperatorLimit.LIMIT_POS_COUPON_SALEBILL) && !Authority(OperatorLimit.LIMIT_POS_COUPON_SALEBILL))
                return;
            new CouponStockForm(false).ShowDialog();
        }

        //优惠券退库
        partial void Do_btnCouponBackStock()
        {
            if (!Limit.HasLimit(OperatorLimit.LIMIT_POS_COUPON_SALEBACKBILL) && !Authority(OperatorLimit.LIMIT_POS_COUPON_SALEBACKBILL))
                return;
            new CouponStockForm(true).ShowDialog();
        }

        //优惠券报表
        partial void Do_btnCouponReportQuery()
        {
            if (!Limit.HasLimit(OperatorLimit.LIMIT_POS_COUPON_REPORT) && !Authority(OperatorLimit.LIMIT_POS_COUPON_REPORT))
                return;
            new CouponReportQuery().ShowDialog();
        }
    }
}
