/*
 * A modal dialog that records one card payment. When accounts is null, it takes an amount and a
 * voucher number and produces a BankPay result booked to the configured bank-card account. When
 * accounts is given, a receiving-account drop-down replaces the voucher field, and the result is
 * booked to the chosen account's nid. DoOk validates the amount against the pending total, fills
 * Result and closes with OK; on a validation failure it writes the message to the status label and
 * leaves the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using Calmebex.PosUI.Balance;
using Calmebex.PosUI.Touch.VKeyBoard;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 银行卡结算：在刷卡机上刷卡后，录入刷卡金额和凭证号。
    /// 多账户时（accounts 为银行账户表：nid、fullname）先选收款账户，这笔记为“多账户”。
    /// 刷卡不能找零，金额不能超过待收金额。
    /// </summary>
    public class BankBalaceForm : PayForm
    {
        /// <summary>
        /// 刷卡金额
        /// </summary>
        public TextBoxPos BankMoney;
        private TextBoxPos txtWaitMoney;
        private TextBoxPos txtVoucher;
        private ComboBox cmbAccount;
        private LabelPos lblState;
        /// <summary>
        /// The pending amount; DoOk uses it as the upper limit for the card amount, because card
        /// payments give no change.
        /// </summary>
        private readonly decimal waitMoney;
        /// <summary>
        /// A null value selects single-bank mode; otherwise the table must have nid and fullname
        /// columns for the drop-down bindings.
        /// </summary>
        private readonly DataTable accounts;

        public BankBalaceForm(decimal waitMoney, decimal payMoney, DataTable accounts = null)
        {
            this.waitMoney = waitMoney;
            this.accounts = accounts;
            this.BackColor = Color.White;
            this.ClientSize = new Size(550, 420);
            this.Text = "BankBalaceForm";
            AddTitle(accounts == null ? "银行卡结算" : "多账户结算");
            txtWaitMoney = AddInputRow("待收金额：", 70);
            txtWaitMoney.ReadOnly = true;
            txtWaitMoney.Text = waitMoney.ToTotalText();
            BankMoney = AddInputRow("刷卡金额：", 130);
            BankMoney.Text = payMoney.ToTotalText();
            // The initial amount is set before the TextChanged handler is attached, so prefilling
            // it does not fire the handler.
            OldPayMoneyText = BankMoney.Text;
            BankMoney.TextChanged += new EventHandler(OnPayMoney_TextChanged);
            if (accounts == null)
                txtVoucher = AddInputRow("凭 证 号：", 190);
            else
            {
                // The placeholder row is created only to fix the position and parent, and is then
                // swapped for the combo box.
                TextBoxPos holder = AddInputRow("收款账户：", 190);
                cmbAccount = new ComboBox();
                cmbAccount.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbAccount.Font = new Font("宋体", 20F);
                cmbAccount.Location = holder.Location;
                cmbAccount.Size = new Size(316, 40);
                cmbAccount.DisplayMember = "fullname";
                cmbAccount.ValueMember = "nid";
                cmbAccount.DataSource = accounts;
                holder.Parent.Controls.Add(cmbAccount);
                holder.Parent.Controls.Remove(holder);
            }
            lblState = AddStateLabel(250);
            AddButton("取  消", false, 56, 320, delegate { Close(); });
            AddButton("确  定", true, 294, 320, delegate { DoOk(); });
            HotKeyRegister.RegisterHotKey(Keys.Escape, new HotKeyMethod(Close));
            HotKeyRegister.RegisterHotKey(Keys.Enter, new HotKeyMethod(DoOk));
            // Only the text boxes are bound to the virtual keyboard; the account drop-down is
            // chosen by touch or mouse.
            List<Control> inputs = new List<Control> { BankMoney };
            if (txtVoucher != null) inputs.Add(txtVoucher);
            VkManager.Bind(this, inputs, BankMoney);
        }

        private void DoOk()
        {
            decimal money;
            // Unparseable, zero and negative amounts are all rejected with the same prompt.
            if (!decimal.TryParse(BankMoney.Text, out money) || money <= 0)
            {
                lblState.Text = "请输入刷卡金额！";
                return;
            }
            // An amount exactly equal to the pending total is accepted.
            if (money > waitMoney)
            {
                lblState.Text = "刷卡金额不能大于待收金额！";
                return;
            }
            if (accounts == null)
            {
                // 收款科目没有名称时用付款方式的名称
                string name = AbstractDALFactory<IMultAccountPayService>.ChooseFactory().GetAtypeName(PosConfigInfo.BankCardID);
                Result = new BalanceResult
                {
                    ATypeID = PosConfigInfo.BankCardID,
                    Style = PayStyle.BankPay,
                    STyleName = string.IsNullOrEmpty(name) ? EnumDescription.GetFieldText(PayStyle.BankPay) : name,
                    Money = DigitUtils.ToTotal(money),
                    ReMark = txtVoucher.Text.Trim(),
                    CanReplace = true,
                    VipCardId = -1
                };
            }
            else
            {
                // Because the DataSource is a DataTable, the selected item is a DataRowView; it is
                // null when the table has no rows.
                DataRowView account = cmbAccount.SelectedItem as DataRowView;
                if (account == null)
                {
                    lblState.Text = "请选择收款账户！";
                    return;
                }
                // Multi-account payments carry balancepaystyle with the account's nid as ATypeID,
                // and use the remark to mark them as multi-account.
                Result = new BalanceResult
                {
                    ATypeID = Convert.ToInt32(account["nid"]),
                    Style = PayStyle.balancepaystyle,
                    STyleName = account["fullname"].ToString(),
                    Money = DigitUtils.ToTotal(money),
                    ReMark = EnumDescription.GetFieldText(PayStyle.MultAccount),
                    CanReplace = true,
                    VipCardId = -1
                };
            }
            // Setting DialogResult on a modal form closes it, and Result is left for the caller to
            // read.
            this.DialogResult = DialogResult.OK;
        }
    }
}
