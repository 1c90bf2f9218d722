/*
 * A borderless single-line TextBox styled for touch input: 315×42, light gray background and
 * 24-pixel font, clipped to a rectangle with rounded corners.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Calmebex.PosSkin;

namespace ZalneVio.Controls
{
    public partial class TextBoxPosTouch : TextBox
    {
        public TextBoxPosTouch()
        {
            InitializeComponent();
            // AutoSize is turned off so the box can keep a 42-pixel height instead of one taken
            // from the font.
            this.AutoSize = false;
            this.Size = new System.Drawing.Size(315, 42);
            this.BackColor = getARGB("#EBEBEB");
            this.BorderStyle = BorderStyle.None;
            this.TextAlign = HorizontalAlignment.Left;
            this.Font = new Font("微软雅黑", 24f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Region = new Region(GraphicsPathHelper
                .CreatePath(this.ClientRectangle, 7, RoundStyle.All, false));
           
        }

        private Color getARGB(string strColor)
        {
            return System.Drawing.ColorTranslator.FromHtml(strColor);

        }

        /// <summary>
        /// The region is rebuilt on each resize so the rounded clip follows the new
        /// ClientRectangle.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.AutoSize = false;
            this.Region = new Region(GraphicsPathHelper
                .CreatePath(this.ClientRectangle, 7, RoundStyle.All, false));
        }

    }
}
