using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 半透明遮罩：请求期间盖住窗体，挡住鼠标和键盘
    /// </summary>
    public class OpacityPanelPos : Panel
    {
        private int opacity = 50;

        public OpacityPanelPos()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true);
            BackColor = Color.FromArgb(opacity * 255 / 100, Color.Black);
        }

        /// <summary>不透明度（0-100）</summary>
        public int Opacity
        {
            get { return opacity; }
            set { opacity = value; BackColor = Color.FromArgb(value * 255 / 100, Color.Black); }
        }

        public Color BorderColor { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderColor != Color.Empty)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, BorderColor, ButtonBorderStyle.Solid);
        }
    }
}
