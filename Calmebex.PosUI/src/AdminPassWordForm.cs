/*
 * Lets the operator change the password of the fixed PosMaster account in a dialog with three
 * masked boxes. Confirming first checks the old password through
 * MasterFormManager.ValidatePassword, then that the new one is not blank and was typed the same
 * twice. Only then is it saved with ModflyPassword and the dialog returns DialogResult.OK.
 * KeyPreview is on, so Enter and Escape reach the form whichever box has focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.Touch.VKeyBoard;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 修改系统管理员（PosMaster）密码（登录界面F4）
    /// </summary>
    public class AdminPassWordForm : SkinForm
    {
        /// <summary>
        /// 系统管理员的名称，与登录界面管理员登录用的一致
        /// </summary>
        private const string MasterName = "PosMaster";

        private LabelPos lblOld;
        private LabelPos lblNew;
        private LabelPos lblConfirm;
        private TextBoxPos txtOld;
        private TextBoxPos txtNew;
        private TextBoxPos txtConfirm;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;

        public AdminPassWordForm()
        {
            InitializeComponent();
            VkManager.Bind(this, new List<Control> { txtOld, txtNew, txtConfirm }, txtOld);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // 原密码可以为空（第一次登录管理界面前先改密码），新密码不能为空
            if (!MasterFormManager.ValidatePassword(new Operator { FullName = MasterName, OldPassword = txtOld.Text }))
            {
                ExtMessageBox.Show("原密码错误，请重新输入！", "系统提示");
                txtOld.Clear();
                txtOld.Focus();
                return;
            }
            // Trim is used only for this blank test; the value saved is the untrimmed text, so
            // surrounding spaces become part of the password.
            if (txtNew.Text.Trim() == "")
            {
                ExtMessageBox.Show("请输入新密码！", "系统提示");
                txtNew.Focus();
                return;
            }
            // Exact, case-sensitive comparison, including any spaces.
            if (txtNew.Text != txtConfirm.Text)
            {
                ExtMessageBox.Show("两次输入的新密码不一致，请重新输入！", "系统提示");
                txtConfirm.Clear();
                txtConfirm.Focus();
                return;
            }
            // The operator carries the fixed MasterName, so this form only ever changes that one
            // account.
            MasterFormManager.ModflyPassword(new Operator { FullName = MasterName, Password = txtNew.Text });
            ExtMessageBox.Show("密码修改成功！", "系统提示");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AdminPassWordForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same checks as the OK button, including focus moves on failure.
            if (e.KeyCode == Keys.Return) btnOk_Click(sender, e);
            else if (e.KeyCode == Keys.Escape) this.Close();
        }

        private void InitializeComponent()
        {
            this.lblOld = new LabelPos();
            this.lblNew = new LabelPos();
            this.lblConfirm = new LabelPos();
            this.txtOld = new TextBoxPos();
            this.txtNew = new TextBoxPos();
            this.txtConfirm = new TextBoxPos();
            this.btnOk = new ButtonPos();
            this.btnCancel = new ButtonPos();
            this.SuspendLayout();
            InitRow(this.lblOld, this.txtOld, "原 密 码：", "txtOld", 48, 0);
            InitRow(this.lblNew, this.txtNew, "新 密 码：", "txtNew", 82, 1);
            InitRow(this.lblConfirm, this.txtConfirm, "确认密码：", "txtConfirm", 116, 2);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(50, 160);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(90, 28);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确定<Enter>";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(160, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // AdminPassWordForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(300, 210);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.Name = "AdminPassWordForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "修改管理员密码";
            this.KeyDown += new KeyEventHandler(this.AdminPassWordForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Builds one label/box row: the label sits 4 pixels below the box top to line up its text.
        /// Rows are placed 34 pixels apart at 48, 82 and 116, and passwords are limited to 20
        /// characters.
        /// </summary>
        private void InitRow(LabelPos label, TextBoxPos textBox, string text, string name, int top, int tabIndex)
        {
            label.AutoSize = true;
            label.BackColor = Color.Transparent;
            label.Location = new Point(30, top + 4);
            label.Text = text;
            textBox.BorderStyle = BorderStyle.FixedSingle;
            textBox.Location = new Point(105, top);
            textBox.MaxLength = 20;
            textBox.Name = name;
            textBox.PasswordChar = '*';
            textBox.Size = new Size(160, 21);
            textBox.TabIndex = tabIndex;
            this.Controls.Add(label);
            this.Controls.Add(textBox);
        }
    }
}
