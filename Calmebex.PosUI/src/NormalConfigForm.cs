/*
 * Loads the page's POS settings from PosComSysdataManager into the controls on Load and writes
 * them back when SavePageData is called. Edits are reported by setting the parent
 * SystemConfigForm's _modified flag, so parentForm has to be assigned in Load before any change
 * handler runs. The text-box handlers allow only digit keystrokes, and on leaving an empty box
 * they put back a default value. The money box also reverts any text that is not numeric.
 */
using System;

using System.Windows.Forms;


using Calmebex.PosBLL;
using Calmebex.PosModel;
using ZalneVio.Controls;
using Calmebex.PosUI.UIHelper;
using Calmebex.PosUI.Properties;


namespace Calmebex.PosUI
{
    public partial class NormalConfigForm : Form
    {
        /// <summary>
        /// 父窗体
        /// </summary>
        private SystemConfigForm parentForm;

        /// <summary>
        /// Last accepted text of the money box, which txtPromptMoney_TextChanged restores when new
        /// text fails validation; Load seeds it with the loaded value.
        /// </summary>
        private string lastPromptMoney = string.Empty;//上一次输入有效的金额
        
        public NormalConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 最大允许挂单数格式化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtHandBill_TextChanged(object sender, EventArgs e)
        {
            // Relies on parentForm, which is only assigned in NormalConfigForm_Load.
            parentForm._modified = true;
        }

        /// <summary>
        /// 强制出入款操作流程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbForceInOutMoney_CheckedChanged(object sender, EventArgs e)
        {
            parentForm._modified = true;
        }

        private void cbLogBill_CheckedChanged(object sender, EventArgs e)
        {
            parentForm._modified = true;
        }

        /// <summary>
        /// 收银达到多少金额提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPromptMoney_TextChanged(object sender, EventArgs e)
        {
            // Empty text is accepted here; txtPromptMoney_Leave later turns it into "0".
            if (!DoBalance.IsTotalNumeric(txtPromptMoney.Text) && txtPromptMoney.Text != "")
            {
                int  position=txtPromptMoney.SelectionStart;
                // Assigning the last valid text raises this handler again, which then takes the
                // else branch and marks the page modified.
                txtPromptMoney.Text =lastPromptMoney;
                // Steps the caret back one place, clamped at 0, so it stays where the rejected
                // character was entered; for example, caret 1 becomes 0.
                txtPromptMoney.SelectionStart = position - 1 < 0 ? 0 : position - 1;
            }
            else
            {
                lastPromptMoney = txtPromptMoney.Text;
                parentForm._modified = true;
            }
        }

        private void cbLogCash_CheckedChanged(object sender, EventArgs e)
        {
            parentForm._modified = true;
        }

        private void txtDelayDay_TextChanged(object sender, EventArgs e)
        {
            parentForm._modified = true;
        }

        /// <summary>
        /// 只允许输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPromptMoney_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Key code 8 is backspace, let through so digits can still be deleted.
            if (8 == e.KeyChar) return;
            //输入的是不是数字
            if (!DoBalance.IsNumeric(e.KeyChar.ToString()))
            {
                // Setting Handled discards the key. The second check appends the character to the
                // end of the text whatever the caret position, then tests the whole result.
                e.Handled = true;
            }
            else if (!DoBalance.IsNumeric(txtPromptMoney.Text + e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 只允许输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtHandBill_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike the money box, this checks only the single character with IsNum and not the
            // resulting text; MaxLength 2 keeps the value at two digits.
            if (8 == e.KeyChar) return;
            
            //输入的是不是数字
            if (!DoBalance.IsNum(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }

        private void txtPromptMoney_Leave(object sender, EventArgs e)
        {
            // An emptied box silently becomes "0"; only text that is non-empty and non-numeric
            // shows the message.
            if (string.IsNullOrEmpty(txtPromptMoney.Text))
            {
                txtPromptMoney.Text = "0";
                return;
            }
            if (!DoBalance.IsNumeric(txtPromptMoney.Text))
            {
                txtPromptMoney.Text = "0";
                MessageBox.Show("请输入正确的金额！");
            }
            
        }


        private void txtHandBill_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtHandBill.Text))
            {
                // Same default as the designer's initial text and the ParseCount fallback in
                // SavePageData.
                txtHandBill.Text = "20";
            }
        }

