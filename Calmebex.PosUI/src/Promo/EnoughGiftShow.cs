/*
 * Loads a 买够数量赠送 promotion and turns the quantity tiers that were reached into a gift list.
 * GetPromoData keeps the header fields and puts every tier row from EnoughGiftShowManager under
 * details, with no filter by what the bill reached. GetPromoRule then calls AddGifts either once
 * with PtypeInfo totalqty or once per participating goods row with its qty, depending on
 * calculatestyle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 买够数量赠送：参与促销的商品买够数量赠送商品，按总计或按商品分别计算，累计让利时按达到的倍数赠送
    /// </summary>
    public class EnoughGiftShow : PromoRuleShow
    {
        public EnoughGiftShow()
            : base("买够数量赠送", new string[,] { { "buyqty", "买够数量" }, { "giftusercode", "赠品编号" }, { "giftfullname", "赠品名称" }, { "qty", "赠送数量" }, { "othertotal", "加价金额" } })
        {
        }

        protected override Dictionary<string, object> GetPromoData(string promoid)
        {
            DataRow row = EnoughGiftShowManager.GetPromoIndexData(promoid);
            if (row == null) return null;
            Dictionary<string, object> bill = StringHelper.ConvertDataRow2Dic(row);
            List<Dictionary<string, object>> details = new List<Dictionary<string, object>>();
            DataTable dt = EnoughGiftShowManager.GetPromoDetailData(promoid, "");
            // A null table leaves details as an empty list, so the grid shows no rows and AddGifts
            // finds no level.
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                    details.Add(StringHelper.ConvertDataRow2Dic(dr));
            }
            bill["details"] = details;
            return bill;
        }

        /// <summary>
        /// ptypelist 为赠品，calculatestyle 0 按总计（赠品不对应商品），1 按商品分别计算（cxpid 为买够数量的商品）
        /// </summary>
        protected override Dictionary<string, object> GetPromoRule()
        {
            List<Dictionary<string, object>> tiers = (List<Dictionary<string, object>>)bill["details"];
            // When accumulatedprofits is "1", AddGifts multiplies the gift qty and othertotal by
            // floor(reach / level).
            bool accumulate = Convert.ToString(bill["accumulatedprofits"]) == "1";
            // Any calculatestyle text other than 按商品分别计算 counts as by-total.
            bool byTotal = Convert.ToString(bill["calculatestyle"]) != "按商品分别计算";
            List<Dictionary<string, object>> ptypelist = new List<Dictionary<string, object>>();
            if (byTotal)
            {
                // This is a single pass with cxpid "", so the gifts are tied to no goods row; for
                // example, tiers 3 and 5 with totalqty 11 and accumulate set give level 5 and
                // multiple 2.
                AddGifts(ptypelist, tiers, "buyqty", "giftpid", Convert.ToDecimal(PtypeInfo["totalqty"]), accumulate, "");
            }
            else
            {
                foreach (Dictionary<string, object> ptype in (IList<Dictionary<string, object>>)PtypeInfo["details"])
                    AddGifts(ptypelist, tiers, "buyqty", "giftpid", Convert.ToDecimal(ptype["qty"]), accumulate, ptype["ptypeid"]);
            }
            // If no total or row reached a tier, the empty dictionary signals that the condition
            // is not met.
            if (ptypelist.Count == 0)
                return new Dictionary<string, object>();
            // calculatestyle is rewritten as "0" or "1" here, not as the text stored on bill.
            return new Dictionary<string, object>() { { "ptypelist", ptypelist }, { "calculatestyle", byTotal ? "0" : "1" }, { "promoname", bill["fullname"] },
                { "promotionmsg", string.Format("参与促销活动{0}，买够数量赠送商品", bill["fullname"]) } };
        }
    }
}
