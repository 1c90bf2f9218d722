/*
 * A caption-and-input field: a gray caption label on the left, a text box filling the middle and
 * an image button on the right, all inside a PanelPos. Caption, RightImage and Text keep their
 * values in fields and push them to the child controls; the constructor seeds those fields from
 * the designer values. A click on the image button is passed on through RightImageButtoonClick,
 * with the button as sender, and does nothing when no one subscribes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.Enums;

namespace ZalneVio.Controls.TouchScreenControl
{
    public partial class LabelImgTextBox : UserControl
    {
        private Image rightImg;
        private string caption;
        private string text;
        private PayStyle payStyle;
        public LabelImgTextBox()
        {
            InitializeComponent();
            caption = labLeftCaption.Text;
            rightImg = btnRightImg.Image;
            text = InputText.Text;
            ReadOnly = InputText.ReadOnly;
            btnRightImg.Click += new EventHandler(btnRightImg_Click);
        }

        void btnRightImg_Click(object sender, EventArgs e)
        {
            if (RightImageButtoonClick != null) RightImageButtoonClick(sender, e);
        }

        public delegate void RightImageButtonClickHandler(object sender, EventArgs e);
        public event RightImageButtonClickHandler RightImageButtoonClick;

        public Image RightImage
        {
            set
            {
                rightImg = value;
                btnRightImg.Image = value;
            }
            get
            {
                return rightImg;
            }
        }

        private bool readOnly = false;

        public bool ReadOnly
        {
            set
            {
                readOnly = value;
                InputText.ReadOnly = readOnly;
            }
            get
            {
                return readOnly;
            }
        }

        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
                labLeftCaption.Text = caption;
            }
        }

        /// <summary>
        /// The getter returns the cached field, which InputText_TextChanged keeps equal to what the
        /// user typed. The setter writes the field first, and the TextChanged it may trigger stores
        /// the same value again.
        /// </summary>
        public override string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                InputText.Text = value;
            }
        }

        private void InputText_TextChanged(object sender, EventArgs e)
        {
            text = InputText.Text;
        }

        public PayStyle PayStyle
        {
            get
            {
                return payStyle;
            }
            set
            {
                payStyle = value;
            }
        }
    }
}
