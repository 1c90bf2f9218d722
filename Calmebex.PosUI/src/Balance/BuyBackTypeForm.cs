/*
 * A modal dialog that asks for the return type before a return starts. The result is read from
 * BuyBackType and BillCode after DialogResult becomes OK. Two of the three types require an
 * original receipt number; the third does not.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.Touch.VKeyBoard;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 退货方式：按原单退货（整张原小票退回）、按小票退货（从原小票选退部分商品）要录原小票号；无小票退货直接录退货商品
    /// </summary>
    public class BuyBackTypeForm : SkinForm
    {
        /// <summary>
        /// 选择的退货方式
        /// </summary>
        public BuyBackSteps BuyBackType { get; private set; }

        /// <summary>
        /// 原小票号
        /// </summary>
        public string BillCode
        {
            // Trimmed on each read, so a number made only of spaces counts as empty in Choose.
            get { return txtBillCode.Text.Trim(); }
        }

        private readonly TextBoxPos txtBillCode;
        private readonly LabelPos lblTip;
        private readonly HotKey hotKey;

        public BuyBackTypeForm()
        {
            this.BackColor = Color.White;
            this.ClientSize = new Size(560, 330);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Text = "退货";

            LabelPos title = new LabelPos { AutoSize = false, Font = new Font("宋体", 20F), ForeColor = Color.DimGray, TextAlign = ContentAlignment.MiddleCenter, Location = new Point(0, 18), Size = new Size(560, 34), Text = "退  货" };
            LabelPos caption = new LabelPos { AutoSize = false, Font = new Font("宋体", 17F), ForeColor = Color.White, BackColor = Color.Silver, TextAlign = ContentAlignment.MiddleCenter, Location = new Point(40, 75), Size = new Size(140, 46), Text = "原小票号：" };
            txtBillCode = new TextBoxPos { Font = new Font("宋体", 24F), ForeColor = Color.FromArgb(232, 126, 1), Location = new Point(182, 75), Size = new Size(338, 46) };
            lblTip = new LabelPos { AutoSize = false, Font = new Font("宋体", 12F), ForeColor = Color.Red, Location = new Point(40, 130), Size = new Size(480, 30) };
            this.Controls.AddRange(new Control[] { title, caption, txtBillCode, lblTip });

            // The three types share one row of buttons 180 pixels apart. Each one calls Choose
            // with its own step value.
            AddButton("按原单退货", 20, BuyBackSteps.BuyBackForBill);
            AddButton("按小票退货", 200, BuyBackSteps.BuyBackForMJ);
            AddButton("无小票退货", 380, BuyBackSteps.BuyBackForKC);
            Button cancel = new Button { Text = "取  消", Font = new Font("宋体", 16F), ForeColor = Color.White, BackgroundImage = Resources.button_b3b3b3, BackgroundImageLayout = ImageLayout.Stretch, FlatStyle = FlatStyle.Flat, Location = new Point(200, 250), Size = new Size(160, 56) };
            cancel.FlatAppearance.BorderSize = 0;
            // Cancel only closes the form, which leaves BuyBackType at its default and
            // DialogResult not OK.
            cancel.Click += delegate { Close(); };
            this.Controls.Add(cancel);

            hotKey = new HotKey(this);
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Escape, new HotKeyMethod(Close));
            // Enter is the same as clicking the first button, so it also requires a receipt
            // number.
            hotKey.RegisterHotKey(Keys.Enter, delegate { Choose(BuyBackSteps.BuyBackForBill); });
            // VkManager.Bind attaches the touch keyboard to this form, with txtBillCode as the
            // only bound control and the default target.
            VkManager.Bind(this, new List<Control> { txtBillCode }, txtBillCode);
        }

        private void AddButton(string text, int left, BuyBackSteps type)
        {
            Button button = new Button { Text = text, Font = new Font("宋体", 16F), ForeColor = Color.White, BackgroundImage = Resources.button_23b659, BackgroundImageLayout = ImageLayout.Stretch, FlatStyle = FlatStyle.Flat, Location = new Point(left, 175), Size = new Size(160, 56) };
            button.FlatAppearance.BorderSize = 0;
            button.Click += delegate { Choose(type); };
            this.Controls.Add(button);
        }

        /// <summary>
        /// 选定退货方式；按原单、按小票退货要先录原小票号
        /// </summary>
        public void Choose(BuyBackSteps type)
        {
            // Only BuyBackForKC skips the receipt number. For the other two types, an empty number
            // shows a hint, refocuses the box and leaves the dialog open.
            if (type != BuyBackSteps.BuyBackForKC && BillCode == "")
            {
                lblTip.Text = "请输入原小票号！";
                txtBillCode.Focus();
                return;
            }
            BuyBackType = type;
            this.DialogResult = DialogResult.OK;
        }
    }
}
