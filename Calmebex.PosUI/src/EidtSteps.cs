namespace Calmebex.PosUI
{
    /// <summary>
    /// 删除商品（快速编辑）的步骤，存在 RetailVar.Steps 里
    /// </summary>
    public enum FastEidtStep
    {
        无步骤 = 0
    }

    /// <summary>
    /// 更正商品（随时编辑）的步骤，存在 RetailVar.Steps 里
    /// </summary>
    public enum AnyTimeEidtStep
    {
        无步骤 = 0
    }
}
