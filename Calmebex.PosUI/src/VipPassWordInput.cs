/*
 * Asks for a membership card password and closes with OK only when the typed text equals the
 * password given to the constructor. A wrong entry clears the box and shows a tip, and the user
 * can retry until it matches or cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosSkin;
using Calmebex.PosUI.Touch.VKeyBoard;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 会员卡密码输入：输入的密码与卡上密码一致才返回OK
    /// </summary>
    public class VipPassWordInput : SkinForm
    {
        private LabelPos labelPos1;
        private TextBoxPos txtPassWord;
        private LabelPos lblTip;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;

        /// <summary>
        /// 卡上的密码
        /// </summary>
        private string pword;

        public VipPassWordInput(string pword)
        {
            InitializeComponent();
            // A null password is treated as empty, so a blank entry then matches.
            this.pword = pword ?? "";
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            VkManager.Bind(this, new List<Control> { txtPassWord });
            this.ActiveControl = txtPassWord;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The comparison is exact and untrimmed, so case and spaces count.
            if (txtPassWord.Text != pword)
            {
                lblTip.Text = "会员卡密码错误，请重新输入！";
                txtPassWord.Clear();
                txtPassWord.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// KeyPreview routes Enter and Escape here from the password box.
        /// </summary>
        private void VipPassWordInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOk_Click(sender, e);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.labelPos1 = new LabelPos();
            this.txtPassWord = new TextBoxPos();
            this.lblTip = new LabelPos();
            this.btnOk = new ButtonPos();
            this.btnCancel = new ButtonPos();
            this.SuspendLayout();
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 12F);
            this.labelPos1.Location = new System.Drawing.Point(30, 55);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Text = "会员卡密码：";
            // 
            // txtPassWord
            // 
            this.txtPassWord.Font = new System.Drawing.Font("宋体", 14F);
            this.txtPassWord.Location = new System.Drawing.Point(135, 50);
            this.txtPassWord.Name = "txtPassWord";
            this.txtPassWord.PasswordChar = '*';
            this.txtPassWord.Size = new System.Drawing.Size(200, 29);
            this.txtPassWord.TabIndex = 0;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(135, 90);
            this.lblTip.Name = "lblTip";
            this.lblTip.Text = "";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(95, 120);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 36);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确  定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(205, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取  消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // VipPassWordInput
            // 
            this.ClientSize = new System.Drawing.Size(380, 175);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.txtPassWord);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.Name = "VipPassWordInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "会员卡密码";
            this.KeyDown += new KeyEventHandler(this.VipPassWordInput_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
