/*
 * A Button that shows one image while pressed and another when released, stretched over a flat,
 * borderless, transparent face that defaults to 120×60. The MouseDown and MouseUp lambdas read the
 * image fields when the event fires, so images set later through the properties apply on the next
 * press.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls.TouchScreenControl
{
    public class TouchScreenButton : Button
    {
        private System.ComponentModel.IContainer components;
        private Image mouseDownImg;
        private Image mouseUpImg;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        [Description("按下时显示的图片")]
        public Image MouseDownImg
        {
            get { return mouseDownImg; }
            set { mouseDownImg = value; }
        }
        [Description("释放时显示的图片")]
        public Image MouseUpImg
        {
            get { return mouseUpImg; }
            set
            {
                // Also shown at once, unlike MouseDownImg, which is only stored until the next
                // press.
                mouseUpImg = value;
                this.BackgroundImage = value;
            }
        }

        public TouchScreenButton()
        {
            // Cleared first; InitializeComponent below then creates the container that Dispose
            // releases.
            this.components = null;
            mouseDownImg = Images.button_757575;
            mouseUpImg = Images.button_b3b3b3;

            this.MouseDown += (sender, e) =>
                {
                    this.BackgroundImage = mouseDownImg;
                };

            this.MouseUp += (sender, e) =>
                {
                    this.BackgroundImage = mouseUpImg;
                };

            InitializeComponent();
            // UserPaint with double buffering makes the control draw itself off-screen;
            // ResizeRedraw repaints it whenever its size changes.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;

            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.BackColor = System.Drawing.Color.Transparent;
            // Same image as the default mouseUpImg, so the unpressed look matches what MouseUp
            // restores.
            this.BackgroundImage = Images.button_b3b3b3;

            this.Width = 120;
            this.Height = 60;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        void TouchScreenButton_MouseDown(object sender, MouseEventArgs e)
        {
            this.BackgroundImage = mouseDownImg;
        }
        void TouchScreenButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.BackgroundImage = mouseUpImg;
        }
    }
}
