/*
 * The buy-over-minus rule page. GetPromoData has the manager build tier details against TotalMoney
 * and PtypeInfo, and each tier may carry a flag column. GetPromoRule returns all tiers plus the
 * calculation style, accumulate flag, totals and product info once any tier is flagged ">=".
 * Otherwise it returns an empty rule.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 买满减：参与促销的商品买满金额减金额，按总计或按商品分别计算，累计让利时按达到的倍数减
    /// </summary>
    public class BuyOverMinusTotalShow : PromoRuleShow
    {
        public BuyOverMinusTotalShow()
            : base("买满减", new string[,] { { "id", "行号" }, { "buytotal", "买满金额" }, { "othertotal", "减金额" }, { "flag", "达到" } })
        {
        }

        protected override Dictionary<string, object> GetPromoData(string promoid)
        {
            DataRow row = BuyOverMinusTotalShowManager.GetPromoIndexData(promoid);
            if (row == null) return null;
            return BuyOverMinusTotalShowManager.GetPromoDetailData(promoid, StringHelper.ConvertDataRow2Dic(row), TotalMoney, PtypeInfo);
        }

        /// <summary>
        /// 有一档达到时 details 为全部档次，由执行页按总计或按商品计算
        /// </summary>
        protected override Dictionary<string, object> GetPromoRule()
        {
            IList<Dictionary<string, object>> details = bill.ContainsKey("details") ? bill["details"] as IList<Dictionary<string, object>> : null;
            // Missing or wrongly typed details give an empty rule.
            if (details == null)
                return new Dictionary<string, object>();
            foreach (Dictionary<string, object> detail in details)
            {
                // One reached tier is enough to return every tier, because the pager picks the
                // tier itself, either overall or per product.
                if (detail.ContainsKey("flag") && Convert.ToString(detail["flag"]) == ">=")
                    return new Dictionary<string, object>() { { "details", details }, { "calculatestyle", bill["calculatestyle"] }, { "accumulatedprofits", bill["accumulatedprofits"] },
                        { "totalmoney", TotalMoney }, { "ptypeinfo", PtypeInfo }, { "promotionmsg", string.Format("参与促销活动{0}，买满减金额", bill["fullname"]) } };
            }
            // No tier flagged as reached means the promotion does not apply.
            return new Dictionary<string, object>();
        }
    }
}
