/*
 * Handles bundled goods with the gift logic inherited from BuyOverHandselGifPager, using
 * EnoughBindGoods as its rule page.
 */
using System.Collections.Generic;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 买够数量捆绑销售：捆绑商品按加价金额加入零售单，与买满赠的赠品一样处理
    /// </summary>
    public class EnoughBindGoodsPager : BuyOverHandselGifPager
    {
        public EnoughBindGoodsPager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        protected override BaseForm GetTargetForm()
        {
            return new EnoughBindGoods();
        }
    }
}
