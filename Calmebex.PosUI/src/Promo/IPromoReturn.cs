namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销规则页面：不显示页面时也能加载数据并返回促销规则
    /// </summary>
    public interface IPromoReturn<T>
    {
        /// <summary>
        /// 重新加载数据
        /// </summary>
        void LoadData();

        /// <summary>
        /// 获取规则页面中的值
        /// </summary>
        T GetRuleData();
    }
}
