namespace Calmebex.PosModel
{
    /// <summary>
    /// 单键热键的处理方法
    /// </summary>
    public delegate void HotKeyMethod();

    /// <summary>
    /// 组合键热键的处理方法，参数是组合键的显示文字
    /// </summary>
    public delegate void HotKeyParmMethod(string keys);
}
