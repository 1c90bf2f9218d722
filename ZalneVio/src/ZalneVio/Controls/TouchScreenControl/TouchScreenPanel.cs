/*
 * A Panel that draws a rounded outline over its client area after the normal paint. The corner
 * size and colour are properties whose setters invalidate the panel. The outline path comes from
 * GraphicsPathHelper.CreatePath with RoundStyle.All and is drawn anti-aliased.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Calmebex.PosSkin;

namespace ZalneVio.Controls.TouchScreenControl
{
    /// <summary>
    /// 圆角边框的面板
    /// </summary>
    public class TouchScreenPanel : Panel
    {
        private int radiuWidth = 8;
        private Color roundColor = Color.LightGray;

        public TouchScreenPanel()
        {
            // ResizeRedraw repaints the whole panel on resize, so the outline is redrawn at the
            // new size. Double buffering keeps that repaint from flickering.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// 圆角大小
        /// </summary>
        [Category("CustomProperty"), Description("圆角大小")]
        public int RadiuWidth
        {
            get { return radiuWidth; }
            set
            {
                radiuWidth = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 圆角边框的颜色
        /// </summary>
        [Category("CustomProperty"), Description("圆角边框的颜色")]
        public Color RoundColor
        {
            get { return roundColor; }
            set
            {
                roundColor = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(this.ClientRectangle, radiuWidth, RoundStyle.All, true))
            using (Pen pen = new Pen(roundColor))
            {
                e.Graphics.DrawPath(pen, path);
            }
        }
    }
}
