/*
 * Collects an employee code, an employee name and a date range, then opens a ClearPosReport dialog
 * with those values. The Escape and Enter hotkeys and the Cancel and OK buttons call the same two
 * handlers. On load the form is prefilled with the logged-in user, and the employee fields are
 * locked unless a permission flag allows them to be edited.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Collections.Generic;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using ZalneVio.Controls;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.UIHelper;
using Calmebex.Peripheral;
using Calmebex.PosUI.Touch.VKeyBoard;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 营业员交班单查询
    /// </summary>
    partial class QueryClearPosInput : SkinForm
    {
        protected HotKey hotKey = new HotKey();
        internal QueryClearPosInput()
        {
            InitializeComponent();

            // KeyPreview lets the form receive key presses before the focused control, so Escape
            // and Enter can still be handled while a text box has focus.
            this.KeyPreview = true;
            hotKey.FormObj = this;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Escape, new HotKeyMethod(HotKeyEsc));
            hotKey.RegisterHotKey(Keys.Enter, new HotKeyMethod(HotKeyEnter));

            UIHelper.UICtrl.InitOkCancelClickedBg(btnEnter, btnCancel);

            VkManager.Bind(this, new List<Control>() { this.txtEmployee, this.txtUserCode }, null);
        }

        private void HotKeyEsc()
        {
            Close();
        }
        private void HotKeyEnter()
        {
            // A null or empty field becomes "" under each key. The dates are passed as the
            // pickers' short-format display text, not as DateTime values.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("UserCode", string.IsNullOrEmpty(txtUserCode.Text) ? "" : txtUserCode.Text);
            dic.Add("Employee", string.IsNullOrEmpty(txtEmployee.Text) ? "" : txtEmployee.Text);
            dic.Add("StartTime", string.IsNullOrEmpty(this.dtpStartTime.Text) ? "" : this.dtpStartTime.Text);
            dic.Add("EndTime", string.IsNullOrEmpty(this.dtpEndTime.Text) ? "" : dtpEndTime.Text);
            ClearPosReport txtReport = new ClearPosReport(dic);
            // The input form closes first, and only then is the report shown modally.
            Close();
            txtReport.ShowDialog();

        }
        private void QueryClearPosInput_Load(object sender, EventArgs e)
        {
            this.txtUserCode.Text = UserInfo.UserCode;
            this.txtEmployee.Text = UserInfo.FullName;

            // When the flag is set, the user may enter another employee's code and name. Otherwise
            // both fields stay disabled and keep the logged-in user's values.
            if (UIHelper.Limit.LIMIT_NPOS_SEARCHOTHENCLEANINGMACHINE)
            {
                txtUserCode.Enabled = true;
                txtEmployee.Enabled = true;
            }
            else
            {
                txtUserCode.Enabled = false;
                txtEmployee.Enabled = false;
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            HotKeyEnter();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            HotKeyEsc();
        }
    }
}
