/*
 * Applies a near-expiry discount to lines in the retail form's sales grid. The executor loads the
 * promotion rule and runs each rule detail over the grid. A row is discounted when its validdate
 * falls between today and the configured number of days ahead, and its promotype, discount, price
 * and total cells are rewritten in place. A rule flag chooses stacking, which multiplies onto the
 * row's existing discount and stamps the row with the promotion index, or non-stacking, which only
 * touches rows still at a discount of 1. A separate query step lists the grid's non-gift rows that
 * carry a validdate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    public class GoodsNearOutDateDiscountPager : PromoTypeExecuteBasePager
    {
        public GoodsNearOutDateDiscountPager(
            Dictionary<string, object> pageParams,
            PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        /// <summary>
        /// A new form instance is created on every call.
        /// </summary>
        protected override BaseForm GetTargetForm()
        {
            return new GoodsNearOutDateDiscountShow();
        }

        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {

            // The rule is read through a fresh pager built with empty page parameters and a clone
            // of this context, not through this instance.
            Dictionary<string, object> Rule = new GoodsNearOutDateDiscountPager(new Dictionary<string, object>(), this.Context.Clone()).GetRuleData();
            //获取活动明细
            IList Details = Rule["details"] as IList;

            // With no details the grid is left untouched.
            if (Details == null || Details.Count == 0)//如果没有指定活动明细，则活动不再继续执行
                return;

            foreach (Dictionary<string, object> Detail in Details)
            {
                //执行活动明细
                ExecPromoRule(Rule, Detail);
            }
        }

        /// <summary>
        /// Reads the owning retail form's grid directly and returns one key, validdatedetails,
        /// listing pid, validdate, usercode and fullname for each qualifying row.
        /// </summary>
        protected override Dictionary<string, object> QueryPromoPtypeQty(IList<Dictionary<string, object>> listData, ref decimal totalMoney, BaseForm action, string Pconfig, int doublediscount)
        {
            IList<Dictionary<string, object>>  dgvMain = StringHelper.ConvertDGVData2List(((RetailForm)this.Context.OwningForm).dgvMain);
            Dictionary<string, object> retData = new Dictionary<string, object>();

            List<Dictionary<string, object>> validdatedetails = new List<Dictionary<string, object>>();
            foreach (Dictionary<string, object> Product in dgvMain)
            {
                // The gift check runs first, so every row is expected to have an isgift value.
                if (Product["isgift"].ToString() == "1" || Product["validdate"] == null ||string.IsNullOrEmpty(Product["validdate"].ToString()))//赠品不计算和无保质期的商品不计算
                {
                    continue;
                }
                Dictionary<string, object> detail = new Dictionary<string, object>();
                detail["pid"] = Product["pid"];
                detail["validdate"] = Product["validdate"];
                detail["usercode"] = Product["usercode"];
                detail["fullname"] = Product["fullname"];
              
                validdatedetails.Add(detail);
            }

            retData["validdatedetails"] = validdatedetails;
            return retData;
            
        }

        private void ExecPromoRule(Dictionary<string, object> rule, Dictionary<string, object> ruleDetail)
        {
            string pid = ruleDetail["pid"].ToString();
            decimal discount = Convert.ToDecimal(ruleDetail["discount"]);//折扣
            // The number of days ahead of today in which an expiry date counts as near.
            int indatesnum = Convert.ToInt32(ruleDetail["indatesnum"]);//临期时间（天）

            RetailForm retail = this.Context.OwningForm as RetailForm;

            DateTime now;
            // If "now" does not parse, it stays DateTime.MinValue, so every dated row's day
            // difference exceeds indatesnum and nothing is discounted.
            DateTime.TryParse(ruleDetail["now"].ToString(), out now);

            for (int i = 0; i < retail.dgvMain.Rows.Count; i++)
            {
                DataGridViewRow row = retail.dgvMain.Rows[i];

                if ( row.Cells["validdate"].Value  == null  || string.IsNullOrEmpty(row.Cells["validdate"].Value.ToString()))//无有效期的不计算
                {
                    continue;
                }

                DateTime validdate;
                // An unparsable validdate becomes DateTime.MinValue and, with a valid now, is
                // dropped by the past-date check below.
                DateTime.TryParse(row.Cells["validdate"].Value.ToString(), out validdate);

               
                //如果到期时间早于当前时间
                if (validdate < now.Date)
                {
                    continue;
                }
               
                //如果到期时间减去当前时间超过设置的临期时间，则不生效

                if ( (validdate-now.Date).Days > indatesnum)
                {
                    continue;
                }
                //叠加
                if (rule["doublediscount"].ToString() == "1")
                {
                    decimal skippromoinde;
                    // A missing or non-numeric skippromoid parses to 0, which counts as unclaimed.
                    decimal.TryParse((row.Cells["skippromoid"].Value ?? string.Empty).ToString(),out skippromoinde );

                    if ((string.IsNullOrEmpty(pid) || row.Cells["pid"].Value.ToString() == pid)
                         && row.Cells["isgift"].Value.ToString() != "1"

                        && skippromoinde == 0)
                    {
                        retail.dgvMain.Rows[i].Cells["promotype"].Value = 2;
                        // The new discount multiplies onto the row's current one; 0.8 on a row
                        // already at 0.9 gives 0.72.
                        retail.dgvMain.Rows[i].Cells["discount"].Value = discount * Convert.ToDecimal(retail.dgvMain.Rows[i].Cells["Discount"].Value);
                        retail.dgvMain.Rows[i].Cells["price"].Value =
                            DigitUtils.ToPrice(Convert.ToDecimal(retail.dgvMain.Rows[i].Cells["RetailPrice"].Value)
                                               * Convert.ToDecimal(retail.dgvMain.Rows[i].Cells["Discount"].Value));

                        retail.dgvMain.Rows[i].Cells["total"].Value =
                            DigitUtils.ToTotal(Convert.ToDecimal(retail.dgvMain.Rows[i].Cells["RetailPrice"].Value)
                                               * Convert.ToDecimal(retail.dgvMain.Rows[i].Cells["Discount"].Value)
                                               * Convert.ToDecimal(retail.dgvMain.Rows[i].Cells["Qty"].Value));

                        // Later stacking passes see a non-zero skippromoid and leave this row
                        // alone.
                        retail.dgvMain.Rows[i].Cells["skippromoid"].Value = Context.PromoIndexID;//设置活动ID，再次执行商品活动时，需要忽略这个商品

                    }
                }
                else//不叠加
                {
                    //判断是否已经执行过商品活动
                    if (Convert.ToDecimal(row.Cells["discount"].Value) != 1)
                    {
                        continue;
                    }

                    if ((string.IsNullOrEmpty(pid) || row.Cells["pid"].Value.ToString() == pid)
                        && row.Cells["isgift"].Value.ToString() != "1")
                    {
                        retail.dgvMain.Rows[i].Cells["promotype"].Value = 2;
                        // Here the detail's discount replaces the row's value outright, and price
                        // and total are recomputed from RetailPrice and Qty with it.
                        retail.dgvMain.Rows[i].Cells["discount"].Value = discount;
                        retail.dgvMain.Rows[i].Cells["price"].Value =
                            DigitUtils.ToPrice(Convert.ToDecimal(retail.dgvMain.Rows[i].Cells["RetailPrice"].Value)
                                               * discount);

                        retail.dgvMain.Rows[i].Cells["total"].Value =
                            DigitUtils.ToTotal(Convert.ToDecimal(retail.dgvMain.Rows[i].Cells["RetailPrice"].Value)
                                               * discount
                                               * Convert.ToDecimal(retail.dgvMain.Rows[i].Cells["Qty"].Value));

                    }
                }
            }

        }

    }
}
