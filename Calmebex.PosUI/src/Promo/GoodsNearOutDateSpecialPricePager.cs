/*
 * Applies a near-expiry special price promotion to the lines of the owning retail form's grid.
 * PromoDetailsExecuteResult reads the rule's detail rows and passes each, from last to first, to
 * ExecPromoRule. ExecPromoRule finds non-gift grid rows with the detail's product whose validity
 * date falls within its day window, then rewrites their price, discount or retail price, totals
 * and promo type. QueryPromoPtypeQty builds the query data from the same grid: non-gift lines that
 * have a validity date, reduced to pid, validdate, usercode and fullname.
 */
using Calmebex.AppUtils;
using Calmebex.PosBLL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Calmebex.PosUI.Promo
{
    public class GoodsNearOutDateSpecialPricePager : PromoTypeExecuteBasePager
    {
        public GoodsNearOutDateSpecialPricePager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        protected override BaseForm GetTargetForm()
        {
            // A new form instance is returned on each call.
            return new GoodsNearOutDateSpecialPriceShow();
        }

        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            //详单促销
            Dictionary<string, object> rule = new GoodsNearOutDateSpecialPricePager(new Dictionary<string, object>(), Context.Clone()).GetRuleData();
            IList ruleDetails = rule["details"] as IList;
            // A missing or empty details list ends the method with no grid changes.
            if (ruleDetails == null || ruleDetails.Count == 0) return;
            //倒序处理
            for (int i = ruleDetails.Count - 1; i >= 0; i--)
            {
                Dictionary<string, object> ruleDetail = ruleDetails[i] as Dictionary<string, object>;
                ExecPromoRule(rule, ruleDetail);
            }
        }

        protected override Dictionary<string, object> QueryPromoPtypeQty(IList<Dictionary<string, object>> listData, ref decimal totalMoney, BaseForm action, string Pconfig, int doublediscount)
        {
            IList<Dictionary<string, object>> itemData = StringHelper.ConvertDGVData2List(((RetailForm)Context.OwningForm).dgvMain);
            Dictionary<string, object> dic = new Dictionary<string, object>();
            //取到当前订单中的商品信息
            List<Dictionary<string, object>> validdatedetails = new List<Dictionary<string, object>>();
            foreach (Dictionary<string, object> exitem in itemData)
            {
                // Gift lines and lines with no validity date are skipped; each row must have an
                // "isgift" value, since ToString is called on it.
                if (exitem["isgift"].ToString() == "1" || exitem["validdate"] == null || String.IsNullOrEmpty(exitem["validdate"].ToString()))
                {
                    continue;
                }
                Dictionary<string, object> ternItem = new Dictionary<string, object>();
                ternItem["pid"] = exitem["pid"];
                ternItem["validdate"] = exitem["validdate"];
                ternItem["usercode"] = exitem["usercode"];
                ternItem["fullname"] = exitem["fullname"];
                validdatedetails.Add(ternItem);
            }
            dic["validdatedetails"] = validdatedetails;
            // Only validdatedetails is returned; totalMoney and the other parameters are left
            // untouched.
            return dic;
        }

        private void ExecPromoRule(Dictionary<string, object> rule, Dictionary<string, object> ruleDetail)
        {
            var pid = ruleDetail["pid"].ToString(); //规则每一行的商品
            var indatesnum = Convert.ToInt32(ruleDetail["indatesnum"]);//有效期在多少天内 ruleDetail
            var othertotal = Convert.ToDecimal(ruleDetail["othertotal"]);//临近有效期商品的特价
            RetailForm action = Context.OwningForm as RetailForm;//零售订单
            DateTime now;
            // If "now" does not parse, TryParse leaves DateTime.MinValue, and the window is then
            // measured from that date.
            DateTime.TryParse(ruleDetail["now"].ToString(), out now);
            for (int i = 0; i < (action.dgvMain).Rows.Count; i++)
            {
                DataGridViewRow row = (action.dgvMain).Rows[i];
                if (row.Cells["validdate"].Value == null || String.IsNullOrEmpty(row.Cells["validdate"].Value.ToString()))
                {
                    continue;
                }
                DateTime validdate;
                DateTime.TryParse(row.Cells["validdate"].Value.ToString(), out validdate);
                // With indatesnum 5, a date 3 days after today qualifies, 6 days after does not,
                // and yesterday does not; an unparsable date becomes DateTime.MinValue and is
                // skipped as past.
                if (validdate < now.Date || (validdate - now.Date).Days > indatesnum)
                {
                    continue;
                }
                // Only non-gift rows with the rule detail's product are repriced.
                if ((action.dgvMain).Rows[i].Cells["pid"].Value.ToString() == pid && (action.dgvMain).Rows[i].Cells["isgift"].Value.ToString() != "1")
                {
                    decimal retailprice = Convert.ToDecimal((action.dgvMain).Rows[i].Cells["retailprice"].Value);
                    decimal discount = Convert.ToDecimal((action.dgvMain).Rows[i].Cells["discount"].Value);
                    decimal qty = Convert.ToDecimal((action.dgvMain).Rows[i].Cells["qty"].Value);
                    //零售价如果为0->使用促销价反算零售价
                    if (retailprice == 0 || othertotal == 0)
                    {
                        // Retail price is back-computed from the special price and the row's
                        // discount: othertotal 8 and discount 0.8 give 10, so qty 2 yields
                        // retailtotal 20 and total 16.
                        retailprice = (othertotal / discount).ToPrice();
                        decimal retailtotal = (retailprice * qty).ToTotal();
                        decimal total = (othertotal * qty).ToTotal();
                        (action.dgvMain).Rows[i].Cells["retailprice"].Value = retailprice;
                        (action.dgvMain).Rows[i].Cells["price"].Value = othertotal;
                        (action.dgvMain).Rows[i].Cells["total"].Value = total;
                        (action.dgvMain).Rows[i].Cells["retailtotal"].Value = retailtotal;
                        (action.dgvMain).Rows[i].Cells["promotype"].Value = EnumConstants.PromoType.GoodsNearOutDateSpecialPrice;
                    }
                    else//不为零设置促销价，促销折扣
                    {
                        (action.dgvMain).Rows[i].Cells["price"].Value = othertotal.ToPrice();
                        (action.dgvMain).Rows[i].Cells["discount"].Value = (othertotal / (decimal)(action.dgvMain).Rows[i].Cells["retailprice"].Value).ToDiscount();
                        (action.dgvMain).Rows[i].Cells["total"].Value = (othertotal * (decimal)(action.dgvMain).Rows[i].Cells["qty"].Value).ToTotal();
                        (action.dgvMain).Rows[i].Cells["promotype"].Value = EnumConstants.PromoType.GoodsNearOutDateSpecialPrice;
                    }
                }
            }
        }
        
    }
}
