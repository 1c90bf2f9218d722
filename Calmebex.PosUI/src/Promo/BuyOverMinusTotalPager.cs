/*
 * Executes the buy-over-minus promotion. It reads the rule from the show page and finds the amount
 * to subtract. With calculatestyle "0" it uses the overall promotion total over all promotion
 * rows; otherwise it works per product from the ptypeinfo totals. PromoHelper.MinusRowsTotal
 * spreads each amount over its rows. An empty rule sets cancelPromo instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 买满减：按总计时参与促销的商品金额取达到的最高一档，减金额按行金额分摊；
    /// 按商品分别计算时每种商品按自己的金额取档次；累计让利时按达到的倍数减
    /// </summary>
    public class BuyOverMinusTotalPager : PromoTypeExecuteBasePager
    {
        public BuyOverMinusTotalPager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        protected override BaseForm GetTargetForm()
        {
            return new BuyOverMinusTotalShow();
        }

        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            Dictionary<string, object> rule = GetRuleData();
            // An empty rule means no tier was reached, so the promotion is cancelled.
            if (rule.Count == 0)
            {
                cancelPromo = true;
                return;
            }
            IList<Dictionary<string, object>> details = (IList<Dictionary<string, object>>)rule["details"];
            bool accumulate = Convert.ToString(rule["accumulatedprofits"]) == "1";
            List<DataGridViewRow> rows = GetPromoRows();
            // Only "0" means a single overall calculation; any other value goes per product.
            if (Convert.ToString(rule["calculatestyle"]) == "0")
            {
                PromoHelper.MinusRowsTotal(rows, GetMinusTotal(details, Convert.ToDecimal(rule["totalmoney"]), accumulate), Context.PromoName);
            }
            else
            {
                foreach (Dictionary<string, object> ptype in (IList<Dictionary<string, object>>)((Dictionary<string, object>)rule["ptypeinfo"])["details"])
                {
                    // Rows are matched by comparing the pid cell with the product's ptypeid as
                    // strings.
                    List<DataGridViewRow> ptypeRows = rows.FindAll(r => r.Cells["pid"].Value.ToString() == ptype["ptypeid"].ToString());
                    PromoHelper.MinusRowsTotal(ptypeRows, GetMinusTotal(details, Convert.ToDecimal(ptype["totalmoney"]), accumulate), Context.PromoName);
                }
            }
            promoDesc = rule["promotionmsg"].ToString();
        }

        /// <summary>
        /// 金额达到的最高一档的减金额，累计让利时乘以达到的倍数
        /// </summary>
        private static decimal GetMinusTotal(IList<Dictionary<string, object>> details, decimal total, bool accumulate)
        {
            // The tier with the largest threshold the total reaches wins; thresholds of zero or
            // below are ignored. For example, with tiers 100→10 and 200→30 and a total of 450, the
            // tier is 200→30. Accumulation gives 30 × floor(450/200) = 60, otherwise 30.
            decimal buytotal = 0, minus = 0;
            foreach (Dictionary<string, object> detail in details)
            {
                decimal buy = Convert.ToDecimal(detail["buytotal"]);
                if (buy > 0 && total >= buy && buy > buytotal)
                {
                    buytotal = buy;
                    minus = Convert.ToDecimal(detail["othertotal"]);
                }
            }
            // If no tier is reached the result is 0. This also keeps the division below from ever
            // being by zero.
            if (buytotal == 0) return 0;
            return accumulate ? minus * Math.Floor(total / buytotal) : minus;
        }
    }
}
