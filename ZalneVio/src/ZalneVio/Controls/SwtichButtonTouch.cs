/*
 * A two-option toggle built from two 105-pixel LabelPos halves in a 210×42 control; the selected
 * half is green with white text and the other is gray. A click, or Enter through KeyDown, repaints
 * the halves and sets selectedValue directly (0 for the first, 1 for the second) without raising
 * OnSelectedValueChanged. Setting SelectedValue to a different value raises that event, and the
 * handler attached in the constructor flips to the other half.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Calmebex.PosSkin;

namespace ZalneVio.Controls
{
    public partial class SwtichButtonTouch : UserControl
    {
        private int selectedValue = 0;

        /// <summary>
        /// Regions are computed once from the designer sizes: each half is clipped to its rounded
        /// side and the whole control to all four corners. The control's own region is built
        /// without correction, since a region has no stroke width.
        /// </summary>
        public SwtichButtonTouch()
        {
            InitializeComponent();
            btnOption1.Region = new Region(GraphicsPathHelper
                .CreatePath(btnOption1.ClientRectangle, 7, RoundStyle.Left, true));
            btnOption2.Region = new Region(GraphicsPathHelper
                .CreatePath(btnOption2.ClientRectangle, 7, RoundStyle.Right, true));
            this.Region = new Region(GraphicsPathHelper
            .CreatePath(this.ClientRectangle, 7, RoundStyle.All, false));
            // This handler is attached first, so it runs before any outside subscriber; for values
            // 0 and 1, those subscribers already see the new selection.
            OnSelectedValueChanged += new SelectedValueChanged(AfterSelectedValueChanged);
            
        }


        void btnOption1_Click(object sender, EventArgs e)
        {
            btnOption1.BackColor = getARGB("#5ABC20");
            btnOption1.ForeColor = getARGB("#FFFFFF");
            btnOption2.BackColor = getARGB("#EBEBEB");
            btnOption2.ForeColor = getARGB("#4C4C4C");
            selectedValue = 0;

        }

        void btnOption2_Click(object sender, EventArgs e)
        {
            btnOption1.BackColor = getARGB("#EBEBEB");
            btnOption1.ForeColor = getARGB("#4C4C4C");
            btnOption2.BackColor = getARGB("#5ABC20");
            btnOption2.ForeColor = getARGB("#FFFFFF");
            selectedValue = 1;

        }

        /// <summary>
        /// Draws a 2-pixel #EBEBEB outline on the corrected path, so the right and bottom edges
        /// stay inside the client area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GraphicsPath path = new GraphicsPath();
            path = GraphicsPathHelper.CreatePath(this.ClientRectangle, 7, RoundStyle.All, true);
            Pen pen = new Pen(getARGB("#EBEBEB"));
            pen.Width = 2f;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.DrawPath(pen, path);
        }

        public string btn1Text
        {
            get
            {
                return btnOption1.Text;
            }
            set
            {
                btnOption1.Text = value;
            }
        }

        public string btn2Text
        {
            get
            {
                return btnOption2.Text;
            }
            set
            {
                btnOption2.Text = value;
            }
        }

        private Color getARGB(string strColor)
        {
            return System.Drawing.ColorTranslator.FromHtml(strColor);

        }

        /// <summary>
        /// The event fires before the new value is stored, so AfterSelectedValueChanged reads the
        /// old value and clicks the other half. Example: from 0, setting 1 fires the event, the
        /// handler sees 0 and calls btnOption2_Click, which sets 1, and the setter then stores 1.
        /// Setting the current value only stores it.
        /// </summary>
        public int SelectedValue
        {
            set
            {
                if (value != selectedValue)
                {
                    SelectedValueChange();
                }
                selectedValue = value;

            }
            get
            {
                return selectedValue;
            }
        }

        public delegate void SelectedValueChanged(object sender, EventArgs e);
        public event SelectedValueChanged OnSelectedValueChanged;

        private void AfterSelectedValueChanged(object sender, EventArgs e)
        {
            if (selectedValue == 0)
            {
                btnOption2_Click(null, null);
            }
            else if (selectedValue == 1)
            {
                btnOption1_Click(null, null);
            }
        }

        /// <summary>
        /// Handlers receive null instead of an EventArgs object.
        /// </summary>
        private void SelectedValueChange()
        {
            if (OnSelectedValueChanged != null)
            {
                OnSelectedValueChanged(this, null);
            }
        }

        /// <summary>
        /// Enter switches to the other half the same way a click does, without raising
        /// OnSelectedValueChanged.
        /// </summary>
        private void SwtichButtonTouch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (selectedValue == 1)
                {
                    btnOption1_Click(null, null);
                }
                else if (selectedValue == 0)
                {
                    btnOption2_Click(null, null);
                }
            }
        }
    }
}
