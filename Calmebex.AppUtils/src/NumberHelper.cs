namespace Calmebex.AppUtils
{
    /// <summary>
    /// 小数精度运算类型
    /// </summary>
    public enum NumberRoundMode
    {
        /// <summary>
        /// 正常状态
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 取大
        /// </summary>
        Ceiling,
        /// <summary>
        /// 最小
        /// </summary>
        Floor
    }
    /// <summary>
    /// 大写数值的类型
    /// </summary>
    public enum NumberUpperCaseKind
    {
        /// <summary>
        /// 普通类型，阿拉伯数字
        /// </summary>
        None = 0,
        /// <summary>
        /// 金额类型
        /// </summary>
        Money,
        /// <summary>
        /// 数量类型
        /// </summary>
        Quantity
    }
}
