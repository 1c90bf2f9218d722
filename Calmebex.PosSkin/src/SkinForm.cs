/*
 * Provides a borderless base form that draws its own caption strip and clips itself to a rounded
 * outline. Painting reads the colours of one SkinFormColorTable. SetRegion rebuilds the clip
 * whenever RoundStyle or the size changes. The three mouse handlers share _moving and _movePoint,
 * so a left-button drag that starts in the caption moves the window. Caption drawing and dragging
 * both happen only while ShowTitle is true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Calmebex.PosSkin
{
    /// <summary>
    /// 无边框的皮肤窗体：自绘标题栏（ShowTitle），按RoundStyle裁出圆角，按住标题栏可拖动窗体
    /// </summary>
    public class SkinForm : Form
    {
        /// <summary>
        /// 标题栏高度；窗体上的控件从这个高度以下开始摆放
        /// </summary>
        private const int CaptionHeight = 28;
        /// <summary>
        /// Width and height of each corner arc's bounding box in SetRegion, so the visible corner
        /// radius is half of this, 4 pixels.
        /// </summary>
        private const int Radius = 8;

        private bool _showTitle = false;
        private RoundStyle _roundStyle = RoundStyle.All;
        private SkinFormColorTable _colorTable = new SkinFormColorTable();
        /// <summary>
        /// True from a left press inside the caption until any mouse button is released;
        /// OnMouseMove moves the form only while it is set.
        /// </summary>
        private bool _moving = false;
        /// <summary>
        /// Client-coordinate point where the drag started, used as the fixed grab offset for every
        /// move.
        /// </summary>
        private Point _movePoint;

        public SkinForm()
            : base()
        {
            // UserPaint with AllPaintingInWmPaint lets OnPaint draw everything, double buffering
            // avoids flicker, and ResizeRedraw repaints the whole caption on resize instead of
            // only the newly exposed strip.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            // Removing the system border and caption lets the painted caption and the clipped
            // region stand in for them.
            this.FormBorderStyle = FormBorderStyle.None;
        }

        /// <summary>
        /// 是否显示标题栏（窗体的Text画在标题栏上）
        /// </summary>
        [DefaultValue(false), Category("Skin"), Description("是否显示标题栏")]
        public bool ShowTitle
        {
            get { return _showTitle; }
            set
            {
                _showTitle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 窗体圆角的位置
        /// </summary>
        [DefaultValue(typeof(RoundStyle), "All"), Category("Skin"), Description("窗体圆角的位置")]
        public RoundStyle RoundStyle
        {
            get { return _roundStyle; }
            set
            {
                _roundStyle = value;
                // The region is rebuilt at once so a RoundStyle change is visible without waiting
                // for a resize.
                SetRegion();
            }
        }

        private Size _closeBoxSize = new Size(40, 20);

        /// <summary>
        /// 关闭按钮的大小（设计器设置；本窗体的标题栏不画系统按钮）
        /// </summary>
        [Category("Skin"), Description("关闭按钮的大小")]
        public Size CloseBoxSize
        {
            get { return _closeBoxSize; }
            set { _closeBoxSize = value; }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // SetRegion builds its path from the current Width and Height, so without this call
            // the old clip would cut off a form that grew or leave corners on one that shrank.
            SetRegion();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The caption shows Text, so a new title needs a repaint.
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // With the caption hidden, nothing beyond the base painting is drawn, not even the
            // border.
            if (!_showTitle)
                return;
            Rectangle caption = new Rectangle(0, 0, this.Width, CaptionHeight);
            using (SolidBrush brush = new SolidBrush(_colorTable.CaptionActive))
            {
                e.Graphics.FillRectangle(brush, caption);
            }
            // Text is inset 8 pixels on each side, centred vertically in the 28-pixel strip, and
            // cut with an ellipsis when too long.
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font,
                new Rectangle(8, 0, this.Width - 16, CaptionHeight), _colorTable.Fore,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            using (Pen pen = new Pen(_colorTable.CaptionActive))
            {
                // Width - 1 and Height - 1 keep the right and bottom border lines inside the form,
                // because DrawRectangle draws one pixel past the given size.
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }

        #region 拖动标题栏移动窗体
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A drag starts only with the left button, with the caption shown, and with the press
            // inside the top CaptionHeight pixels.
            if (_showTitle && e.Button == MouseButtons.Left && e.Y < CaptionHeight)
            {
                _moving = true;
                _movePoint = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_moving)
                this.Location = new Point(this.Left + e.X - _movePoint.X, this.Top + e.Y - _movePoint.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Cleared on any button release, so a drag can never continue after the button goes
            // up.
            _moving = false;
        }
        #endregion

        /// <summary>
        /// 按RoundStyle把窗体裁成圆角；None时不裁剪
        /// </summary>
        private void SetRegion()
        {
            if (_roundStyle == RoundStyle.None)
            {
                // A null region shows the full rectangular form.
                this.Region = null;
                return;
            }
            int w = this.Width, h = this.Height;
            // Each corner is rounded when the style names it or is All: Left rounds top-left and
            // bottom-left, Top rounds top-left and top-right, and so on.
            bool topLeft = _roundStyle == RoundStyle.All || _roundStyle == RoundStyle.Left || _roundStyle == RoundStyle.Top;
            bool topRight = _roundStyle == RoundStyle.All || _roundStyle == RoundStyle.Right || _roundStyle == RoundStyle.Top;
            bool bottomRight = _roundStyle == RoundStyle.All || _roundStyle == RoundStyle.Right || _roundStyle == RoundStyle.Bottom;
            bool bottomLeft = _roundStyle == RoundStyle.All || _roundStyle == RoundStyle.Left || _roundStyle == RoundStyle.Bottom;
            using (GraphicsPath path = new GraphicsPath())
            {
                // A square corner is added as a zero-length line at the exact corner point, so the
                // path still passes through it. CloseFigure then joins all four corners. For a
                // 300×210 form with All, the arcs sit in 8×8 boxes at (0,0), (292,0), (292,202)
                // and (0,202).
                if (topLeft) path.AddArc(0, 0, Radius, Radius, 180, 90); else path.AddLine(0, 0, 0, 0);
                if (topRight) path.AddArc(w - Radius, 0, Radius, Radius, 270, 90); else path.AddLine(w, 0, w, 0);
                if (bottomRight) path.AddArc(w - Radius, h - Radius, Radius, Radius, 0, 90); else path.AddLine(w, h, w, h);
                if (bottomLeft) path.AddArc(0, h - Radius, Radius, Radius, 90, 90); else path.AddLine(0, h, 0, h);
                path.CloseFigure();
                this.Region = new Region(path);
            }
        }
    }
}
