/*
 * Refund dialog for the AllInPay payment style. It shows the order amount and merchant order
 * number from a PosPayAccount and takes a refund amount. On confirm it either just records a
 * BalanceResult or calls PayBalanceHelper to refund. A pending answer (2) starts timer1, which
 * polls PayBalanceHelper.AllInPayLoopQuery until it gets success or the retry budget in queryTimes
 * runs out. Result and LabelState are shared by the confirm handler, the timer, ReturnPayResult
 * and the cancel handler, and the refund call fills _out_trade_reqsn and _out_trade_trxid before
 * the timer's first tick uses them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI.Balance.Helper;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.Touch.VKeyBoard;

namespace Calmebex.PosUI.Balance
{
    /// <summary>
    /// 易支付退款
    /// </summary>
    public partial class AllInPayBuyBack : PayForm
    {
        #region 构造函数
        /// <summary>
        /// 构造 易支付退款
        /// </summary>
        /// <param name="payAccount"></param>
        public AllInPayBuyBack(PosPayAccount payAccount)
        {
            InitializeComponent();

            _payAccount = payAccount;
            // Escape and Enter run the same handlers as the Cancel and Confirm buttons, so the
            // keyboard goes through the same validation and the same cancel prompt.
            HotKeyRegister.RegisterHotKey(Keys.Escape, () => BtnCancel_LinkClicked(null, null));
            HotKeyRegister.RegisterHotKey(Keys.Enter, () => BtnConfirm_LinkClicked(null, null));

            // This is a static property, so it turns off the cross-thread check for every control
            // in the process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Binds the on-screen keyboard to all three text boxes, including the two that are
            // read-only.
            VkManager.Bind(this, new List<Control>() { WIDout_trade_no, total_fee, WIDrefund_amount }, null);
            flag = 0;
        }

        public AllInPayBuyBack(decimal waitMoney, decimal payMoney, PosPayAccount payAccount, decimal maxMoney)
        {
            InitializeComponent();

            _payAccount = payAccount;
            HotKeyRegister.RegisterHotKey(Keys.Escape, () => BtnCancel_LinkClicked(null, null));
            HotKeyRegister.RegisterHotKey(Keys.Enter, () => BtnConfirm_LinkClicked(null, null));

            Control.CheckForIllegalCrossThreadCalls = false;
            VkManager.Bind(this, new List<Control>() { WIDout_trade_no, total_fee, WIDrefund_amount }, null);
            flag = 0;
            total_fee.Text = payAccount.atotal.ToString();
            // Only this constructor sets MaxMoney; with the one-argument constructor it keeps its
            // default of 0.
            MaxMoney = maxMoney;
        }

        #endregion
        #region 属性
        private int flag;
        private PosPayAccount _payAccount;
        #endregion

        #region 私有方法
        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            try
            {
                //退款订单号
                if (WIDout_trade_no.Text.Trim() == "" || WIDout_trade_no.Text.Trim() == "")
                {
                    ExtMessageBox.Show("商户订单号不能为空");
                    return;
                }
                //退款金额
                if (WIDrefund_amount.Text.Trim() == "")
                {
                    ExtMessageBox.Show("退款金额不能为空");
                    return;
                }
                // The refund must equal the order amount exactly. For example, a total of 50 and a
                // refund of 50.00 pass, because decimal comparison ignores trailing zeros.
                // Non-numeric text makes Convert.ToDecimal throw, and the catch below shows that
                // exception's message.
                if (Convert.ToDecimal(WIDrefund_amount.Text) != Convert.ToDecimal(total_fee.Text))
                {
                    ExtMessageBox.Show("退款金额必须等于订单金额");
                    return;
                }

                if (Convert.ToDecimal(WIDrefund_amount.Text) > Convert.ToDecimal(MaxMoney))
                {
                    ExtMessageBox.Show("退款金额必须小于等于单据金额");
                    return;
                }
            }
            catch (Exception ex)
            {
                ExtMessageBox.Show(ex.Message);
                return;
            }

            // In the WithPay buy-back step no refund call is made: the order number goes into
            // ReMark and the form closes.
            if (RetailVar.BuyBackType == BuyBackSteps.WithPay)
            {
                Result = new BalanceResult
                {
                    ATypeID = PosConfigInfo.AllInPayID,
                    Money = Convert.ToDecimal(WIDrefund_amount.Text),
                    Style = PayStyle.AllInPay,
                    STyleName = PayStyle.AllInPay.GetFieldText(),
                    ReMark = WIDout_trade_no.Text.Trim(),
                    CanReplace = false,
                    VipCardId = -1
                };
                DelayClose(); 
                return;
            }
            
            // Result is built before the refund call because ReturnPayResult writes the trade
            // number into Result.ReMark on success and sets Result to null on failure.
            Result = new BalanceResult
            {
                ATypeID = PosConfigInfo.AllInPayID,
                Money = Convert.ToDecimal(WIDrefund_amount.Text),
                Style = PayStyle.AllInPay,
                STyleName = PayStyle.AllInPay.GetFieldText(),
                ReMark = "刷卡/扫码",
                CanReplace = false,
                VipCardId = -1
            };
            //退款接口调用
            int flagx = PayBalanceHelper.AllInPayRefund(WIDrefund_amount.Text, WIDout_trade_no.Text, out _out_trade_reqsn, out _out_trade_trxid);
            // Refund codes: 1 is success, 2 is still processing, and any other value is failure.
            // For 2 the retry budget is reset to 6 and polling starts every 5 seconds.
            if (flagx == 2)
            {
                LabelState.Text = @"退款中...";
                queryTimes = 6;
                timer1.Enabled = true;
                timer1.Interval = 5000;
                timer1.Start();
                return;
            }
            ReturnPayResult(flagx == 1 ? true : false, PayBalanceHelper.out_trade_no);
        }

        string _out_trade_reqsn = string.Empty;
        string _out_trade_trxid = string.Empty;
        public decimal MaxMoney = 0;

        private void BtnCancel_LinkClicked(object sender, EventArgs e)
        {
            // The label text marks a refund in flight. Confirming the prompt calls
            // PayBalanceHelper.AlipayCancel and clears Result, so the caller gets no payment.
            // Answering Cancel to the prompt keeps the form open.
            if (LabelState.Text == @"退款中..." || LabelState.Text == @"取消中...")
            {
                DialogResult result = ExtMessageBox.Show("取消退款将导致当前系统中退款记录无效！请确认用户已取消该订单?", "错误提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (result == DialogResult.OK)
                {
                    PayBalanceHelper.AlipayCancel();
                    Result = null;
                    timer1.Stop();
                    Close();
                }
            }
            else
            {
                Close();
            }
        }
        #endregion
        #region 公开方法

        /// <summary>
        /// 线程退款返回结果
        /// </summary>
        /// <param name="result">结果</param>
        /// <param name="_out_trade_no">调用接口的交易号</param>
        public void ReturnPayResult(bool result, string _out_trade_no)
        {
            // On success the form closes through DelayClose and keeps Result. On failure Result
            // becomes null and the form stays open so the user can cancel.
            if (result)
            {
                LabelState.Text = @"退款成功！";
                LabelState.ForeColor = Color.LightGreen;
                BtnCancel.Enabled = true;
                Result.ReMark = _out_trade_no;
                DelayClose();
                Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【易支付】退款成功，商户号：【" + _out_trade_no + "】");
            }
            else
            {
                LabelState.Text = @"退款失败！";
                LabelState.ForeColor = Color.Red;
                BtnCancel.Enabled = true;
                Result = null;
            }
        }

        #endregion


        private void BtnConfirm_Click(object sender, EventArgs e)
        {
            BtnConfirm_LinkClicked(null, null);
        }
        private void BtnConfirm_MouseDown(object sender, MouseEventArgs e)
        {
            BtnConfirm.BackgroundImage = Resources.button_1a8240;
        }

        private void BtnCancel_MouseDown(object sender, MouseEventArgs e)
        {
            BtnCancel.BackgroundImage = Resources.button_9d9d9d;
        }

        private void BtnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            BtnCancel.BackgroundImage = Resources.button_b3b3b3;
        }

        private void BtnConfirm_MouseUp(object sender, MouseEventArgs e)
        {
            BtnConfirm.BackgroundImage = Resources.button_23b659;
        }

        private void btnReCha_Click(object sender, EventArgs e)
        {
        }

        private void AliBuyBack_Load(object sender, EventArgs e)
        {
            // The merchant order number comes from the account's Comment and the amount from
            // atotal. Both boxes are read-only in the designer.
            total_fee.Text = _payAccount.atotal.ToString();
            WIDout_trade_no.Text = _payAccount.Comment.ToString();
        }
        #region 查询定时器

        private int queryTimes = 6;

        private void timer1_Tick(object sender, EventArgs e)
        {
            // A pending answer ends the tick after one query. An answer other than 1 or 2 makes
            // the loop query again at once, using up attempts within the same tick. Trace from 6
            // with only pending answers: the interval stays at 5000 for ticks one and two, then
            // grows to 10000, 15000, 20000 and 25000. The seventh tick finds queryTimes at 0 and
            // reports failure.
            while (queryTimes-- > 0)
            {
                int flaxg = PayBalanceHelper.AllInPayLoopQuery(_out_trade_reqsn, _out_trade_trxid, "");//查询撤销退款结果
                if (flaxg == 2)//退款中
                {
                    if (queryTimes < 4)
                        timer1.Interval += 5000;
                    return;
                }
                if (flaxg == 1)
                {
                    ReturnPayResult(true, PayBalanceHelper.out_trade_no);
                    timer1.Stop();
                    return;
                }
            }
            ReturnPayResult(false, PayBalanceHelper.out_trade_no);
            timer1.Stop();
        }
        #endregion

        /// <summary>
        /// 窗体Shown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AllInPayBuyBack_Shown(object sender, EventArgs e)
        {
            // Focus goes to the refund amount, the only editable text box.
            WIDrefund_amount.Focus();
        }
    }
}
