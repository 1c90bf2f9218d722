/*
 * Shows a 满特价 promotion. EnoughSpecialPriceShowManager fills bill and its details from the index
 * row and TotalMoney. GetPromoRule passes those details, with doublediscount and PtypeInfo, into
 * the rule that EnoughSpecialPricePager reads.
 */
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 满特价：单据满金额，参与促销的商品按特价销售
    /// </summary>
    public class EnoughSpecialPriceShow : PromoRuleShow
    {
        public EnoughSpecialPriceShow()
            : base("满特价", new string[,] { { "buytotal", "满金额" }, { "othertotal", "特价" } })
        {
        }

        protected override Dictionary<string, object> GetPromoData(string promoid)
        {
            DataRow row = EnoughSpecialPriceShowManager.GetPromoIndexData(promoid);
            if (row == null) return null;
            // TotalMoney lets the manager pick the tier the bill reached.
            return EnoughSpecialPriceShowManager.GetPromoDetailData(promoid, StringHelper.ConvertDataRow2Dic(row), TotalMoney);
        }

        /// <summary>
        /// details 为达到的最高一档
        /// </summary>
        protected override Dictionary<string, object> GetPromoRule()
        {
            IList<Dictionary<string, object>> details = bill.ContainsKey("details") ? bill["details"] as IList<Dictionary<string, object>> : null;
            // A missing, non-list or empty details gives an empty rule, and the dialog disables
            // 确定.
            if (details == null || details.Count == 0)
                return new Dictionary<string, object>();
            // The message uses the same details[0] othertotal that the pager applies as the unit
            // price; for example, buytotal 100 and othertotal 8 read as 满100元商品特价8元.
            return new Dictionary<string, object>() { { "details", details }, { "doublediscount", bill["doublediscount"] }, { "ptypeinfo", PtypeInfo },
                { "promotionmsg", string.Format("参与促销活动{0}，满{1}元商品特价{2}元", bill["fullname"], details[0]["buytotal"], details[0]["othertotal"]) } };
        }
    }
}