        private void NormalConfigForm_Load(object sender, EventArgs e)
        {
            // Forces the transfer-goods box off even though it is filled from PosConfigInfo below,
            // so the user cannot change it on this page.
            cbTransferGoods.Enabled = false;



            // Must come before the controls are filled, because setting their Text raises handlers
            // that write parentForm._modified.
            parentForm = (SystemConfigForm)this.ParentForm;

            // A null PromptMoney is shown as 0, and lastPromptMoney is seeded with the same text
            // so the first revert has a valid target.
            PosComSysSataMD  posComSysdataMD = PosComSysdataManager.GetNormalConfigInfo();
            //将查询出来的数据填充界面
            //收银达到多少金额提示
            //最大允许挂单数

            txtPromptMoney.Text = lastPromptMoney = (posComSysdataMD.PromptMoney==null?0:posComSysdataMD.PromptMoney).ToString();
            txtHandBill.Text =  (posComSysdataMD.MAXHangBillCount).ToString();

            //强制出入款操作流程                      
            cbForceInOutMoney.Checked = posComSysdataMD.ForceInOutMoney == 1;
            //记录小票流水日志
            cbLogBill.Checked =posComSysdataMD.IfLogBill == 1;
            //记录收银流水日志
            cbLogCash.Checked = posComSysdataMD.IfLogCash == 1;
            //库存不足是否启用调货
            cbTransferGoods.Checked = PosConfigInfo.AllowTransferGoods;

            // A null value shows 15 and a null count shows 50, the same defaults that the Leave
            // handlers and ParseCount use.
            txtDelayDay.Text = (posComSysdataMD.PromptDelayDays == null ? 15 : posComSysdataMD.PromptDelayDays).ToString();

            txtPtypeCount.Text = (posComSysdataMD.PtypeCount == null ? 50 : posComSysdataMD.PtypeCount).ToString();

            // These two settings are bool in the model, while the boxes below are stored as 1 or 0
            // and are checked only when the value is exactly 1.
            checkBoxPos1.Checked = posComSysdataMD.showyuandan;
            checkBoxPos2.Checked = posComSysdataMD.IsOpenBox;
            cbAutoClear.Checked = posComSysdataMD.IfAutoClear == 1;
            cbForceScanCode.Checked = posComSysdataMD.ForceScanCode == 1;
            ckUseScoreNotScore.Checked = posComSysdataMD.UseScoreNotScore == 1;
            ckInputCardPassword.Checked = posComSysdataMD.InputCardPassword == 1;
            ckHideDayBalanceTotal.Checked = posComSysdataMD.HideDayBalanceTotal == 1;
            ckClearPosReport.Checked = posComSysdataMD.NotShowClearposMoney == 1;

            DefaultPrint.Checked = posComSysdataMD.DefaultPrint == 1;

            // Clears the flag that the Text and Checked assignments above set, so opening the page
            // alone does not count as an edit.
            parentForm._modified = false;

        }

        #region 正式保存数据     保存常规界面
        /// <summary>
        /// 正式保存数据
        /// </summary>
        /// <returns></returns>
        public bool SavePageData()
        {

         
           // Each check box is stored as 1 or 0, except showyuandan and IsOpenBox, which are saved
           // as bool. AllowModifyQty is always saved as 1, whatever is on this page. The money
           // conversion throws if its box holds non-numeric text; a count box that holds
           // non-numeric text is saved as its default.
           return PosComSysdataManager.SaveNormalConfigInfo
                (
                    new PosComSysSataMD()
                    {
                        PromptMoney = Convert.ToDecimal(txtPromptMoney.Text),//收银达到金额
                        MAXHangBillCount = ParseCount(txtHandBill.Text, 20),//最大允许挂单数
                        ForceInOutMoney = cbForceInOutMoney.Checked ? 1 : 0,
                        AllowModifyQty = 1,
                        IfLogBill = cbLogBill.Checked ? 1 : 0,
                        IfLogCash = cbLogCash.Checked ? 1 : 0,
                        PromptDelayDays = ParseCount(txtDelayDay.Text, 15), //提示
                        PtypeCount = ParseCount(txtPtypeCount.Text, 50),
                        AllowTransferGoods = cbTransferGoods.Checked ? 1 : 0,
                        showyuandan = checkBoxPos1.Checked,
                        IsOpenBox = checkBoxPos2.Checked,
                        IfAutoClear = cbAutoClear.Checked ? 1 : 0,
                        ForceScanCode = cbForceScanCode.Checked ? 1 : 0,
                        UseScoreNotScore = ckUseScoreNotScore.Checked ? 1 : 0,
                        InputCardPassword = ckInputCardPassword.Checked ? 1 : 0,
                        HideDayBalanceTotal = ckHideDayBalanceTotal.Checked ? 1 : 0,
                        NotShowClearposMoney = ckClearPosReport.Checked ? 1 : 0,
                        DefaultPrint = DefaultPrint.Checked ? 1 : 0
                    }
                );
        }

        /// <summary>
        /// TryParse returns the default for empty or non-numeric text; for example, "" gives
        /// defaultValue and "07" gives 7.
        /// </summary>
        private static int ParseCount(string text, int defaultValue)
        {
            int value;
            return int.TryParse(text, out value) ? value : defaultValue;
        }

        #endregion

        private void txtDelayDay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace passes, and any other non-digit is discarded, as in txtHandBill_KeyPress.
            if (8 == e.KeyChar) return;

            //输入的是不是数字
            if (!DoBalance.IsNum(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }

        private void txtDelayDay_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtDelayDay.Text))
            {
                // Matches the null default that Load uses for PromptDelayDays.
                txtDelayDay.Text = "15";
            }
        }

        /// <summary>
        /// Does not set _modified, so toggling this box alone does not mark the page changed.
        /// </summary>
        private void cbTransferGoods_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void txtPtypeCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace passes, and any other non-digit is discarded.
            if (8 == e.KeyChar) return;

            //输入的是不是数字
            if (!DoBalance.IsNum(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }

        private void txtPtypeCount_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtPtypeCount.Text))
            {
                // Matches the null default that Load uses for PtypeCount.
                txtPtypeCount.Text = "50";
            }
        }


    }
}
