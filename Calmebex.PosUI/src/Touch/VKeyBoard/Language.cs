namespace Calmebex.PosUI.Touch.VKeyBoard
{
    /// <summary>
    /// 屏幕键盘的键位语言
    /// </summary>
    public enum Language
    {
        en_US = 0
    }
}
