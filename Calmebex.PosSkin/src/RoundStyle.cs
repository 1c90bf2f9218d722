/*
 * Selects which corners SkinForm.SetRegion rounds; None leaves the form a plain rectangle.
 */
namespace Calmebex.PosSkin
{
    /// <summary>
    /// 圆角的位置
    /// </summary>
    public enum RoundStyle
    {
        None = 0,
        All = 1,
        Left = 2,
        Right = 3,
        Top = 4,
        Bottom = 5
    }
}
