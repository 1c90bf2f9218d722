/*
 * Applies applicable promotions at checkout without dialogs. PromoHelper.GetPromoList returns the
 * promotions for the current bill. Each row gets a pager from CreatePager, and ExecuteAuto runs
 * it. Rows in the table are taken in order, and unsupported styles are skipped.
 */
using System;
using System.Data;
using Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 结算时自动促销：按编号顺序执行当前单据适用且已达到条件的促销方案，不显示促销页面
    /// </summary>
    public class PromoForBillRun
    {
        private RetailForm retail;

        public PromoForBillRun(RetailForm retail)
        {
            this.retail = retail;
        }

        public void TryPromoWithBalance()
        {
            DataTable promoList = PromoHelper.GetPromoList(retail);
            // A null list means there is nothing to run.
            if (promoList == null) return;
            foreach (DataRow promo in promoList.Rows)
            {
                PromoTypeExecuteBasePager pager = PromoHelper.CreatePager(promo, retail);
                if (pager == null) continue;
                // A failing promotion is logged and the loop goes on with the next one; rows
                // changed by earlier promotions stay changed.
                try
                {
                    pager.ExecuteAuto();
                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("自动促销【{0}】执行失败", promo["fullname"]), ex);
                }
            }
        }
    }
}
