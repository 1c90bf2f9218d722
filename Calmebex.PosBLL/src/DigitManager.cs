using Calmebex.AppUtils;

namespace Calmebex.PosBLL
{
    /// <summary>
    ///     定义数量类型枚举
    /// </summary>
    internal enum DigitType
    {
        /// <summary>
        ///     数量
        /// </summary>
        Qty,
        /// <summary>
        ///     价格
        /// </summary>
        Price,
        /// <summary>
        ///     金额
        /// </summary>
        Total,
        /// <summary>
        ///     折扣
        /// </summary>
        Discount,
        /// <summary>
        ///     税率
        /// </summary>
        Tax,
        /// <summary>
        ///     汇率
        /// </summary>
        ExchangeRate,
        /// <summary>
        ///     百分比
        /// </summary>
        Percentage,
        /// <summary>
        ///     换算率
        /// </summary>
        TranslateRate
    }

    /// <summary>
    ///     定义数量显示类型
    /// </summary>
    internal enum DigitShowType
    {
        /// <summary>
        ///     不补零
        /// </summary>
        NoZero,
        /// <summary>
        ///     小数补0到设定的小数位数
        /// </summary>
        SuppleZero
    }
}
