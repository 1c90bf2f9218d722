/*
 * Changes the logged-in cashier's password. btnOk_Click checks the old password against
 * UserInfo.PassWord, requires a non-empty new password, and requires the confirmation to match.
 * When the network status is Connect, it first changes the server password through
 * CommonUtils.ModifyPassWord and stops on any other reply. It then changes the local login table,
 * both online and offline. Only after that succeeds does it update UserInfo.PassWord and close
 * with OK. Enter and Esc reach the form through KeyPreview and KeyDown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosSkin;
using Calmebex.PosUI.Touch.VKeyBoard;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 修改收银员密码（零售界面"修改密码"）：联机时改服务器上的密码，本地的登录用户表也一起改，单机时只改本地
    /// </summary>
    public class ModifyPassWordForm : SkinForm
    {
        private LabelPos lblOld;
        private LabelPos lblNew;
        private LabelPos lblConfirm;
        private TextBoxPos txtOld;
        private TextBoxPos txtNew;
        private TextBoxPos txtConfirm;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;

        public ModifyPassWordForm()
        {
            InitializeComponent();
            this.Text = string.Format("修改密码 - {0}", UserInfo.FullName);
            VkManager.Bind(this, new List<Control> { txtOld, txtNew, txtConfirm }, txtOld);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The old password is compared as an exact string with the password held for this
            // session; on a mismatch the box is cleared for a new try.
            if (txtOld.Text != UserInfo.PassWord)
            {
                ExtMessageBox.Show("原密码错误，请重新输入！", "系统提示");
                txtOld.Clear();
                txtOld.Focus();
                return;
            }
            if (txtNew.Text == "")
            {
                ExtMessageBox.Show("请输入新密码！", "系统提示");
                txtNew.Focus();
                return;
            }
            if (txtNew.Text != txtConfirm.Text)
            {
                ExtMessageBox.Show("两次输入的新密码不一致，请重新输入！", "系统提示");
                txtConfirm.Clear();
                txtConfirm.Focus();
                return;
            }
            if (NetWork.SystemNetWorkStatus == NetWorkStatus.Connect)
            {
                // 服务器返回"修改成功！"或出错的原因；服务器没有返回时 CommonUtils 已改了本地
                string result = CommonUtils.ModifyPassWord(UserInfo.UserCode, MasterFormManager.DataBase, txtNew.Text);
                // Either the message "修改成功！" or the text "true" counts as success; any other reply
                // is shown as the failure reason and the local table is left unchanged.
                if (result != "修改成功！" && result != "true")
                {
                    ExtMessageBox.Show(string.Format("密码修改失败：{0}", result), "系统提示");
                    return;
                }
            }
            // 本地登录用户表（单机登录用）
            if (AbstractDALFactory<ICommonUtilsService>.ChooseFactory().ModifyPassWord(UserInfo.UserCode, txtNew.Text) != "true")
            {
                ExtMessageBox.Show("本地密码修改失败！", "系统提示");
                return;
            }
            // Updating the session copy makes a second change in the same session check against
            // the new password.
            UserInfo.PassWord = txtNew.Text;
            ExtMessageBox.Show("密码修改成功！", "系统提示");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ModifyPassWordForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the full check from any box, so pressing Enter in the old-password box
            // with the others empty gives "请输入新密码！".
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
            // ModifyPassWordForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(300, 210);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.Name = "ModifyPassWordForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "修改密码";
            this.KeyDown += new KeyEventHandler(this.ModifyPassWordForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Lays out one label and password box pair at the given top. The label sits 4 px lower to
        /// line up with the box text, and MaxLength limits each typed entry to 10 characters.
        /// </summary>
        private void InitRow(LabelPos label, TextBoxPos textBox, string text, string name, int top, int tabIndex)
        {
            label.AutoSize = true;
            label.BackColor = Color.Transparent;
            label.Location = new Point(30, top + 4);
            label.Text = text;
            textBox.BorderStyle = BorderStyle.FixedSingle;
            textBox.Location = new Point(105, top);
            textBox.MaxLength = 10;
            textBox.Name = name;
            textBox.PasswordChar = '*';
            textBox.Size = new Size(160, 21);
            textBox.TabIndex = tabIndex;
            this.Controls.Add(label);
            this.Controls.Add(textBox);
        }
    }
}
