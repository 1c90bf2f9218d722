/*
 * Uses the discount execution inherited from EnoughDiscountPager and only swaps in
 * BuyOverDiscountShow as its rule page.
 */
using System.Collections.Generic;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 买满折：参与促销的商品行按达到的最高一档打折
    /// </summary>
    public class BuyOverDiscountPager : EnoughDiscountPager
    {
        public BuyOverDiscountPager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        protected override BaseForm GetTargetForm()
        {
            return new BuyOverDiscountShow();
        }
    }
}
