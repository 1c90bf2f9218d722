/*
 * Base dialog for taking or refunding one payment. At construction it centres on its parent, stays
 * out of the taskbar and binds a HotKey to itself. Its protected helpers can be called only from
 * derived forms. They build the shared layout (a title, caption-and-box rows, a status label and
 * buttons), keep an amount box valid while the cashier types, show errors and close the form after
 * a pause. DelayClose reads Result only when its timer fires, so Result decides the dialog result
 * at that moment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.UIHelper;
using ZalneVio.Controls;

namespace Calmebex.PosUI.Balance
{
    /// <summary>
    /// 一种付款（退款）方式的对话框的基类：成功时 Result 为这笔付款，取消或失败时为 null。
    /// HotKeyRegister 是本窗体的热键（Esc、Enter 等）。
    /// </summary>
    public class PayForm : SkinForm
    {
        /// <summary>
        /// 这笔付款；窗体关闭后由结算界面取走
        /// </summary>
        public BalanceResult Result { get; set; }

        /// <summary>
        /// 本窗体的热键
        /// </summary>
        protected HotKey HotKeyRegister;

        /// <summary>
        /// 收款金额框里最近一次合法的金额，输入不合法时退回到它
        /// </summary>
        protected string OldPayMoneyText = string.Empty;

        private Timer closeTimer;

        public PayForm()
        {
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            HotKeyRegister = new HotKey(this);
            HotKeyRegister.InitializeInvoke();
        }

        /// <summary>
        /// 收款金额只能是不超过金额位数的正数，输错时退回原来的值
        /// </summary>
        protected void OnPayMoney_TextChanged(object sender, EventArgs e)
        {
            // A sender that is not a TextBox is ignored.
            TextBox box = sender as TextBox;
            if (box == null) return;
            // An empty box is accepted so the cashier can clear it, and any accepted text becomes
            // the fallback. There is one OldPayMoneyText per form, so every box wired to this
            // handler shares that one fallback.
            if (box.Text == "" || DoBalance.IsTotalNumeric(box.Text))
            {
                OldPayMoneyText = box.Text;
                return;
            }
            // Assigning Text raises TextChanged again, but the restored value was accepted
            // earlier, so that pass returns early. Example: the fallback is "12.5" and typing "x"
            // fails IsTotalNumeric, so "12.5" comes back with the caret at 4.
            box.Text = OldPayMoneyText;
            box.SelectionStart = box.Text.Length;
        }

        /// <summary>
        /// 显示错误
        /// </summary>
        protected void ShowErrorMessage(string message)
        {
            ExtMessageBox.Show(message, "错误提示");
        }

        /// <summary>
        /// 稍停一下再关闭，让收银员看到“支付成功”；有付款时结果为 OK
        /// </summary>
        protected void DelayClose()
        {
            // closeTimer stays set after it fires, so only the first call on a form instance
            // schedules a close.
            if (closeTimer != null) return;
            closeTimer = new Timer();
            closeTimer.Interval = 800;
            closeTimer.Tick += delegate
            {
                closeTimer.Stop();
                // Result is read at tick time: null gives Cancel and anything else gives OK.
                // Setting DialogResult closes a form shown with ShowDialog.
                this.DialogResult = Result != null ? DialogResult.OK : DialogResult.Cancel;
            };
            closeTimer.Start();
        }

        #region 新的付款窗体共用的外观（标题、一行行的“名称：输入框”、确定/取消按钮）
        protected LabelPos AddTitle(string text)
        {
            LabelPos title = new LabelPos();
            title.AutoSize = false;
            title.Font = new Font("宋体", 20F);
            title.ForeColor = Color.DimGray;
            title.TextAlign = ContentAlignment.MiddleCenter;
            title.Location = new Point(0, 18);
            // The width is taken from ClientSize at call time, so the form must already have its
            // size.
            title.Size = new Size(this.ClientSize.Width, 34);
            title.Text = text;
            this.Controls.Add(title);
            return title;
        }

        protected TextBoxPos AddInputRow(string caption, int top)
        {
            // The row is a bordered 446x46 panel with a 125-wide label docked left. The borderless
            // box starts at x=126 and is 316 wide, so it ends at 442, inside the panel.
            PanelPos panel = new PanelPos();
            panel.BorderColor = Color.Silver;
            panel.BorderVisible = true;
            panel.Location = new Point(50, top);
            panel.Size = new Size(446, 46);
            LabelPos label = new LabelPos();
            label.BackColor = Color.Silver;
            label.Dock = DockStyle.Left;
            label.Font = new Font("宋体", 17F);
            label.ForeColor = Color.White;
            label.Size = new Size(125, 46);
            label.Text = caption;
            label.TextAlign = ContentAlignment.MiddleCenter;
            TextBoxPos box = new TextBoxPos();
            box.BorderStyle = BorderStyle.None;
            box.Font = new Font("宋体", 26F);
            box.ForeColor = Color.FromArgb(232, 126, 1);
            box.Location = new Point(126, 4);
            box.Size = new Size(316, 40);
            panel.Controls.Add(box);
            panel.Controls.Add(label);
            this.Controls.Add(panel);
            return box;
        }

        protected LabelPos AddStateLabel(int top)
        {
            LabelPos state = new LabelPos();
            state.AutoSize = false;
            state.Font = new Font("宋体", 15F);
            state.ForeColor = Color.FromArgb(210, 158, 103);
            state.TextAlign = ContentAlignment.MiddleCenter;
            state.Location = new Point(20, top);
            // There is a 20 px margin on each side, so a 546-wide client gives a 506-wide label.
            state.Size = new Size(this.ClientSize.Width - 40, 48);
            this.Controls.Add(state);
            return state;
        }

        protected Button AddButton(string text, bool confirm, int left, int top, EventHandler click)
        {
            Button button = new Button();
            Bitmap up = confirm ? Resources.button_23b659 : Resources.button_b3b3b3;
            Bitmap down = confirm ? Resources.button_1a8240 : Resources.button_9d9d9d;
            button.BackgroundImage = up;
            button.BackgroundImageLayout = ImageLayout.Stretch;
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font("宋体", 20F);
            button.ForeColor = Color.White;
            button.Location = new Point(left, top);
            button.Size = new Size(200, 56);
            button.Text = text;
            // MouseDown shows the pressed image of the chosen pair and MouseUp restores the normal
            // one.
            button.MouseDown += delegate { button.BackgroundImage = down; };
            button.MouseUp += delegate { button.BackgroundImage = up; };
            button.Click += click;
            this.Controls.Add(button);
            return button;
        }
        #endregion
    }
}
