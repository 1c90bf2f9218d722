/*
 * Contract for forms that hand over a promotion rule as a dictionary.
 */
using System.Collections.Generic;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 提供促销规则数据的页面；不满足促销条件时返回空字典
    /// </summary>
    public interface IRuleDataForm
    {
        Dictionary<string, object> GetRuleData();
    }
}
