/*
 * A TextBox that paints a border and a hint text over the native control. Windows draws a TextBox
 * itself, so OnPaint is not used. Instead, WndProc lets the system finish each WM_PAINT and then
 * draws on the window's graphics. Every property setter invalidates, so a change shows on the next
 * paint. AppendBoolean is a plain flag for callers and plays no part in painting.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 可画边框、可显示水印文字的文本框
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]
    public class TextBoxPos : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// The Windows paint message; only this message triggers the extra drawing.
        /// </summary>
        private const int WM_PAINT = 0x000F;

        private Color borderColor = Color.Gainsboro;
        private float borderWeight = 1f;
        private string waterMarkText;
        private Color waterMarkTextColor = Color.DarkGray;

        public TextBoxPos()
            : base()
        {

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
        /// 边框粗细，小于等于0时不画边框
        /// </summary>
        [Category("CustomProperty"), Description("边框粗细，小于等于0时不画边框")]
        public float BorderWeight
        {
            get { return borderWeight; }
            set
            {
                borderWeight = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 文本为空且没有焦点时显示的水印文字
        /// </summary>
        [Category("CustomProperty"), Description("水印文字")]
        public string WaterMarkText
        {
            get { return waterMarkText; }
            set
            {
                waterMarkText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 水印文字的颜色
        /// </summary>
        [Category("CustomProperty"), Description("水印文字的颜色")]
        public Color WaterMarkTextColor
        {
            get { return waterMarkTextColor; }
            set
            {
                waterMarkTextColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 状态切换时由调用者置为true，下一次文本改变的处理据此跳过一次，处理后再置回false
        /// </summary>
        [Browsable(false), DefaultValue(false)]
        public bool AppendBoolean { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg != WM_PAINT)
                return;
            // 文本框由系统绘制，边框和水印在系统绘制之后补画
            bool showWaterMark = !string.IsNullOrEmpty(waterMarkText) && this.TextLength == 0 && !this.Focused;
            // With no hint to show and a weight of 0 or less there is nothing to add, so no
            // Graphics is created.
            if (!showWaterMark && borderWeight <= 0)
                return;
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                if (showWaterMark)
                    TextRenderer.DrawText(g, waterMarkText, this.Font, this.ClientRectangle, waterMarkTextColor,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                if (borderWeight > 0)
                {
                    using (Pen pen = new Pen(borderColor, borderWeight))
                    {
                        // Width - 1 and Height - 1 put the right and bottom lines on the last
                        // pixel rather than one past it.
                        g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                    }
                }
            }
        }
    }
}
