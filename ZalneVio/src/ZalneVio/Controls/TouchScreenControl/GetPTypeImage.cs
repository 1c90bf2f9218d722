using System.Drawing;

namespace ZalneVio.Controls.TouchScreenControl
{
    /// <summary>
    /// 取商品展示控件背景图片的委托（PtypeInfoControl.GetPTypeCtrlBackgroundImage事件）
    /// </summary>
    /// <param name="pid">商品ID</param>
    public delegate Image GetPTypeImage(object pid);
}
