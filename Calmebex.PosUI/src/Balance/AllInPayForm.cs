/*
 * Runs a card or QR-code payment through the PayBalanceHelper gateway helpers and reports the
 * outcome to the base PayForm as a BalanceResult. Confirm checks the amounts, builds Result, and
 * makes one payment call. That call ends in success, failure, or pending. A pending payment is
 * polled from timer1_Tick on the UI thread until it settles, is cancelled at the gateway, or runs
 * out of queries. The reqsn, trxid and trxamt fields and paynm are shared by every later query and
 * cancel call. ReturnPayResult finalises the labels and Result, and after a failure the recheck
 * button allows one more manual query.
 */
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI.Balance.Helper;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.Touch.VKeyBoard;
using Calmebex.PosUI_Touch.AllInPay;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Calmebex.PosUI.Balance
{
    /// <summary>
    /// 易支付结算
    /// </summary>
    public class AllInPayForm : PayForm
    {
        #region 控件
        private global::ZalneVio.Controls.LabelPos LabelTitle;
        private Button BtnConfirm;
        private Button BtnCancel;
        private global::ZalneVio.Controls.PanelPos panelPos2;
        private global::ZalneVio.Controls.PanelPos panelPos4;
        private global::ZalneVio.Controls.TextBoxPos TxtPayCode;
        private global::ZalneVio.Controls.LabelPos labelPos3;
        private global::ZalneVio.Controls.PanelPos panelPos3;
        private global::ZalneVio.Controls.TextBoxPos TxtPayMoneyBox;
        private global::ZalneVio.Controls.LabelPos labelPos2;
        private global::ZalneVio.Controls.PanelPos panelPos5;
        private global::ZalneVio.Controls.TextBoxPos TxtWaitPayBox;
        private global::ZalneVio.Controls.LabelPos labelPos1;
        private global::ZalneVio.Controls.LabelPos LabelState;
        private global::ZalneVio.Controls.LabelPos LabelStateTip;
        private Button btnCancelPay;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Set to 1 after a confirmed success and back to 0 on validation errors and failures.
        /// </summary>
        private int flag = 0;

        /// <summary>
        /// The three trade identifiers come from PayBalanceHelper.AllInPay's out parameters. They
        /// are empty until Confirm reaches that call, and every later query or cancel passes them
        /// back unchanged.
        /// </summary>
        private string _out_trade_reqsn = string.Empty;
        private string _out_trade_trxid = string.Empty;
        private string _out_trade_trxamt = string.Empty;//交易金额（小数）
        private string paynm = string.Empty;

        /// <summary>
        /// 查询次数
        /// </summary>
        private int queryTimes = 6;
        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="waitMoney">待支付款</param>
        /// <param name="payMoney">待付款</param>
        public AllInPayForm(decimal waitMoney, decimal payMoney)
        {
            InitializeComponent();

            // Escape and Enter call the click handlers directly with null arguments, so neither
            // handler may depend on sender or e.
            HotKeyRegister.RegisterHotKey(Keys.Escape, new HotKeyMethod(() => BtnCancel_LinkClicked(null, null)));
            HotKeyRegister.RegisterHotKey(Keys.Enter, new HotKeyMethod(() => BtnConfirm_LinkClicked(null, null)));
            // Turns off WinForms' cross-thread control access checks for this form.
            CheckForIllegalCrossThreadCalls = false;
            this.TxtWaitPayBox.Text = waitMoney.ToTotalText();
            this.TxtPayMoneyBox.Text = payMoney.ToTotalText();
            TxtPayMoneyBox.TextChanged += new EventHandler(OnPayMoney_TextChanged);
            this.OldPayMoneyText = payMoney.ToTotalText();
            //注册监听事件，当键盘弹出时焦点位TxtPayMoneyBox或TxtPayCode时显示键盘
            VkManager.Bind(this, new List<Control>() { this.TxtPayMoneyBox, this.TxtPayCode }, this.TxtPayCode);
            // flag starts at 0 (not paid).
            flag = 0;
        }

        /// <summary>
        /// Validates input, builds Result, then calls the gateway once. A pending answer (2) hands
        /// over to timer1; any other answer goes straight to ReturnPayResult, where 1 means
        /// success.
        /// </summary>
        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.TxtPayCode.Text))
            {
                return;
            }
            // A disabled code box means a payment is already in progress, so a repeated Enter or
            // click is ignored here.
            if (!this.TxtPayCode.Enabled)
            {
                return;
            }
            // The box is re-enabled only on the two validation failures below. On the paths that
            // reach the gateway call it stays disabled.
            this.TxtPayCode.Enabled = false;
            decimal payMoney;//水单中需收金额
            // A failed parse leaves the value at 0, so text that is not a number falls into the
            // "enter an amount" branch.
            decimal.TryParse(this.TxtPayMoneyBox.Text, out payMoney);
            decimal waitMoney;//待支付金额
            decimal.TryParse(this.TxtWaitPayBox.Text, out waitMoney);
            if (payMoney == 0)
            {
                ShowErrorMessage("请输入收款金额！");
                this.flag = 0;
                this.TxtPayCode.Enabled = true;
                return;
            }
            // Example: with 50.00 waiting, entering 60.00 is rejected, while 50.00 or less goes
            // on.
            if (payMoney > waitMoney)
            {
                ShowErrorMessage("收款金额不能超过待收金额！");
                this.flag = 0;
                this.TxtPayCode.Enabled = true;
                return;
            }
            // Result is created before the gateway call because ReturnPayResult only edits ReMark
            // on success and assumes Result already exists.
            this.Result = new BalanceResult()
            {
                ATypeID = PosConfigInfo.AllInPayID,
                Money = payMoney,
                Style = PayStyle.AllInPay,
                STyleName = PayStyle.AllInPay.GetFieldText(),
                ReMark = "刷卡/扫码",
                CanReplace = false,
                VipCardId = -1
            };
            // Keeps the scanned code for later loop queries and for the first three characters
            // used in ReMark.
            paynm = TxtPayCode.Text;
            int parm = PayBalanceHelper.AllInPay(TxtPayMoneyBox.Text, TxtPayCode.Text, out _out_trade_reqsn, out _out_trade_trxid, out _out_trade_trxamt);
            // A return of 2 means the gateway has not settled yet. Polling starts with a 5-second
            // interval.
            if (parm == 2)
            {
                this.LabelState.Text = "支付中...";
                timer1.Enabled = true;
                timer1.Interval = 5000;
                timer1.Start();
                return;
            }
            //支付成功或失败直接返回
            ReturnPayResult(parm == 1 ? true : false, PayBalanceHelper.out_trade_no);
        }

        /// <summary>
        /// While the state text shows a payment in progress, closing needs confirmation. On OK the
        /// gateway order is cancelled, Result is cleared and polling stops. If the user declines,
        /// the form stays open and the timer keeps polling. In any other state the form closes and
        /// keeps whatever Result it has.
        /// </summary>
        private void BtnCancel_LinkClicked(object sender, EventArgs e)
        {
            //取消支付将导致当前系统中付款记录无效
            if (this.LabelState.Text == "支付中..." || this.LabelState.Text == "取消中...")
            {
                //提示用户是否取消
                DialogResult dr = ExtMessageBox.Show("取消支付将导致当前系统中付款记录无效！请确认用户已取消该订单?", "错误提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (dr == DialogResult.OK)
                {
                    // The operator and all three trade identifiers are logged before the cancel
                    // call.
                    Log.InfoFormat("操作员[{0}]强制取消易支付交易订单trade_trxid({1}),trade_reqsn({2}),trade_trxamt({3})", UserInfo.FullName, _out_trade_trxid, _out_trade_reqsn, _out_trade_trxamt);
                    PayBalanceHelper.AllInPayCancel(_out_trade_reqsn, _out_trade_trxid, _out_trade_trxamt);
                    this.Result = null;
                    this.timer1.Stop();
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Button clicks and the Enter hotkey share the same confirm logic.
        /// </summary>
        private void BtnConfirm_Click(object sender, EventArgs e)
        {
            BtnConfirm_LinkClicked(null, null);
        }

        private void BtnCancel_MouseDown(object sender, MouseEventArgs e)
        {
            BtnCancel.BackgroundImage = Resources.button_9d9d9d;
        }

        private void BtnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            BtnCancel.BackgroundImage = Resources.button_b3b3b3;
        }

        private void BtnConfirm_MouseDown(object sender, MouseEventArgs e)
        {
            BtnConfirm.BackgroundImage = Resources.button_1a8240;
        }

        private void BtnConfirm_MouseUp(object sender, MouseEventArgs e)
        {
            BtnConfirm.BackgroundImage = Resources.button_23b659;
        }

        /// <summary>
        /// 重查交易状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReCha_Click(object sender, EventArgs e)
        {
            // Any exception in this block lands in the catch below. That includes Substring when
            // paynm has fewer than three characters.
            try
            {
                //查询一次
                if (this.btnCancelPay.Text == "重查交易状态")
                {
                    // Runs one query. Only 1 counts as success here, so a still-pending answer is
                    // reported as a failure.
                    int parm = PayBalanceHelper.AllInPayLoopQuery(_out_trade_reqsn, _out_trade_trxid, paynm);
                    if (parm == 1)
                    {
                        DialogResult dr = ExtMessageBox.Show("支付成功");
                        if (dr == DialogResult.OK)
                        {

                            //成功
                            decimal payMoney;//水单中需收金额
                            decimal.TryParse(this.TxtPayMoneyBox.Text, out payMoney);
                            decimal waitMoney;//待支付金额
                            decimal.TryParse(this.TxtWaitPayBox.Text, out waitMoney);
                            // Result is built again because the failed ReturnPayResult call set it
                            // to null.
                            this.Result = new BalanceResult()
                            {
                                ATypeID = PosConfigInfo.AllInPayID,
                                Money = payMoney,
                                Style = PayStyle.AllInPay,
                                STyleName = PayStyle.AllInPay.GetFieldText(),
                                ReMark = AllInPayConfig.DJTD == "1" ? (_out_trade_reqsn + "," + paynm.Substring(0, 3).ToString().ToString()) : "刷卡/扫码",
                                CanReplace = false
                            };
                            flag = 1;
                            this.LabelState.Text = "支付成功！";
                            this.LabelState.ForeColor = Color.LightGreen;
                            this.btnCancelPay.Visible = false;
                            // DelayClose comes from the base PayForm and is called only after the
                            // success dialog returns OK.
                            DelayClose();
                        }

                    }
                    else
                    {
                        // The recheck button stays visible, so the operator can query again.
                        ExtMessageBox.Show("支付失败，请稍后再试！");
                        flag = 0;
                        this.Result = null;
                        this.LabelState.Text = "支付失败！";
                        this.LabelState.ForeColor = Color.Red;
                    }
                    return;
                }
            }
            catch (Exception)
            {
                // The same network/configuration message is shown for every exception type.
                ExtMessageBox.Show("支付失败!请检查:\n 1.网络是否通畅 \n 2.ERP中易支付是否配置正确 \n 3.易支付Pos端密钥是否配置正确");
            }
        }

        /// <summary>
        /// 开始Pos轮询
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {

            // Each pass returns, so every tick makes exactly one query. queryTimes starts at 6,
            // giving six queries. On the seventh tick the test sees 0, and control falls through
            // to cancel and fail.
            while (queryTimes-- > 0)
            {
                int parm = PayBalanceHelper.AllInPayLoopQuery(_out_trade_reqsn, _out_trade_trxid, paynm);
                if (parm == 2)
                {
                    // The interval grows only from the third query on. The gaps between queries
                    // are 5, 5, 5, 10, 15, 20 and then 25 seconds before the final cancel.
                    if (queryTimes < 4)
                    {
                        timer1.Interval += 5000;
                    }
                    //重试
                    return;
                }
                if (parm == 1)
                {
                    //支付成功
                    ReturnPayResult(true, PayBalanceHelper.out_trade_no);
                    return;
                }
                //撤销
                PayBalanceHelper.AllInPayCancel(_out_trade_reqsn, _out_trade_trxid, _out_trade_trxamt);
                // Any answer other than 1 or 2 cancels the gateway order and reports failure.
                ReturnPayResult(false, PayBalanceHelper.out_trade_no);
                return;
            }
            //撤销
            PayBalanceHelper.AllInPayCancel(_out_trade_reqsn, _out_trade_trxid, _out_trade_trxamt);
            // Reached only after the query budget is used up with the payment still pending.
            ReturnPayResult(false, PayBalanceHelper.out_trade_no);

        }

        /// <summary>
        /// The trade number is passed in by the caller, and every caller shown reads
        /// PayBalanceHelper.out_trade_no.
        /// </summary>
        public void ReturnPayResult(bool result, string _out_trade_no)
        {
            // The timer is stopped first so that no later tick can query again or cancel a payment
            // that has already settled.
            timer1.Stop();
            if (result)
            {
                flag = 1;
                this.LabelState.Text = "支付成功！";
                this.LabelState.ForeColor = Color.LightGreen;
                btnCancelPay.Visible = false;
                BtnCancel.Enabled = true;
                if (AllInPayConfig.DJTD == "1")
                {
                    // When DJTD is "1", ReMark holds the request serial plus the first three
                    // characters of the pay code. Otherwise it holds the gateway trade number.
                    this.Result.ReMark = _out_trade_reqsn + "," + paynm.Substring(0, 3).ToString();
                }
                else
                {
                    this.Result.ReMark = _out_trade_no;
                }
                DelayClose();
                Calmebex.AppUtils.Logging.Log.Info("Pos机【" + Calmebex.PosBLL.PosConfigInfo.FullName + "】 操作【易支付】支付成功，商户号：【" + _out_trade_no + "】");
            }
            else
            {
                flag = 0;
                this.LabelState.Text = "支付失败！";
                this.LabelState.ForeColor = Color.Red;
                btnCancelPay.Visible = false;
                BtnCancel.Enabled = true;
                this.Result = null;
                // After a failure the hidden button becomes the manual recheck. btnReCha_Click
                // acts only when it shows this exact text.
                btnCancelPay.Text = "重查交易状态";
                btnCancelPay.Visible = true;
            }
        }
        #region windows生成代码

        /// <summary>
        /// Owns timer1, so disposing the form also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LabelTitle = new ZalneVio.Controls.LabelPos();
            this.BtnConfirm = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.panelPos2 = new ZalneVio.Controls.PanelPos();
            this.btnCancelPay = new System.Windows.Forms.Button();
            this.panelPos4 = new ZalneVio.Controls.PanelPos();
            this.TxtPayCode = new ZalneVio.Controls.TextBoxPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.panelPos3 = new ZalneVio.Controls.PanelPos();
            this.TxtPayMoneyBox = new ZalneVio.Controls.TextBoxPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.panelPos5 = new ZalneVio.Controls.PanelPos();
            this.TxtWaitPayBox = new ZalneVio.Controls.TextBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.LabelState = new ZalneVio.Controls.LabelPos();
            this.LabelStateTip = new ZalneVio.Controls.LabelPos();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelPos2.SuspendLayout();
            this.panelPos4.SuspendLayout();
            this.panelPos3.SuspendLayout();
            this.panelPos5.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelTitle
            // 
            this.LabelTitle.AutoSize = true;
            this.LabelTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabelTitle.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelTitle.ForeColor = System.Drawing.Color.DimGray;
            this.LabelTitle.Location = new System.Drawing.Point(211, 22);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(147, 27);
            this.LabelTitle.TabIndex = 23;
            this.LabelTitle.Text = "易支付结算";
            // 
            // BtnConfirm
            // 
            this.BtnConfirm.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.BtnConfirm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnConfirm.FlatAppearance.BorderSize = 0;
            this.BtnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnConfirm.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnConfirm.ForeColor = System.Drawing.Color.White;
            this.BtnConfirm.Location = new System.Drawing.Point(284, 359);
            this.BtnConfirm.Name = "BtnConfirm";
            this.BtnConfirm.Size = new System.Drawing.Size(200, 60);
            this.BtnConfirm.TabIndex = 22;
            this.BtnConfirm.Text = "确  定";
            this.BtnConfirm.UseVisualStyleBackColor = true;
            this.BtnConfirm.Click += new System.EventHandler(this.BtnConfirm_Click);
            this.BtnConfirm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnConfirm_MouseDown);
            this.BtnConfirm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnConfirm_MouseUp);
            // 
            // BtnCancel
            // 
            this.BtnCancel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.BtnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnCancel.FlatAppearance.BorderSize = 0;
            this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnCancel.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnCancel.ForeColor = System.Drawing.Color.White;
            this.BtnCancel.Location = new System.Drawing.Point(56, 359);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(200, 60);
            this.BtnCancel.TabIndex = 21;
            this.BtnCancel.Text = "取  消";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_LinkClicked);
            this.BtnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnCancel_MouseDown);
            this.BtnCancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnCancel_MouseUp);
            // 
            // panelPos2
            // 
            this.panelPos2.BackColor = System.Drawing.Color.Gainsboro;
            this.panelPos2.BorderColor = System.Drawing.Color.Silver;
            this.panelPos2.BorderVisible = true;
            this.panelPos2.Controls.Add(this.btnCancelPay);
            this.panelPos2.Controls.Add(this.panelPos4);
            this.panelPos2.Controls.Add(this.panelPos3);
            this.panelPos2.Controls.Add(this.panelPos5);
            this.panelPos2.Controls.Add(this.LabelState);
            this.panelPos2.Controls.Add(this.LabelStateTip);
            this.panelPos2.Location = new System.Drawing.Point(23, 61);
            this.panelPos2.Name = "panelPos2";
            this.panelPos2.Size = new System.Drawing.Size(505, 271);
            this.panelPos2.TabIndex = 20;
            // 
            // btnCancelPay
            // 
            this.btnCancelPay.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.btnCancelPay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancelPay.FlatAppearance.BorderSize = 0;
            this.btnCancelPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelPay.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancelPay.ForeColor = System.Drawing.Color.White;
            this.btnCancelPay.Location = new System.Drawing.Point(313, 222);
            this.btnCancelPay.Name = "btnCancelPay";
            this.btnCancelPay.Size = new System.Drawing.Size(155, 35);
            this.btnCancelPay.TabIndex = 22;
            this.btnCancelPay.Text = "重查交易状态";
            this.btnCancelPay.UseVisualStyleBackColor = true;
            this.btnCancelPay.Visible = false;
            this.btnCancelPay.Click += new System.EventHandler(this.btnReCha_Click);
            // 
            // panelPos4
            // 
            this.panelPos4.BorderColor = System.Drawing.Color.Silver;
            this.panelPos4.BorderVisible = true;
            this.panelPos4.Controls.Add(this.TxtPayCode);
            this.panelPos4.Controls.Add(this.labelPos3);
            this.panelPos4.Location = new System.Drawing.Point(30, 151);
            this.panelPos4.Name = "panelPos4";
            this.panelPos4.Size = new System.Drawing.Size(446, 46);
            this.panelPos4.TabIndex = 15;
            // 
            // TxtPayCode
            // 
            this.TxtPayCode.BorderColor = System.Drawing.Color.LightGray;
            this.TxtPayCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtPayCode.Font = new System.Drawing.Font("宋体", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtPayCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(126)))), ((int)(((byte)(1)))));
            this.TxtPayCode.Location = new System.Drawing.Point(126, 0);
            this.TxtPayCode.Name = "TxtPayCode";
            this.TxtPayCode.Size = new System.Drawing.Size(321, 46);
            this.TxtPayCode.TabIndex = 12;
            this.TxtPayCode.WaterMarkText = null;
            this.TxtPayCode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos3
            // 
            this.labelPos3.BackColor = System.Drawing.Color.Silver;
            this.labelPos3.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos3.ForeColor = System.Drawing.Color.White;
            this.labelPos3.Location = new System.Drawing.Point(0, 0);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(125, 46);
            this.labelPos3.TabIndex = 11;
            this.labelPos3.Text = "支付条码：";
            this.labelPos3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelPos3
            // 
            this.panelPos3.BorderColor = System.Drawing.Color.Silver;
            this.panelPos3.BorderVisible = true;
            this.panelPos3.Controls.Add(this.TxtPayMoneyBox);
            this.panelPos3.Controls.Add(this.labelPos2);
            this.panelPos3.Location = new System.Drawing.Point(30, 84);
            this.panelPos3.Name = "panelPos3";
            this.panelPos3.Size = new System.Drawing.Size(446, 46);
            this.panelPos3.TabIndex = 14;
            // 
            // TxtPayMoneyBox
            // 
            this.TxtPayMoneyBox.BorderColor = System.Drawing.Color.LightGray;
            this.TxtPayMoneyBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtPayMoneyBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtPayMoneyBox.Font = new System.Drawing.Font("宋体", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtPayMoneyBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(126)))), ((int)(((byte)(1)))));
            this.TxtPayMoneyBox.Location = new System.Drawing.Point(125, 0);
            this.TxtPayMoneyBox.Name = "TxtPayMoneyBox";
            this.TxtPayMoneyBox.Size = new System.Drawing.Size(321, 46);
            this.TxtPayMoneyBox.TabIndex = 8;
            this.TxtPayMoneyBox.WaterMarkText = null;
            this.TxtPayMoneyBox.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos2
            // 
            this.labelPos2.BackColor = System.Drawing.Color.Silver;
            this.labelPos2.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPos2.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos2.ForeColor = System.Drawing.Color.White;
            this.labelPos2.Location = new System.Drawing.Point(0, 0);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(125, 46);
            this.labelPos2.TabIndex = 7;
            this.labelPos2.Text = "收款金额：";
            this.labelPos2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelPos5
            // 
            this.panelPos5.BorderColor = System.Drawing.Color.Silver;
            this.panelPos5.BorderVisible = true;
            this.panelPos5.Controls.Add(this.TxtWaitPayBox);
            this.panelPos5.Controls.Add(this.labelPos1);
            this.panelPos5.Location = new System.Drawing.Point(30, 15);
            this.panelPos5.Name = "panelPos5";
            this.panelPos5.Size = new System.Drawing.Size(446, 46);
            this.panelPos5.TabIndex = 13;
            // 
            // TxtWaitPayBox
            // 
            this.TxtWaitPayBox.BorderColor = System.Drawing.Color.Transparent;
            this.TxtWaitPayBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtWaitPayBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtWaitPayBox.Font = new System.Drawing.Font("宋体", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtWaitPayBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(126)))), ((int)(((byte)(1)))));
            this.TxtWaitPayBox.Location = new System.Drawing.Point(125, 0);
            this.TxtWaitPayBox.Name = "TxtWaitPayBox";
            this.TxtWaitPayBox.ReadOnly = true;
            this.TxtWaitPayBox.Size = new System.Drawing.Size(321, 46);
            this.TxtWaitPayBox.TabIndex = 5;
            this.TxtWaitPayBox.WaterMarkText = null;
            this.TxtWaitPayBox.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos1
            // 
            this.labelPos1.BackColor = System.Drawing.Color.Silver;
            this.labelPos1.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.ForeColor = System.Drawing.Color.White;
            this.labelPos1.Location = new System.Drawing.Point(0, 0);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(125, 46);
            this.labelPos1.TabIndex = 4;
            this.labelPos1.Text = "待收金额：";
            this.labelPos1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelState
            // 
            this.LabelState.AutoSize = true;
            this.LabelState.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelState.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(158)))), ((int)(((byte)(103)))));
            this.LabelState.Location = new System.Drawing.Point(190, 227);
            this.LabelState.Name = "LabelState";
            this.LabelState.Size = new System.Drawing.Size(114, 23);
            this.LabelState.TabIndex = 8;
            this.LabelState.Text = "等待扫码!";
            // 
            // LabelStateTip
            // 
            this.LabelStateTip.AutoSize = true;
            this.LabelStateTip.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelStateTip.Location = new System.Drawing.Point(74, 227);
            this.LabelStateTip.Name = "LabelStateTip";
            this.LabelStateTip.Size = new System.Drawing.Size(125, 23);
            this.LabelStateTip.TabIndex = 7;
            this.LabelStateTip.Text = "支付状态：";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // AllInPayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(550, 455);
            this.Controls.Add(this.LabelTitle);
            this.Controls.Add(this.BtnConfirm);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.panelPos2);
            this.Name = "AllInPayForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AliPayForm";
            this.Shown += new System.EventHandler(this.AllInPayForm_Shown);
            this.panelPos2.ResumeLayout(false);
            this.panelPos2.PerformLayout();
            this.panelPos4.ResumeLayout(false);
            this.panelPos4.PerformLayout();
            this.panelPos3.ResumeLayout(false);
            this.panelPos3.PerformLayout();
            this.panelPos5.ResumeLayout(false);
            this.panelPos5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Focus goes to the pay-code box when the form appears, so scanned input lands there
        /// first.
        /// </summary>
        private void AllInPayForm_Shown(object sender, EventArgs e)
        {
            this.TxtPayCode.Focus();
        }
    }
}
