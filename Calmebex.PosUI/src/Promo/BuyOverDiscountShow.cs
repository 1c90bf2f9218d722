/*
 * The buy-over discount rule page. GetPromoData loads the promotion header and lets the manager
 * build its details against TotalMoney. GetPromoRule turns that into a rule with the tier, the
 * double-discount flag and the product info, or an empty rule when no tier applies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 买满折：参与促销的商品买满金额打折
    /// </summary>
    public class BuyOverDiscountShow : PromoRuleShow
    {
        public BuyOverDiscountShow()
            : base("买满折", new string[,] { { "buytotal", "买满金额" }, { "discount", "折扣" } })
        {
        }

        protected override Dictionary<string, object> GetPromoData(string promoid)
        {
            DataRow row = BuyOverDiscountShowManager.GetPromoIndexData(promoid);
            // No header row for the promotion ID gives null.
            if (row == null) return null;
            return BuyOverDiscountShowManager.GetPromoDetailData(promoid, StringHelper.ConvertDataRow2Dic(row), TotalMoney);
        }

        /// <summary>
        /// details 为达到的最高一档
        /// </summary>
        protected override Dictionary<string, object> GetPromoRule()
        {
            // details becomes null when the key is absent or holds a different type.
            IList<Dictionary<string, object>> details = bill.ContainsKey("details") ? bill["details"] as IList<Dictionary<string, object>> : null;
            // An empty dictionary is the no-promotion result; the pagers cancel the promotion when
            // the rule count is zero.
            if (details == null || details.Count == 0)
                return new Dictionary<string, object>();
            // The message text takes its amount and discount from details[0].
            return new Dictionary<string, object>() { { "details", details }, { "doublediscount", bill["doublediscount"] }, { "ptypeinfo", PtypeInfo },
                { "promotionmsg", string.Format("参与促销活动{0}，买满{1}元折扣{2}", bill["fullname"], details[0]["buytotal"], DigitUtils.ToDiscountText(Convert.ToDecimal(details[0]["discount"]))) } };
        }
    }
}
