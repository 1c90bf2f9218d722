/*
 * Lets a button capture a hot key. When a non-modifier key is pressed, it searches every ButtonHot
 * on the same form, recursively. It takes the key only when no other button holds it, storing the
 * Keys value in Tag and its name in Text. In either case it reports the outcome on MsgLabel.
 * OnPaint draws a rectangle border on top of the normal button look, using BorderColor and
 * BorderWeight.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 快捷键设置按钮：获得焦点后按下一个键，该键成为此功能的快捷键（Tag存键值，Text显示键名），
    /// 结果或冲突提示显示在MsgLabel上
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.Button))]
    public class ButtonHot : System.Windows.Forms.Button
    {
        private Color borderColor = Color.Gainsboro;
        private float borderWeight = 1f;

        public ButtonHot()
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
                // Invalidate repaints the button so the new border shows at once.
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
        /// 显示设置结果的标签
        /// </summary>
        [Browsable(false)]
        public LabelPos MsgLabel { get; set; }

        /// <summary>
        /// 此快捷键对应的功能名称
        /// </summary>
        [Category("CustomProperty"), Description("快捷键对应的功能名称")]
        public string lblfullname { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Keys key = e.KeyCode;
            // Pressing Shift, Ctrl or Alt (Menu) alone leaves the current key unchanged, so a
            // modifier is never assigned by itself.
            if (key == Keys.ShiftKey || key == Keys.ControlKey || key == Keys.Menu)
                return;
            // Marks the key as consumed by this control once it is going to be handled here.
            e.Handled = true;
            string keyName = new KeysConverter().ConvertToString(key);
            // 同一窗体上已有其它功能使用这个键时不改，只提示
            ButtonHot used = FindUsed(this.FindForm(), key);
            if (used != null)
            {
                ShowMsg(string.Format("【{0}】键已被【{1}】使用，请重新设置", keyName, used.lblfullname));
                return;
            }
            this.Tag = key;
            this.Text = keyName;
            ShowMsg(string.Format("【{0}】的快捷键设置为【{1}】", lblfullname, keyName));
        }

        private ButtonHot FindUsed(Control parent, Keys key)
        {
            if (parent == null)
                return null;
            foreach (Control c in parent.Controls)
            {
                ButtonHot button = c as ButtonHot;
                // Skipping this button lets the same key be pressed again without a conflict.
                // object.Equals needs Tag to hold a Keys value; a plain int with the same number
                // would not match.
                if (button != null && button != this && object.Equals(button.Tag, key))
                    return button;
                // Searches depth-first through nested containers and returns the first match.
                ButtonHot found = FindUsed(c, key);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void ShowMsg(string msg)
        {
            // Without a MsgLabel, both the success and conflict messages are dropped.
            if (MsgLabel != null)
                MsgLabel.Text = msg;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // A weight of 0 or less leaves only the base button drawing.
            if (borderWeight <= 0)
                return;
            using (Pen pen = new Pen(borderColor, borderWeight))
            {
                // Subtracting 1 keeps the right and bottom edges inside the control; at Width
                // itself they would fall outside.
                pevent.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }
    }
}
