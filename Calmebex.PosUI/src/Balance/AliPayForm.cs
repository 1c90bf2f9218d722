/*
 * The constructor builds the three input rows, the status label and two buttons, and wires Enter
 * and Escape to DoOk and DoCancel. DoOk sends one payment and either finishes at once or starts
 * timer1 polling. timer1_Tick and DoCancel can end that polling, and every outcome goes through
 * ReturnPayResult, which sets Result for the calling BalanceForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI.Balance.Helper;
using Calmebex.PosUI.Touch.VKeyBoard;
using ZalneVio.Controls;

namespace Calmebex.PosUI.Balance
{
    /// <summary>
    /// 支付宝结算：扫顾客的付款码收款。顾客需要输密码时每 5 秒查一次，6 次仍未付款则撤销订单。
    /// </summary>
    public class AliPayForm : PayForm
    {
        private TextBoxPos TxtWaitPayBox;
        private TextBoxPos TxtPayMoneyBox;
        private TextBoxPos TxtPayCode;
        private LabelPos LabelState;
        private Timer timer1;
        /// <summary>
        /// Query budget, counted down once per tick; each tick is 5000 ms.
        /// </summary>
        private int queryTimes = 6;

        public AliPayForm(decimal waitMoney, decimal payMoney)
        {
            this.BackColor = Color.White;
            this.ClientSize = new Size(550, 420);
            this.Text = "AliPayForm";
            AddTitle("支付宝结算");
            TxtWaitPayBox = AddInputRow("待收金额：", 70);
            TxtWaitPayBox.ReadOnly = true;
            TxtWaitPayBox.Text = waitMoney.ToTotalText();
            TxtPayMoneyBox = AddInputRow("收款金额：", 130);
            TxtPayMoneyBox.Text = payMoney.ToTotalText();
            // Kept before the TextChanged handler is attached, so the initial amount is recorded
            // before any user edit.
            OldPayMoneyText = TxtPayMoneyBox.Text;
            TxtPayMoneyBox.TextChanged += new EventHandler(OnPayMoney_TextChanged);
            TxtPayCode = AddInputRow("支付条码：", 190);
            LabelState = AddStateLabel(250);
            LabelState.Text = "等待扫码!";
            AddButton("取  消", false, 56, 320, delegate { DoCancel(); });
            AddButton("确  定", true, 294, 320, delegate { DoOk(); });
            timer1 = new Timer();
            timer1.Interval = 5000;
            timer1.Tick += new EventHandler(timer1_Tick);
            HotKeyRegister.RegisterHotKey(Keys.Escape, new HotKeyMethod(DoCancel));
            HotKeyRegister.RegisterHotKey(Keys.Enter, new HotKeyMethod(DoOk));
            VkManager.Bind(this, new List<Control> { TxtPayMoneyBox, TxtPayCode }, TxtPayCode);
        }

        private void DoOk()
        {
            // Ignored while polling, after a success, or with no scanned code, so a second press
            // cannot start another charge.
            if (timer1.Enabled || Result != null || string.IsNullOrEmpty(TxtPayCode.Text.Trim())) return;
            decimal payMoney, waitMoney;
            // A failed parse leaves 0, which the amount check below rejects.
            decimal.TryParse(TxtPayMoneyBox.Text, out payMoney);
            decimal.TryParse(TxtWaitPayBox.Text, out waitMoney);
            if (payMoney <= 0)
            {
                ShowErrorMessage("请输入收款金额！");
                return;
            }
            if (payMoney > waitMoney)
            {
                ShowErrorMessage("收款金额不能超过待收金额！");
                return;
            }
            LabelState.Text = "支付中...";
            LabelState.Refresh();
            string title, description;
            string code = PayBalanceHelper.AlipayPay(payMoney, TxtPayCode.Text.Trim(), out title, out description);
            // One reply code means paid at once, another means the buyer must still confirm, and
            // polling starts; any other code is a failure shown with its title and description.
            if (code == "10000")
                ReturnPayResult(true, description);
            else if (code == "10003")
            {
                LabelState.Text = "等待顾客输入密码...";
                timer1.Start();
            }
            else
                ReturnPayResult(false, title + "：" + description);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            string status = PayBalanceHelper.AlipayQuery();
            if (status == "TRADE_SUCCESS" || status == "TRADE_FINISHED")
            {
                ReturnPayResult(true, "支付宝支付成功！");
                return;
            }
            // Polling continues only while budget remains and the status still means waiting (or
            // "00000"); any other status cancels at once. From 6, the sixth tick brings the count
            // to 0, so at most six queries, about 30 seconds, run before the order is cancelled.
            if (--queryTimes > 0 && (status == "WAIT_BUYER_PAY" || status == "00000")) return;
            PayBalanceHelper.AlipayCancel();
            ReturnPayResult(false, "顾客未完成支付，订单已撤销");
        }

        private void ReturnPayResult(bool success, string message)
        {
            // The timer is stopped first so no further tick can run while the outcome is recorded.
            timer1.Stop();
            if (success)
            {
                // The amount is taken from the pay box as it stands, and ReMark keeps the merchant
                // order number. CanReplace false makes BalanceForm lock the row.
                Result = new BalanceResult
                {
                    ATypeID = PosConfigInfo.AlipayID,
                    Money = DigitUtils.ToTotal(TxtPayMoneyBox.Text),
                    Style = PayStyle.AliPay,
                    STyleName = EnumDescription.GetFieldText(PayStyle.AliPay),
                    ReMark = PayBalanceHelper.out_trade_no,
                    CanReplace = false,
                    VipCardId = -1
                };
                LabelState.Text = "支付成功！";
                LabelState.ForeColor = Color.LightGreen;
                Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【支付宝】支付成功，商户订单号：【" + Result.ReMark + "】");
                DelayClose();
            }
            else
            {
                // After a failure the code box is cleared and focused, ready for a fresh scan.
                Result = null;
                LabelState.Text = message;
                LabelState.ForeColor = Color.Red;
                TxtPayCode.Text = "";
                TxtPayCode.Focus();
            }
        }

        private void DoCancel()
        {
            // While polling, cancelling means revoking the pending order, so the user must confirm
            // that the customer has not paid.
            if (timer1.Enabled)
            {
                if (ExtMessageBox.Show("取消支付将撤销该支付宝订单，请确认顾客未付款？", "错误提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    return;
                timer1.Stop();
                PayBalanceHelper.AlipayCancel();
                Result = null;
            }
            // After a success Result is set and Escape does nothing, leaving the form to
            // DelayClose.
            if (Result == null)
                Close();
        }
    }
}
