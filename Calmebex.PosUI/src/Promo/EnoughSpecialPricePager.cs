/*
 * Runs a 满特价 promotion on the retail bill. It opens EnoughSpecialPriceShow as its rule form. On
 * execution it reads the rule and reprices every promotion row to the tier's special unit price
 * times the row quantity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 满特价：单据达到档次时，参与促销的商品行按该档的特价销售
    /// </summary>
    public class EnoughSpecialPricePager : PromoTypeExecuteBasePager
    {
        public EnoughSpecialPricePager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        protected override BaseForm GetTargetForm()
        {
            return new EnoughSpecialPriceShow();
        }

        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            Dictionary<string, object> rule = GetRuleData();
            // An empty rule means the condition is not met, so the promotion is cancelled and no
            // row is touched.
            if (rule.Count == 0)
            {
                cancelPromo = true;
                return;
            }
            // othertotal of the first tier is a unit price; for example, othertotal 8 and qty 3
            // give a row total of 24, from which SetRowTotal derives price and discount.
            decimal price = Convert.ToDecimal(((IList<Dictionary<string, object>>)rule["details"])[0]["othertotal"]);
            foreach (DataGridViewRow row in GetPromoRows())
                PromoHelper.SetRowTotal(row, price * Convert.ToDecimal(row.Cells["qty"].Value), Context.PromoName);
            promoDesc = rule["promotionmsg"].ToString();
        }
    }
}
