/*
 * Shared promotion helpers for the retail form. GetPromoList gathers the bill's distinct goods
 * ids, the member card values and the sid, eid and kid settings into one query dictionary.
 * GetPromoStyle maps the two style codes to an index from 0 to 8, which PromoStyleNames and
 * CreatePager both depend on. The row helpers rewrite discount, price, total, promotype and
 * showpromoname: SetRowDiscount and SetRowTotal both end with AddPromoName, and MinusRowsTotal
 * works through SetRowTotal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销公共方法：适用促销方案、促销方式与执行页的对应、零售单商品行的促销处理
    /// </summary>
    static class PromoHelper
    {
        /// <summary>
        /// 促销方式名称，下标为 GetPromoStyle 的返回值
        /// </summary>
        private static readonly string[] PromoStyleNames = { "满折", "满特价", "买满折", "买满减", "买满赠", "买够数量赠送", "买够数量捆绑销售", "近效期商品打折", "近效期商品特价" };

        /// <summary>
        /// 当前零售单适用的促销方案（按零售单商品、会员、收银员）
        /// </summary>
        internal static DataTable GetPromoList(RetailForm retail)
        {
            // Blank pids are skipped and duplicates are kept once, in the order they first appear.
            List<string> pids = new List<string>();
            foreach (DataGridViewRow row in retail.dgvMain.Rows)
            {
                string pid = Convert.ToString(row.Cells["pid"].Value);
                if (pid != "" && !pids.Contains(pid))
                    pids.Add(pid);
            }
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // For example, rows with pid 101, 102 and 101 give "101,102"; an empty grid gives "".
            dic["pid"] = string.Join(",", pids.ToArray());
            dic["vipid"] = RetailVar.VipCardId.ToString();
            dic["vipcardtypeid"] = RetailVar.VipCardTypeId;
            dic["sid"] = PosConfigInfo.SID;
            dic["eid"] = UserInfo.EID;
            dic["kid"] = PosConfigInfo.KID;
            return PromoManager.GetPromoList(dic);
        }

        /// <summary>
        /// 促销方式：PromoStylePtype（促销条件）0 单据满金额，1 商品买满金额，2 买够数量，3 近效期商品；
        /// PromoStyleDiscount（优惠方式）0 打折，1 特价，2 减金额，3 赠品，4 捆绑销售。不支持的组合返回 -1
        /// </summary>
        internal static int GetPromoStyle(DataRow promo)
        {
            // If either code is DBNull, the result is -1, so GetPromoStyleName shows unsupported
            // and CreatePager returns null.
            if (promo["promostyleptype"] == DBNull.Value || promo["promostylediscount"] == DBNull.Value)
                return -1;
            // The key is ptype × 10 + discount, which stays unique while the discount code is
            // below 10; for example, ptype 2 with discount 3 gives 23, which maps to 5 (买够数量赠送).
            switch (Convert.ToInt32(promo["promostyleptype"]) * 10 + Convert.ToInt32(promo["promostylediscount"]))
            {
                case 0: return 0;   //满折
                case 1: return 1;   //满特价
                case 10: return 2;  //买满折
                case 12: return 3;  //买满减
                case 13: return 4;  //买满赠
                case 23: return 5;  //买够数量赠送
                case 24: return 6;  //买够数量捆绑销售
                case 30: return 7;  //近效期商品打折
                case 31: return 8;  //近效期商品特价
                default: return -1;
            }
        }

        internal static string GetPromoStyleName(DataRow promo)
        {
            int style = GetPromoStyle(promo);
            // The -1 check comes before indexing, and the order of PromoStyleNames must match the
            // case results.
            return style < 0 ? "不支持的促销方式" : PromoStyleNames[style];
        }

        /// <summary>
        /// 按促销方式创建促销执行页，不支持的促销方式返回 null
        /// </summary>
        internal static PromoTypeExecuteBasePager CreatePager(DataRow promo, Form owningForm)
        {
            // Each call builds a new context, so pagers never share id or name.
            PromoContext context = new PromoContext(owningForm);
            context.PromoIndexID = Convert.ToInt32(promo["id"]);
            context.PromoName = promo["fullname"].ToString();
            Dictionary<string, object> pageParams = new Dictionary<string, object>();
            // PromoRuleShow reads this key back with ToString() when it loads.
            pageParams["promoid"] = context.PromoIndexID.ToString();
            // The case values match GetPromoStyle's results; a new style needs a case there, a
            // case here and a name in PromoStyleNames.
            switch (GetPromoStyle(promo))
            {
                case 0: return new EnoughDiscountPager(pageParams, context);
                case 1: return new EnoughSpecialPricePager(pageParams, context);
                case 2: return new BuyOverDiscountPager(pageParams, context);
                case 3: return new BuyOverMinusTotalPager(pageParams, context);
                case 4: return new BuyOverHandselGifPager(pageParams, context);
                case 5: return new EnoughGiftPager(pageParams, context);
                case 6: return new EnoughBindGoodsPager(pageParams, context);
                case 7: return new GoodsNearOutDateDiscountPager(pageParams, context);
                case 8: return new GoodsNearOutDateSpecialPricePager(pageParams, context);
                default: return null;
            }
        }

        /// <summary>
        /// 促销加入的商品行：设置行号，有批次的商品取第一个批次
        /// </summary>
        internal static void ChoiceGoodOrder(DataGridViewRow row)
        {
            // rowindex is 1-based and taken from the row's current grid position.
            row.Cells["rowindex"].Value = row.Index + 1;
            // When offline, only rowindex is set and no batch lookup happens.
            if (NetWork.SystemNetWorkStatus != NetWorkStatus.Work) return;
            string pid = row.Cells["pid"].Value.ToString();
            // Combination and service goods get no batch.
            if (PtypeManager.IsCombination(pid) || PtypeManager.IsService(pid)) return;
            // A null itemid is sent as "0".
            List<Selector.Goodsnumber> gs = DailyOperator.GetPTypeGoodsNumberCollection(pid, Convert.ToString(row.Cells["fullname"].Value), (row.Cells["itemid"].Value ?? "0").ToString());
            if (gs == null || gs.Count == 0) return;
            // Only the first batch in the collection is used.
            row.Cells["goodsnumber"].Value = gs[0].goodsnumber;
            row.Cells["validdate"].Value = gs[0].validdate;
            row.Cells["producedate"].Value = gs[0].producedate;
        }

        /// <summary>
        /// 在商品行的促销名称后加上本促销
        /// </summary>
        internal static void AddPromoName(DataGridViewRow row, string promoName)
        {
            string name = Convert.ToString(row.Cells["showpromoname"].Value);
            // "" or "无" is replaced outright; anything else gets the new name appended, so "满折"
            // plus "买满减" becomes "满折,买满减".
            row.Cells["showpromoname"].Value = (name == "" || name == "无") ? promoName : name + "," + promoName;
        }

        /// <summary>
        /// 商品行按折扣重算单价和金额
        /// </summary>
        internal static void SetRowDiscount(DataGridViewRow row, decimal discount, string promoName)
        {
            decimal retailprice = Convert.ToDecimal(row.Cells["retailprice"].Value);
            decimal qty = Convert.ToDecimal(row.Cells["qty"].Value);
            // discount is a fraction such as 0.8; price and total are each rounded from unrounded
            // products, so the total is not the rounded price times qty.
            row.Cells["discount"].Value = DigitUtils.ToDiscount(discount);
            row.Cells["price"].Value = DigitUtils.ToPrice(retailprice * discount);
            // For example, retailprice 10, discount 0.8 and qty 3 give price 8 and total 24.
            row.Cells["total"].Value = DigitUtils.ToTotal(retailprice * discount * qty);
            // Both SetRowDiscount and SetRowTotal set promotype to 1.
            row.Cells["promotype"].Value = 1;
            AddPromoName(row, promoName);
        }

        /// <summary>
        /// 商品行按促销后的金额重算单价和折扣
        /// </summary>
        internal static void SetRowTotal(DataGridViewRow row, decimal total, string promoName)
        {
            decimal retailprice = Convert.ToDecimal(row.Cells["retailprice"].Value);
            decimal qty = Convert.ToDecimal(row.Cells["qty"].Value);
            row.Cells["total"].Value = DigitUtils.ToTotal(total);
            // For example, total 24 with qty 3 gives price 8.
            row.Cells["price"].Value = DigitUtils.ToPrice(total / qty);
            // A retailprice of 0 yields discount 1; otherwise the discount is total / (retailprice
            // × qty), so 24 / (10 × 3) = 0.8.
            row.Cells["discount"].Value = DigitUtils.ToDiscount(retailprice == 0 ? 1 : total / (retailprice * qty));
            row.Cells["promotype"].Value = 1;
            AddPromoName(row, promoName);
        }

        /// <summary>
        /// 减金额按商品行金额分摊，尾差记在最后一行；减金额超过商品金额时减到零
        /// </summary>
        internal static void MinusRowsTotal(List<DataGridViewRow> rows, decimal minus, string promoName)
        {
            decimal all = 0;
            foreach (DataGridViewRow row in rows)
                all += Convert.ToDecimal(row.Cells["total"].Value);
            // Nothing changes when the rows sum to zero or less, or when the amount to subtract is
            // zero or less.
            if (all <= 0 || minus <= 0) return;
            // The amount is capped at the sum, so the rows can reach zero but never go below it.
            if (minus > all) minus = all;
            decimal left = minus;
            for (int i = 0; i < rows.Count; i++)
            {
                decimal total = Convert.ToDecimal(rows[i].Cells["total"].Value);
                // Each row takes a share in proportion to its total, rounded by ToTotal, and the
                // last row takes what is left so the shares add up to minus exactly; for example,
                // totals 30 and 70 with minus 10 give shares 3 and 7, leaving 27 and 63.
                decimal share = i == rows.Count - 1 ? left : DigitUtils.ToTotal(total * minus / all);
                left -= share;
                // SetRowTotal recomputes price and discount for the row and adds the promotion
                // name.
                SetRowTotal(rows[i], total - share, promoName);
            }
        }
    }
}
