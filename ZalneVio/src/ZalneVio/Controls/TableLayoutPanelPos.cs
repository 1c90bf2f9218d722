/*
 * A TableLayoutPanel that switches on double buffering on each resize, so the base layout and
 * repaint that follow are drawn buffered.
 */
using System;

namespace ZalneVio.Controls
{
    /// <summary>
    /// POS界面使用的表格布局面板
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TableLayoutPanel))]
    public class TableLayoutPanelPos : System.Windows.Forms.TableLayoutPanel
    {
        public TableLayoutPanelPos()
            : base()
        {

        }

        protected override void OnResize(EventArgs eventargs)
        {
            // 与FlowLayoutPanelPos相同：重新布局时用双缓冲绘制
            this.DoubleBuffered = true;
            base.OnResize(eventargs);
        }
    }
}
