using Calmebex.PosModel;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 价格规则工厂接口，所有的价格规则工厂都必需继承这个接口
    /// </summary>
    public interface IPriceRuleFactory
    {
        /// <summary>
        /// 创建价格规则
        /// </summary>
        /// <returns></returns>
        PriceRule Create();
    }
}
