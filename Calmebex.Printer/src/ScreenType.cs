namespace Calmebex.Printer
{
    /// <summary>
    /// 客显显示的金额种类（BillPrint.ScreenOut 的 1～4）
    /// </summary>
    public enum ScreenType
    {
        /// <summary>单价</summary>
        UnitPrice = 1,
        /// <summary>总计</summary>
        SumPrice = 2,
        /// <summary>收款</summary>
        Receivables = 3,
        /// <summary>找零</summary>
        GiveChange = 4
    }
}
