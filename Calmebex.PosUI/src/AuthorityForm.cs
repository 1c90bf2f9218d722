/*
 * Asks another user to authorise one permission the current operator lacks. The constructor stores
 * the OperatorLimit and puts its description in the caption. btnOk_Click checks the user number
 * and password through LoginUserManager.GetLimit, then the returned rights through Limit.HasLimit.
 * Each failure is written to lblMsg, and DialogResult.OK is set only when both checks pass, which
 * is how the caller learns the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalneVio.Controls;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.Touch.VKeyBoard;
using Calmebex.PosUI.UIHelper;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 授权：当前操作员没有某项权限时，由有这项权限的人输入编号和密码授权
    /// </summary>
    public class AuthorityForm : SkinForm
    {
        private LabelPos lblUser;
        private LabelPos lblPassWord;
        private LabelPos lblMsg;
        private TextBoxPos txtUser;
        private TextBoxPos txtPassWord;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;

        /// <summary>
        /// The permission being authorised; used for the caption and checked against the
        /// authoriser's rights.
        /// </summary>
        private readonly OperatorLimit limit;

        public AuthorityForm(OperatorLimit limit)
        {
            this.limit = limit;
            InitializeComponent();
            Text = string.Format("授权【{0}】", Calmebex.Enums.EnumDescription.GetFieldText(limit));
            UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            VkManager.Bind(this, new List<Control> { txtUser, txtPassWord }, txtUser);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string user = txtUser.Text.Trim();
            if (user == "")
            {
                lblMsg.Text = "请输入授权人编号！";
                txtUser.Focus();
                return;
            }
            // The reply carries a "Msg" entry, and login counts as passed only when it equals the
            // exact success text; any other text is shown as the error.
            Dictionary<string, string> result = LoginUserManager.GetLimit(user, txtPassWord.Text, MasterFormManager.DataBase);
            if (result["Msg"] != "验证成功！")
            {
                lblMsg.Text = result["Msg"];
                txtPassWord.Clear();
                txtPassWord.Focus();
                return;
            }
            // Passing login is not enough: the authoriser's "Lim" rights must also contain this
            // permission.
            if (!Limit.HasLimit(limit, result["Lim"]))
            {
                lblMsg.Text = "授权人没有此权限！";
                txtPassWord.Clear();
                txtUser.Focus();
                return;
            }
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter in the user box only moves to the password box, and anywhere else it submits.
            // Returning true swallows the key so no control handles it as well.
            if (keyData == Keys.Enter)
            {
                if (txtUser.Focused)
                    txtPassWord.Focus();
                else
                    btnOk_Click(btnOk, EventArgs.Empty);
                return true;
            }
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitializeComponent()
        {
            lblUser = new LabelPos();
            lblPassWord = new LabelPos();
            lblMsg = new LabelPos();
            txtUser = new TextBoxPos();
            txtPassWord = new TextBoxPos();
            btnOk = new ButtonPos();
            btnCancel = new ButtonPos();
            SuspendLayout();

            lblUser.AutoSize = true;
            lblUser.BackColor = Color.Transparent;
            lblUser.Font = new Font("宋体", 15F);
            lblUser.Location = new Point(20, 55);
            lblUser.Text = "授权人编号：";

            txtUser.BorderStyle = BorderStyle.FixedSingle;
            txtUser.Font = new Font("宋体", 15F);
            txtUser.Location = new Point(160, 50);
            txtUser.Size = new Size(270, 30);
            txtUser.TabIndex = 0;

            lblPassWord.AutoSize = true;
            lblPassWord.BackColor = Color.Transparent;
            lblPassWord.Font = new Font("宋体", 15F);
            lblPassWord.Location = new Point(20, 100);
            lblPassWord.Text = "授权人密码：";

            txtPassWord.BorderStyle = BorderStyle.FixedSingle;
            txtPassWord.Font = new Font("宋体", 15F);
            txtPassWord.Location = new Point(160, 95);
            txtPassWord.Size = new Size(270, 30);
            txtPassWord.PasswordChar = '*';
            txtPassWord.TabIndex = 1;

            lblMsg.AutoSize = true;
            lblMsg.BackColor = Color.Transparent;
            lblMsg.ForeColor = Color.Red;
            lblMsg.Location = new Point(20, 138);

            btnCancel.BackgroundImage = Resources.button_b3b3b3;
            btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.Font = new Font("宋体", 18F);
            btnCancel.Location = new Point(60, 160);
            btnCancel.Size = new Size(135, 45);
            btnCancel.Text = "取  消";
            btnCancel.DialogResult = DialogResult.Cancel;

            btnOk.BackgroundImage = Resources.button_23b659;
            btnOk.BackgroundImageLayout = ImageLayout.Stretch;
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.FlatAppearance.BorderSize = 0;
            btnOk.Font = new Font("宋体", 18F);
            btnOk.Location = new Point(250, 160);
            btnOk.Size = new Size(150, 45);
            btnOk.Text = "确  定";
            btnOk.Click += new EventHandler(btnOk_Click);

            BackColor = Color.White;
            ClientSize = new Size(460, 220);
            Controls.AddRange(new Control[] { lblUser, txtUser, lblPassWord, txtPassWord, lblMsg, btnOk, btnCancel });
            CancelButton = btnCancel;
            ShowIcon = false;
            ShowInTaskbar = false;
            ShowTitle = true;
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }
    }
}
