namespace Calmebex.PosModel
{
    /// <summary>
    /// 价格规则；只作为 IPriceRuleFactory.Create 的返回类型出现，没有成员被读写
    /// </summary>
    public class PriceRule
    {
    }
}
