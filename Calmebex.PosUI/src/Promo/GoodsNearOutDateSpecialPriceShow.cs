/*
 * Shows a 近效期商品特价 promotion. GoodsNearOutDateSpecialPriceShowManager supplies the header fields.
 * The details come from PromoManager.GetPromoRestWithInDate for PtypeInfo, so the grid lists only
 * participating goods inside the near-expiry window. GetPromoRule forwards those details with
 * doublediscount.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 近效期商品特价：有效期在设定天数内的商品按特价销售
    /// </summary>
    public class GoodsNearOutDateSpecialPriceShow : PromoRuleShow
    {
        public GoodsNearOutDateSpecialPriceShow()
            : base("近效期商品特价", new string[,] { { "usercode", "商品编号" }, { "fullname", "商品名称" }, { "indatesnum", "近效期(天)" }, { "othertotal", "特价" } })
        {
        }

        protected override Dictionary<string, object> GetPromoData(string promoid)
        {
            DataRow row = GoodsNearOutDateSpecialPriceShowManager.GetPromoIndexData(promoid);
            // A missing index row gives null, which the base dialog reports as promotion not
            // found.
            if (row == null) return null;
            Dictionary<string, object> bill = StringHelper.ConvertDataRow2Dic(row);
            //参与活动的商品明细
            bill["details"] = PromoManager.GetPromoRestWithInDate(PtypeInfo, promoid);
            return bill;
        }

        /// <summary>
        /// details 为有效期在设定天数内的商品（pid,indatesnum,othertotal,now）
        /// </summary>
        protected override Dictionary<string, object> GetPromoRule()
        {
            // The `as` cast turns a null or non-list value into null, so both cases fall into the
            // empty rule below.
            IList details = bill["details"] as IList;
            if (details == null || details.Count == 0)
                return new Dictionary<string, object>();
            // There is no tier here, so the message stays generic; the per-goods othertotal is
            // carried inside details.
            return new Dictionary<string, object>() { { "details", details }, { "ptypeinfo", PtypeInfo }, { "doublediscount", bill["doublediscount"] },
                { "promotionmsg", string.Format("参与促销活动{0}，部分商品特价", bill["fullname"]) } };
        }
    }
}
