/*
 * Builds a borderless, topmost, centred dialog with a blue title bar, a centred message label and
 * a bottom row of buttons chosen from a MessageBoxButtons value. The constructor creates the
 * buttons in their logical order and stores them in the buttons list. That list drives the panel
 * layout, the Enter and Esc buttons, the relabelling done by SetTitle and the hot-key lookup in
 * OnKeyDown. SetHotKeys and SetTitle both match by index against that list, so their arrays must
 * follow the order in which the constructor created the buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MessageBoxForm
{
    /// <summary>
    /// 触摸屏提示框：标题、提示文字和按钮（按 MessageBoxButtons 排列，文字可由 SetTitle 改写，
    /// 快捷键由 SetHotKeys 按按钮顺序给出）
    /// </summary>
    public class MessageForm : Form
    {
        public Label labTitle;
        public Label label1;
        private readonly FlowLayoutPanel buttonPanel;
        private readonly List<Button> buttons = new List<Button>();
        /// <summary>
        /// Index i of this array selects buttons[i]; null means no hot keys are checked.
        /// </summary>
        private Keys[] hotKeys;

        public MessageForm() : this(MessageBoxButtons.OK) { }

        public MessageForm(MessageBoxButtons buttons) : this(buttons, MessageBoxIcon.None) { }

        public MessageForm(MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            KeyPreview = true;
            BackColor = Color.White;
            Size = new Size(420, 220);
            Font = new Font("WenQuanYi Zen Hei", 12F);

            labTitle = new Label { Dock = DockStyle.Top, Height = 36, BackColor = Color.FromArgb(0x11, 0x95, 0xdb), ForeColor = Color.White, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(10, 0, 0, 0) };
            label1 = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Padding = new Padding(10) };
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 56, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(8) };
            // The Fill label is added before the two docked bars, so it takes only the space left
            // between the title bar and the button panel.
            Controls.Add(label1);
            Controls.Add(buttonPanel);
            Controls.Add(labTitle);

            // Any value not listed, including OK itself, falls through to a single OK button.
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: AddButtons("确定", DialogResult.OK, "取消", DialogResult.Cancel); break;
                case MessageBoxButtons.YesNo: AddButtons("是", DialogResult.Yes, "否", DialogResult.No); break;
                case MessageBoxButtons.YesNoCancel: AddButtons("是", DialogResult.Yes, "否", DialogResult.No, "取消", DialogResult.Cancel); break;
                case MessageBoxButtons.RetryCancel: AddButtons("重试", DialogResult.Retry, "取消", DialogResult.Cancel); break;
                case MessageBoxButtons.AbortRetryIgnore: AddButtons("中止", DialogResult.Abort, "重试", DialogResult.Retry, "忽略", DialogResult.Ignore); break;
                default: AddButtons("确定", DialogResult.OK); break;
            }
            // The first button answers Enter and the last answers Esc; with only one button, both
            // point at the same OK button.
            AcceptButton = this.buttons[0];
            CancelButton = this.buttons[this.buttons.Count - 1];
        }

        /// <summary>
        /// Arguments alternate between a text and a DialogResult, and each pair becomes one button
        /// appended to the list.
        /// </summary>
        private void AddButtons(params object[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2)
                buttons.Add(new Button { Text = (string)pairs[i], DialogResult = (DialogResult)pairs[i + 1], Size = new Size(100, 38) });
            // The panel flows right to left, so adding the buttons in reverse puts buttons[0] at
            // the left; for YesNoCancel the row reads 是, 否, 取消 from left to right.
            for (int i = buttons.Count - 1; i >= 0; i--)
                buttonPanel.Controls.Add(buttons[i]);
        }

        /// <summary>
        /// 按顺序改写按钮文字
        /// </summary>
        public void SetTitle(string[] titles)
        {
            // Titles beyond the button count are ignored, and buttons without a matching title
            // keep their default text.
            for (int i = 0; i < titles.Length && i < buttons.Count; i++)
                buttons[i].Text = titles[i];
        }

        /// <summary>
        /// 按钮的快捷键，按顺序对应按钮；可为 null
        /// </summary>
        public Keys[] SetHotKeys
        {
            set { hotKeys = value; }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is on, so this runs before the focused button sees the key.
            if (hotKeys != null)
            {
                // KeyData includes the modifiers, so an entry must carry them too, for example
                // Keys.Control | Keys.D1 for Ctrl+1; with duplicate entries the first index wins.
                int i = Array.IndexOf(hotKeys, e.KeyData);
                // An index past the last button counts as no match, and the key goes on to normal
                // handling.
                if (i >= 0 && i < buttons.Count)
                {
                    // Setting DialogResult closes a modal form with that button's result, as if
                    // the button had been clicked.
                    DialogResult = buttons[i].DialogResult;
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyDown(e);
        }
    }
}
