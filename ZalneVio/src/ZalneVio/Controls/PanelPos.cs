/*
 * A Panel that can draw a one-pixel solid border around its client area. Setting either border
 * property invalidates the panel, so the change shows on the next paint. OnPaint first lets the
 * base class paint the background, then draws the border on top, and only while BorderVisible is
 * true.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 可画边框的面板
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.Panel))]
    public class PanelPos : System.Windows.Forms.Panel
    {
        private Color borderColor = Color.Gainsboro;
        private bool borderVisible = false;

        public PanelPos()
            : base()
        {
            // ResizeRedraw repaints the whole panel on every resize, so the border follows the new
            // edges and leaves no old lines behind. Double buffering keeps that repaint from
            // flickering.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        [Category("CustomProperty"), Description("边框颜色")]
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 是否画边框
        /// </summary>
        [Category("CustomProperty"), DefaultValue(false), Description("是否显示边框")]
        public bool BorderVisible
        {
            get { return borderVisible; }
            set
            {
                borderVisible = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderVisible)
                ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, borderColor, ButtonBorderStyle.Solid);
        }
    }
}
