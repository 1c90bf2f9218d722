/*
 * Provides a flat WinForms button whose look follows keyboard focus and which draws its own image
 * and text. The constructor removes the flat border and the hover, press and checked colours, so
 * state changes show only through the background image. While AutoBackGroungIamge is true, layout
 * and focus loss set dark grey text with the image for key 0, and focus gain sets white text with
 * the image for key 1. Painting lets the base draw, paints the background again, then places the
 * image and text in the rectangles from CalculateRect, with text flags from GetTextFormatFlags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// The toolbox shows the standard Button icon for this control.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(Button))]
    public class ButtonPos : Button
    {
        /// <summary>
        /// Maps state keys to the names passed to ResouceHelper.GetImage: 0 for the unfocused look
        /// and 1 for the focused look.
        /// </summary>
        private Dictionary<int,String> images;

        public ButtonPos()
        {
            this.images = new Dictionary<int, string>();
            images.Add(0, "enter");
            images.Add(1, "focus");

           
            // A zero border and transparent mouse-down, mouse-over and checked colours keep the
            // flat style from tinting the button, so only the background image changes with state.
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.FlatAppearance.CheckedBackColor = Color.Transparent;
            // Stretch scales the state image to the full size of the button.
            this.BackgroundImageLayout = ImageLayout.Stretch ;
            this.FlatStyle = FlatStyle.Flat;
        }

        /// <summary>
        ///禁用焦点绘制
        /// </summary>
        protected override bool ShowFocusCues { get {return false;} }


        /// <summary>
        /// When false, layout and focus events leave ForeColor and BackgroundImage as the caller
        /// set them.
        /// </summary>
        private bool autoBackGroungIamge = true;

        /// <summary>
        /// 获取或设置一个值，指定是否设置自动为按钮设置背景图片。
        /// </summary>
        public bool AutoBackGroungIamge
        {
            get { return autoBackGroungIamge; }
            set { autoBackGroungIamge = value; }
        }    
 
        /// <summary>
        /// Every layout pass applies the unfocused look (fore colour 75,75,75 and image key 0)
        /// while auto mode is on.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (!autoBackGroungIamge) return;

            this.ForeColor = Color.FromArgb(75, 75, 75);
            this.BackgroundImage = ResouceHelper.GetImage(images[0]);
        }
         
        /// <summary>
        /// Focus gain switches to white text over the image for key 1, and OnLostFocus goes back to
        /// the layout look.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (!autoBackGroungIamge) return;
            this.ForeColor = Color.FromArgb(255, 255, 255);
            this.BackgroundImage = ResouceHelper.GetImage(images[1]);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (!autoBackGroungIamge) return;
            this.ForeColor = Color.FromArgb(75, 75, 75);
            this.BackgroundImage = ResouceHelper.GetImage(images[0]);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first, then the background is painted again over it, so the
            // image and text drawn below sit directly on the background.
            base.OnPaint(e);
            // Let base paint text and image
            base.OnPaintBackground(e);

            // Paint image myself. because it's paint rule missing 2px
            Graphics g = e.Graphics;

            Rectangle imageRect, textRect;
            CalculateRect(out imageRect, out textRect);

            // The whole source image is scaled into imageRect with bilinear interpolation, and a
            // null Image skips this step. TextRenderer then draws the text with GDI in ForeColor
            // inside textRect.
            if (this.Image != null)
            {
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.DrawImage(this.Image,
                    imageRect,
                    0,
                    0,
                    this.Image.Width,
                    this.Image.Height,
                    GraphicsUnit.Pixel);
            }

            // I can't use Graphics for text with ClearType

            TextRenderer.DrawText(g,
                                  this.Text,
                                  this.Font,
                                  textRect,
                                  this.ForeColor,
                                  GetTextFormatFlags(this.TextAlign, this.RightToLeft == RightToLeft.Yes));
        }

        /// <summary>
        /// Lays out the image and text with a 2px inset and treats the image as a square whose side
        /// is Image.Width. Example: Width 100, Height 40, a 24px image and ImageBeforeText give
        /// imageRect (2,8,24,24) and textRect (28,0,70,40).
        /// </summary>
        private void CalculateRect(out Rectangle imageRect, out Rectangle textRect)
        {
            imageRect = Rectangle.Empty;
            textRect = Rectangle.Empty;

            // Without an image, the text takes the whole button less 2px on each side.
            if (this.Image == null)
            {
                textRect = new Rectangle(2, 0, this.Width - 4, this.Height);
            }
            else
            {
                int imageWH = this.Image.Width;

                switch (this.TextImageRelation)
                {
                    case TextImageRelation.Overlay:
                        imageRect = new Rectangle(2, (this.Height - imageWH) / 2, imageWH, imageWH);
                        textRect = new Rectangle(2, 0, this.Width - 4, this.Height);
                        break;

                    case TextImageRelation.ImageAboveText:
                        imageRect = new Rectangle((this.Width - imageWH) / 2, 2, imageWH, imageWH);
                        textRect = new Rectangle(2, imageRect.Bottom, this.Width, this.Height - imageRect.Bottom - 2);
                        break;

                    case TextImageRelation.ImageBeforeText:
                        imageRect = new Rectangle(2, (this.Height - imageWH) / 2, imageWH, imageWH);
                        textRect = new Rectangle(imageRect.Right + 2, 0, this.Width - imageRect.Right - 4, this.Height);
                        break;

                    case TextImageRelation.TextAboveImage:
                        imageRect = new Rectangle((this.Width - imageWH) / 2, this.Height - imageWH - 2, imageWH, imageWH);
                        textRect = new Rectangle(0, 2, this.Width, imageRect.Y - 2);
                        break;

                    case TextImageRelation.TextBeforeImage:
                        imageRect = new Rectangle(this.Width - imageWH - 2, (this.Height - imageWH) / 2, imageWH, imageWH);
                        textRect = new Rectangle(2, 0, imageRect.X - 2, this.Height);
                        break;
                }

                // Right-to-left mirrors each rectangle horizontally. In the example above,
                // imageRect.X becomes 100-26 = 74 and textRect.X becomes 100-98 = 2.
                if (this.RightToLeft == RightToLeft.Yes)
                {
                    imageRect.X = this.Width - imageRect.Right;
                    textRect.X = this.Width - textRect.Right;
                }
            }
        }

        /// <summary>
        /// Starts from WordBreak so long text wraps, adds Right and RightToLeft for right-to-left
        /// text, then ORs in the flags for the alignment. Left and top need no flag because their
        /// values are zero, so with rightToleft set the text stays right-aligned. Example:
        /// MiddleRight without right-to-left gives WordBreak | Right | VerticalCenter.
        /// </summary>
        internal static TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToleft)
        {
            TextFormatFlags flags = TextFormatFlags.WordBreak;
            if (rightToleft)
            {
                flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }
            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                    flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;

                case ContentAlignment.BottomLeft:
                    flags |= TextFormatFlags.Bottom;
                    break;

                case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Bottom | TextFormatFlags.Right;
                    break;

                case ContentAlignment.MiddleCenter:
                    flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;

                case ContentAlignment.MiddleLeft:
                    flags |= TextFormatFlags.VerticalCenter;
                    break;

                case ContentAlignment.MiddleRight:
                    flags |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;

                case ContentAlignment.TopCenter:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;

                case ContentAlignment.TopLeft:
                    flags |= TextFormatFlags.Default;
                    break;

                case ContentAlignment.TopRight:
                    flags |= TextFormatFlags.Right;
                    break;
            }
            return flags;
        }
    }
}
