/*
 * Runs an Alipay refund from a dialog: on load it fills the read-only order number and order
 * amount from the payment account, and the operator types the refund amount. Confirm (button or
 * Enter) checks the input and then follows one of two paths. In the buy-back step it only records
 * a BalanceResult and closes; otherwise it calls the Alipay refund service and sets Result from
 * the reply. Cancel (button or Escape) closes the dialog, and asks for confirmation first when the
 * state label shows a payment or cancel in progress.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.PosModel;
using Calmebex.PosBLL;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Com.Alipay;
using Com.Alipay.Domain;
using Calmebex.PosUI.Balance.Helper;
using Calmebex.PosUI.Touch.VKeyBoard;
using ZalneVio.Controls;

namespace Calmebex.PosUI.Balance
{
    /// <summary>
    /// 支付宝退款
    /// </summary>
    public partial class AliBuyBack : PayForm
    {
        private int flag;

        /// <summary>
        /// 支付账户
        /// </summary>
        private PosPayAccount _payAccount;

        /// <summary>
        /// 支付宝服务客户端
        /// </summary>
        private IAlipayTradeService serviceClient = F2FBiz.CreateClientInstance(AliPay.Config.serverUrl, AliPay.Config.appId, AliPay.Config.merchant_private_key, AliPay.Config.version, AliPay.Config.sign_type, AliPay.Config.alipay_public_key, AliPay.Config.charset);

        /// <summary>
        /// 支付宝锁定金额
        /// </summary>
        public decimal MaxMoney = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="waitMoney">待支付总额</param>
        /// <param name="payMoney">已付总额</param>
        /// <param name="payAccount">当前支付方式</param>
        /// <param name="maxDecimal">退货金额</param>
        public AliBuyBack(decimal waitMoney, decimal payMoney, PosPayAccount payAccount,decimal maxDecimal)
        {
            // InitializeComponent must run first because the hotkey and keyboard bindings below
            // refer to the controls it creates.
            InitializeComponent();
            _payAccount = payAccount;
            // The hotkey lambdas pass nulls; both handlers ignore their arguments, so Escape and
            // Enter act exactly like the two buttons.
            HotKeyRegister.RegisterHotKey(Keys.Escape, new HotKeyMethod(() => BtnCancel_LinkClicked(null, null)));
            HotKeyRegister.RegisterHotKey(Keys.Enter, new HotKeyMethod(() => BtnConfirm_LinkClicked(null, null)));
            // This is a static property, so it turns off cross-thread control checks for every
            // control in the process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;

            VkManager.Bind(this, new List<Control> { WIDout_trade_no, total_fee, WIDrefund_amount }, null);
            flag = 0;
            MaxMoney = maxDecimal;
        }

        /// <summary>
        /// 点击确认退款按钮事件
        /// </summary>
        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Convert.ToDecimal throws on non-numeric text, such as "12a". The catch below turns
            // that into a message box, and the handler returns without building a request.
            try
            {
                if (WIDout_trade_no.Text.Trim() == "" || WIDout_trade_no.Text.Trim() == "")
                {
                    ExtMessageBox.Show("商户订单号不能为空");
                    return;
                }
                if (WIDrefund_amount.Text.Trim() == "")
                {
                    ExtMessageBox.Show("退款金额不能为空");
                    return;
                }
                // The refund must match the order amount exactly, so partial refunds are rejected.
                // With an order amount of 50, a refund of 49.99 is refused.
                if (Convert.ToDecimal(WIDrefund_amount.Text) != Convert.ToDecimal(total_fee.Text))
                {
                    ExtMessageBox.Show("退款金额必须等于订单金额");
                    return;
                }
                // This check runs after the equality check, so it effectively compares the order
                // amount with MaxMoney. With an order of 50, a refund of 50 and MaxMoney 30, the
                // request is rejected here.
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
            AlipayTradeRefundContentBuilder builder = BuildContent();
            //等于退货
            if (RetailVar.BuyBackType == BuyBackSteps.BuyBack)
            {
                // No Alipay call happens on this path. The order number is kept in ReMark so the
                // refund can be tied to the original trade.
                Result = new BalanceResult()
                {
                    ATypeID = PosConfigInfo.AlipayID,
                    Money = Convert.ToDecimal(total_fee.Text),
                    Style = PayStyle.Other,
                    STyleName = PayStyle.Other.GetFieldText(),
                    ReMark = WIDout_trade_no.Text.Trim(),
                    CanReplace = false,
                };
                DelayClose();
            }
            else
            {
                // The service call runs outside the try block above, on the UI thread, so the
                // dialog waits until Alipay answers.
                Com.Alipay.Business.AlipayF2FRefundResult result = serviceClient.tradeRefund(builder);
                //根据交易状态处理业务逻辑
                switch (result.Status)
                {
                    case Com.Alipay.Model.ResultEnum.SUCCESS:
                        MessageBox.Show("退款成功");
                        decimal money;
                        // The text already passed Convert.ToDecimal above, so the parse is
                        // expected to succeed here.
                        decimal.TryParse(this.WIDrefund_amount.Text, out money);
                        Result = new BalanceResult()
                        {
                            ATypeID = PosConfigInfo.AlipayID,
                            Money = money,
                            Style = PayStyle.Other,
                            STyleName = PayStyle.Other.GetFieldText(),
                            ReMark = "刷卡/扫码",
                            CanReplace = false
                        };
                        // ReturnPayResult replaces the ReMark set just above with Alipay's trade
                        // number and then closes the dialog.
                        ReturnPayResult(true, result.response.TradeNo);
                        break;
                    case Com.Alipay.Model.ResultEnum.FAILED:
                        ExtMessageBox.Show("退款失败：" + result.response.SubMsg);
                        break;
                    case Com.Alipay.Model.ResultEnum.UNKNOWN:
                        // A null response under UNKNOWN means no reply was parsed, so only a
                        // generic configuration or network message can be shown.
                        if (result.response == null)
                        {
                            ExtMessageBox.Show("配置或网络异常，请检查");
                        }
                        else
                        {
                            ExtMessageBox.Show("系统异常:" + result.response.SubCode + "-" + result.response.SubMsg);
                        }
                        break;
                }
            }


        }

        /// <summary>
        /// 退款请求
        /// </summary>
        /// <returns></returns>
        private AlipayTradeRefundContentBuilder BuildContent()
        {
            // 创建退款请求builder，设置请求参数
            AlipayTradeRefundContentBuilder builder = new AlipayTradeRefundContentBuilder()
            {
                out_trade_no = WIDout_trade_no.Text.Trim(),
                out_request_no = "",
                refund_amount = WIDrefund_amount.Text.Trim(),
                refund_reason = "refund reason"
            };
            return builder;

        }


        #region 事件集

        /// <summary>
        /// 点击取消按钮关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_LinkClicked(object sender, EventArgs e)
        {
            // While the state label reads in-progress, closing needs the operator's confirmation.
            // If they decline, the dialog stays open with its Result untouched.
            if (LabelState.Text == "支付中..." || LabelState.Text == "取消中...")
            {
                DialogResult a = ExtMessageBox.Show("取消支付将导致当前系统中付款记录无效！请确认用户已取消该订单?", "错误提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (a == DialogResult.OK)
                {
                    // On confirmation the helper cancels the Alipay transaction, Result is cleared
                    // so the caller sees no payment, and the timer is stopped before the dialog
                    // closes.
                    PayBalanceHelper.AlipayCancel();
                    Result = null;
                    timer1.Stop();
                    Close();
                }
                return;
            }
            Close();

        }

        /// <summary>
        /// 点击确认按钮
        /// </summary>
        private void BtnConfirm_Click(object sender, EventArgs e)
        {
            // Routes the mouse click into the same validation and refund path that the Enter
            // hotkey uses.
            BtnConfirm_LinkClicked(null, null);
        }

        /// <summary>
        /// 鼠标放下取消按钮显示效果
        /// </summary>
        private void BtnCancel_MouseDown(object sender, MouseEventArgs e)
        {
            // Swaps in a darker image while the button is pressed; MouseUp restores the image that
            // the designer set.
            BtnCancel.BackgroundImage = Properties.Resources.button_9d9d9d;
        }

        /// <summary>
        /// 鼠标移走取消按钮显示效果
        /// </summary>
        private void BtnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            BtnCancel.BackgroundImage = Properties.Resources.button_b3b3b3;
        }
        /// <summary>
        /// 鼠标放下确认按钮显示效果
        /// </summary>
        private void BtnConfirm_MouseDown(object sender, MouseEventArgs e)
        {
            BtnConfirm.BackgroundImage = Properties.Resources.button_1a8240;
        }

        /// <summary>
        /// 鼠标移走确认按钮显示效果
        /// </summary>
        private void BtnConfirm_MouseUp(object sender, MouseEventArgs e)
        {
            this.BtnConfirm.BackgroundImage = Properties.Resources.button_23b659;
        }

        private void btnReCha_Click(object sender, EventArgs e)
        {


        }
        #endregion

        /// <summary>
        /// 退款回调
        /// </summary>
        /// <param name="result"></param>
        /// <param name="_out_trade_no"></param>
        public void ReturnPayResult(bool result, string _out_trade_no)
        {
            // On success ReMark becomes the trade number and the dialog closes after a delay. On
            // failure Result is cleared and the dialog stays open so the operator can retry or
            // cancel.
            if (result)
            {
                LabelState.Text = "退款成功！";
                LabelState.ForeColor = Color.LightGreen;
                BtnCancel.Enabled = true;
                this.Result.ReMark = _out_trade_no;
                DelayClose();
            }
            else
            {
                LabelState.Text = "退款失败！";
                LabelState.ForeColor = Color.Red;
                BtnCancel.Enabled = true;
                Result = null;
            }
        }

        private void AliBuyBack_Load(object sender, EventArgs e)
        {
            // Both fields are read-only, so these values from the payment account are what the
            // confirm checks and the request use.
            this.total_fee.Text = this._payAccount.atotal.ToString();
            this.WIDout_trade_no.Text = this._payAccount.Comment.ToString();
        }

    }
}
