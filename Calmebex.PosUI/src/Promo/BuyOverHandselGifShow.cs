/*
 * The buy-over gift rule page. GetPromoData combines the promotion header with all its detail rows
 * as dictionaries. GetPromoRule collects the gifts reached by TotalMoney through AddGifts into
 * ptypelist, passing the accumulate flag from accumulatedprofits. It returns an empty rule when no
 * gift applies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 买满赠：参与促销的商品买满金额赠送商品，累计让利时按达到的倍数赠送
    /// </summary>
    public class BuyOverHandselGifShow : PromoRuleShow
    {
        public BuyOverHandselGifShow()
            : base("买满赠", new string[,] { { "buytotal", "买满金额" }, { "usercode", "赠品编号" }, { "fullname", "赠品名称" }, { "qty", "赠送数量" }, { "othertotal", "加价金额" } })
        {
        }

        protected override Dictionary<string, object> GetPromoData(string promoid)
        {
            DataRow row = BuyOverHandselGifShowManager.GetPromoIndexData(promoid);
            if (row == null) return null;
            Dictionary<string, object> bill = StringHelper.ConvertDataRow2Dic(row);
            List<Dictionary<string, object>> details = new List<Dictionary<string, object>>();
            // A null table leaves details as an empty list, so GetPromoRule can cast it safely.
            DataTable dt = BuyOverHandselGifShowManager.GetPromoDetailData(promoid, "");
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                    details.Add(StringHelper.ConvertDataRow2Dic(dr));
            }
            bill["details"] = details;
            return bill;
        }

        /// <summary>
        /// ptypelist 为达到的最高一档的赠品
        /// </summary>
        protected override Dictionary<string, object> GetPromoRule()
        {
            List<Dictionary<string, object>> ptypelist = new List<Dictionary<string, object>>();
            // Accumulation is on only when accumulatedprofits reads exactly "1".
            AddGifts(ptypelist, (List<Dictionary<string, object>>)bill["details"], "buytotal", "pid", TotalMoney, Convert.ToString(bill["accumulatedprofits"]) == "1", "");
            // With no gift collected, the empty rule signals that no promotion applies.
            if (ptypelist.Count == 0)
                return new Dictionary<string, object>();
            return new Dictionary<string, object>() { { "ptypelist", ptypelist }, { "promoname", bill["fullname"] },
                { "promotionmsg", string.Format("参与促销活动{0}，买满赠送商品", bill["fullname"]) } };
        }
    }
}
