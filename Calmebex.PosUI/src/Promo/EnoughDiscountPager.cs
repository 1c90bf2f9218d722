/*
 * Executes the discount promotion on every promotion row. Normally each row gets the first tier.
 * In per-product mode, each product's own total from ptypeinfo picks the first tier it reaches,
 * and rows of products that reach none are left alone. With double discount, the tier rate is
 * multiplied by the row's existing discount before PromoHelper.SetRowDiscount applies it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 满折：参与促销的商品行按达到的档次打折；按商品分别计算时每种商品按自己的金额取档次
    /// </summary>
    public class EnoughDiscountPager : PromoTypeExecuteBasePager
    {
        public EnoughDiscountPager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        protected override BaseForm GetTargetForm()
        {
            return new EnoughDiscountShow();
        }

        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            Dictionary<string, object> rule = GetRuleData();
            if (rule.Count == 0)
            {
                cancelPromo = true;
                return;
            }
            //档次从高到低
            IList<Dictionary<string, object>> details = (IList<Dictionary<string, object>>)rule["details"];
            // Double discount is on only when doublediscount reads exactly "1".
            bool doubleDiscount = Convert.ToString(rule["doublediscount"]) == "1";
            // Per-product mode needs the calculatestyle key holding this exact text; otherwise
            // every row uses the first tier.
            bool byPtype = rule.ContainsKey("calculatestyle") && Convert.ToString(rule["calculatestyle"]) == "按商品分别计算";
            Dictionary<string, decimal> ptypeTotal = new Dictionary<string, decimal>();
            // Totals are keyed by ptypeid; a repeated ID keeps its last total.
            foreach (Dictionary<string, object> ptype in (IList<Dictionary<string, object>>)((Dictionary<string, object>)rule["ptypeinfo"])["details"])
                ptypeTotal[ptype["ptypeid"].ToString()] = Convert.ToDecimal(ptype["totalmoney"]);

            foreach (DataGridViewRow row in GetPromoRows())
            {
                Dictionary<string, object> tier = details[0];
                if (byPtype)
                {
                    tier = null;
                    decimal total;
                    // A row whose pid has no total is treated as 0, so it reaches only tiers with
                    // a threshold of 0 or less.
                    ptypeTotal.TryGetValue(row.Cells["pid"].Value.ToString(), out total);
                    foreach (Dictionary<string, object> detail in details)
                    {
                        // Because tiers run from high to low, the first one reached is the best.
                        // For example, with 300→0.8 and 100→0.9, a product total of 150 gets 0.9.
                        if (total >= Convert.ToDecimal(detail["buytotal"]))
                        {
                            tier = detail;
                            break;
                        }
                    }
                    // A row whose product reaches no tier keeps its current discount.
                    if (tier == null) continue;
                }
                decimal discount = Convert.ToDecimal(tier["discount"]);
                //折上折在原折扣上再打折
                if (doubleDiscount)
                    discount = discount * Convert.ToDecimal(row.Cells["discount"].Value);
                // For example, a 0.9 tier on a row already at 0.95 with double discount sets
                // 0.855.
                PromoHelper.SetRowDiscount(row, discount, Context.PromoName);
            }
            promoDesc = rule["promotionmsg"].ToString();
        }
    }
}
