namespace Calmebex.PosUI
{
    partial class NormalConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbNormal = new ZalneVio.Controls.GroupBoxPos();
            this.ckClearPosReport = new ZalneVio.Controls.CheckBoxPos();
            this.ckHideDayBalanceTotal = new ZalneVio.Controls.CheckBoxPos();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ckInputCardPassword = new ZalneVio.Controls.CheckBoxPos();
            this.ckUseScoreNotScore = new ZalneVio.Controls.CheckBoxPos();
            this.cbForceScanCode = new ZalneVio.Controls.CheckBoxPos();
            this.cbAutoClear = new ZalneVio.Controls.CheckBoxPos();
            this.checkBoxPos2 = new ZalneVio.Controls.CheckBoxPos();
            this.checkBoxPos1 = new ZalneVio.Controls.CheckBoxPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.txtPtypeCount = new ZalneVio.Controls.TextBoxPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.cbTransferGoods = new ZalneVio.Controls.CheckBoxPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.txtDelayDay = new ZalneVio.Controls.TextBoxPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.cbLogCash = new ZalneVio.Controls.CheckBoxPos();
            this.cbLogBill = new ZalneVio.Controls.CheckBoxPos();
            this.cbForceInOutMoney = new ZalneVio.Controls.CheckBoxPos();
            this.txtHandBill = new ZalneVio.Controls.TextBoxPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.txtPromptMoney = new ZalneVio.Controls.TextBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.DefaultPrint = new ZalneVio.Controls.CheckBoxPos();
            this.gbNormal.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbNormal
            // 
            this.gbNormal.Controls.Add(this.DefaultPrint);
            this.gbNormal.Controls.Add(this.ckClearPosReport);
            this.gbNormal.Controls.Add(this.ckHideDayBalanceTotal);
            this.gbNormal.Controls.Add(this.panel2);
            this.gbNormal.Controls.Add(this.panel1);
            this.gbNormal.Controls.Add(this.ckInputCardPassword);
            this.gbNormal.Controls.Add(this.ckUseScoreNotScore);
            this.gbNormal.Controls.Add(this.cbForceScanCode);
            this.gbNormal.Controls.Add(this.cbAutoClear);
            this.gbNormal.Controls.Add(this.checkBoxPos2);
            this.gbNormal.Controls.Add(this.checkBoxPos1);
            this.gbNormal.Controls.Add(this.labelPos6);
            this.gbNormal.Controls.Add(this.txtPtypeCount);
            this.gbNormal.Controls.Add(this.labelPos7);
            this.gbNormal.Controls.Add(this.cbTransferGoods);
            this.gbNormal.Controls.Add(this.labelPos5);
            this.gbNormal.Controls.Add(this.txtDelayDay);
            this.gbNormal.Controls.Add(this.labelPos4);
            this.gbNormal.Controls.Add(this.cbLogCash);
            this.gbNormal.Controls.Add(this.cbLogBill);
            this.gbNormal.Controls.Add(this.cbForceInOutMoney);
            this.gbNormal.Controls.Add(this.txtHandBill);
            this.gbNormal.Controls.Add(this.labelPos3);
            this.gbNormal.Controls.Add(this.labelPos2);
            this.gbNormal.Controls.Add(this.txtPromptMoney);
            this.gbNormal.Controls.Add(this.labelPos1);
            this.gbNormal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbNormal.Location = new System.Drawing.Point(2, 4);
            this.gbNormal.Name = "gbNormal";
            this.gbNormal.Size = new System.Drawing.Size(576, 390);
            this.gbNormal.TabIndex = 2;
            this.gbNormal.TabStop = false;
            this.gbNormal.Text = "常规";
            // 
            // ckClearPosReport
            // 
            this.ckClearPosReport.AutoSize = true;
            this.ckClearPosReport.Location = new System.Drawing.Point(297, 105);
            this.ckClearPosReport.Name = "ckClearPosReport";
            this.ckClearPosReport.Size = new System.Drawing.Size(144, 16);
            this.ckClearPosReport.TabIndex = 47;
            this.ckClearPosReport.Text = "交班单不显示交班金额";
            this.ckClearPosReport.UseVisualStyleBackColor = true;
            // 
            // ckHideDayBalanceTotal
            // 
            this.ckHideDayBalanceTotal.AutoSize = true;
            this.ckHideDayBalanceTotal.Location = new System.Drawing.Point(297, 132);
            this.ckHideDayBalanceTotal.Name = "ckHideDayBalanceTotal";
            this.ckHideDayBalanceTotal.Size = new System.Drawing.Size(108, 16);
            this.ckHideDayBalanceTotal.TabIndex = 46;
            this.ckHideDayBalanceTotal.Text = "日结不显示金额";
            this.ckHideDayBalanceTotal.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(274, 101);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 283);
            this.panel2.TabIndex = 45;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(13, 96);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(550, 1);
            this.panel1.TabIndex = 44;
            // 
            // ckInputCardPassword
            // 
            this.ckInputCardPassword.AutoSize = true;
            this.ckInputCardPassword.Location = new System.Drawing.Point(23, 344);
            this.ckInputCardPassword.Name = "ckInputCardPassword";
            this.ckInputCardPassword.Size = new System.Drawing.Size(216, 16);
            this.ckInputCardPassword.TabIndex = 20;
            this.ckInputCardPassword.Text = "在使用会员储值卡结算时才录入密码";
            this.ckInputCardPassword.UseVisualStyleBackColor = true;
            // 
            // ckUseScoreNotScore
            // 
            this.ckUseScoreNotScore.AutoSize = true;
            this.ckUseScoreNotScore.Location = new System.Drawing.Point(23, 319);
            this.ckUseScoreNotScore.Name = "ckUseScoreNotScore";
            this.ckUseScoreNotScore.Size = new System.Drawing.Size(240, 16);
            this.ckUseScoreNotScore.TabIndex = 19;
            this.ckUseScoreNotScore.Text = "使用了积分收款的小票不再进行会员积分";
            this.ckUseScoreNotScore.UseVisualStyleBackColor = true;
            // 
            // cbForceScanCode
            // 
            this.cbForceScanCode.AutoSize = true;
            this.cbForceScanCode.Location = new System.Drawing.Point(23, 294);
            this.cbForceScanCode.Name = "cbForceScanCode";
            this.cbForceScanCode.Size = new System.Drawing.Size(240, 16);
            this.cbForceScanCode.TabIndex = 18;
            this.cbForceScanCode.Text = "微信\\支付宝\\易支付结算时强制扫码结算";
            this.cbForceScanCode.UseVisualStyleBackColor = true;
            // 
            // cbAutoClear
            // 
            this.cbAutoClear.AutoSize = true;
            this.cbAutoClear.Location = new System.Drawing.Point(24, 267);
            this.cbAutoClear.Name = "cbAutoClear";
            this.cbAutoClear.Size = new System.Drawing.Size(168, 16);
            this.cbAutoClear.TabIndex = 17;
            this.cbAutoClear.Text = "结算完毕后客显屏金额清零";
            this.cbAutoClear.UseVisualStyleBackColor = true;
            // 
            // checkBoxPos2
            // 
            this.checkBoxPos2.AutoSize = true;
            this.checkBoxPos2.Location = new System.Drawing.Point(24, 240);
            this.checkBoxPos2.Name = "checkBoxPos2";
            this.checkBoxPos2.Size = new System.Drawing.Size(204, 16);
            this.checkBoxPos2.TabIndex = 16;
            this.checkBoxPos2.Text = "只在收银方式有现金时才弹出钱箱";
            this.checkBoxPos2.UseVisualStyleBackColor = true;
            // 
            // checkBoxPos1
            // 
            this.checkBoxPos1.AutoSize = true;
            this.checkBoxPos1.Location = new System.Drawing.Point(24, 213);
            this.checkBoxPos1.Name = "checkBoxPos1";
            this.checkBoxPos1.Size = new System.Drawing.Size(156, 16);
            this.checkBoxPos1.TabIndex = 15;
            this.checkBoxPos1.Text = "结算完毕后保留原单界面";
            this.checkBoxPos1.UseVisualStyleBackColor = true;
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.Location = new System.Drawing.Point(222, 73);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(17, 12);
            this.labelPos6.TabIndex = 14;
            this.labelPos6.Text = "个";
            // 
            // txtPtypeCount
            // 
            this.txtPtypeCount.BorderColor = System.Drawing.Color.Empty;
            this.txtPtypeCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPtypeCount.Location = new System.Drawing.Point(176, 69);
            this.txtPtypeCount.MaxLength = 2;
            this.txtPtypeCount.Name = "txtPtypeCount";
            this.txtPtypeCount.Size = new System.Drawing.Size(40, 21);
            this.txtPtypeCount.TabIndex = 13;
            this.txtPtypeCount.Text = "50";
            this.txtPtypeCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPtypeCount.WaterMarkText = null;
            this.txtPtypeCount.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtPtypeCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPtypeCount_KeyPress);
            this.txtPtypeCount.Leave += new System.EventHandler(this.txtPtypeCount_Leave);
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.Location = new System.Drawing.Point(21, 73);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(149, 12);
            this.labelPos7.TabIndex = 12;
            this.labelPos7.Text = "主界面商品展示最大数量：";
            // 
            // cbTransferGoods
            // 
            this.cbTransferGoods.AutoSize = true;
            this.cbTransferGoods.Enabled = false;
            this.cbTransferGoods.Location = new System.Drawing.Point(24, 186);
            this.cbTransferGoods.Name = "cbTransferGoods";
            this.cbTransferGoods.Size = new System.Drawing.Size(180, 16);
            this.cbTransferGoods.TabIndex = 11;
            this.cbTransferGoods.Text = "库存不足时提示发起调货申请";
            this.cbTransferGoods.UseVisualStyleBackColor = true;
            this.cbTransferGoods.CheckedChanged += new System.EventHandler(this.cbTransferGoods_CheckedChanged);
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.Location = new System.Drawing.Point(457, 45);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(113, 12);
            this.labelPos5.TabIndex = 10;
            this.labelPos5.Text = "天之后，登录时提示";
            this.labelPos5.Visible = false;
            // 
            // txtDelayDay
            // 
            this.txtDelayDay.BorderColor = System.Drawing.Color.Empty;
            this.txtDelayDay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDelayDay.Location = new System.Drawing.Point(411, 43);
            this.txtDelayDay.MaxLength = 2;
            this.txtDelayDay.Name = "txtDelayDay";
            this.txtDelayDay.Size = new System.Drawing.Size(40, 21);
            this.txtDelayDay.TabIndex = 9;
            this.txtDelayDay.Text = "15";
            this.txtDelayDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDelayDay.Visible = false;
            this.txtDelayDay.WaterMarkText = null;
            this.txtDelayDay.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtDelayDay.TextChanged += new System.EventHandler(this.txtDelayDay_TextChanged);
            this.txtDelayDay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDelayDay_KeyPress);
            this.txtDelayDay.Leave += new System.EventHandler(this.txtDelayDay_Leave);
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.Location = new System.Drawing.Point(286, 45);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(119, 12);
            this.labelPos4.TabIndex = 8;
            this.labelPos4.Text = "数据量超过3个月的第";
            this.labelPos4.Visible = false;
            // 
            // cbLogCash
            // 
            this.cbLogCash.AutoSize = true;
            this.cbLogCash.Location = new System.Drawing.Point(24, 159);
            this.cbLogCash.Name = "cbLogCash";
            this.cbLogCash.Size = new System.Drawing.Size(96, 16);
            this.cbLogCash.TabIndex = 7;
            this.cbLogCash.Text = "记录收银日志";
            this.cbLogCash.UseVisualStyleBackColor = true;
            this.cbLogCash.CheckedChanged += new System.EventHandler(this.cbLogCash_CheckedChanged);
            // 
            // cbLogBill
            // 
            this.cbLogBill.AutoSize = true;
            this.cbLogBill.Location = new System.Drawing.Point(24, 132);
            this.cbLogBill.Name = "cbLogBill";
            this.cbLogBill.Size = new System.Drawing.Size(120, 16);
            this.cbLogBill.TabIndex = 6;
            this.cbLogBill.Text = "记录小票流水日志";
            this.cbLogBill.UseVisualStyleBackColor = true;
            this.cbLogBill.CheckedChanged += new System.EventHandler(this.cbLogBill_CheckedChanged);
            // 
            // cbForceInOutMoney
            // 
            this.cbForceInOutMoney.AutoSize = true;
            this.cbForceInOutMoney.Location = new System.Drawing.Point(24, 105);
            this.cbForceInOutMoney.Name = "cbForceInOutMoney";
            this.cbForceInOutMoney.Size = new System.Drawing.Size(132, 16);
            this.cbForceInOutMoney.TabIndex = 5;
            this.cbForceInOutMoney.Text = "强制出入款操作流程";
            this.cbForceInOutMoney.UseVisualStyleBackColor = true;
            this.cbForceInOutMoney.CheckedChanged += new System.EventHandler(this.cbForceInOutMoney_CheckedChanged);
            // 
            // txtHandBill
            // 
            this.txtHandBill.BorderColor = System.Drawing.Color.Empty;
            this.txtHandBill.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHandBill.Location = new System.Drawing.Point(116, 43);
            this.txtHandBill.MaxLength = 2;
            this.txtHandBill.Name = "txtHandBill";
            this.txtHandBill.Size = new System.Drawing.Size(40, 21);
            this.txtHandBill.TabIndex = 4;
            this.txtHandBill.Text = "20";
            this.txtHandBill.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtHandBill.WaterMarkText = null;
            this.txtHandBill.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtHandBill.TextChanged += new System.EventHandler(this.txtHandBill_TextChanged);
            this.txtHandBill.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHandBill_KeyPress);
            this.txtHandBill.Leave += new System.EventHandler(this.txtHandBill_Leave);
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Location = new System.Drawing.Point(21, 47);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(89, 12);
            this.labelPos3.TabIndex = 3;
            this.labelPos3.Text = "最大允许挂单数";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Location = new System.Drawing.Point(136, 21);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(89, 12);
            this.labelPos2.TabIndex = 2;
            this.labelPos2.Text = "金额，进行提示";
            // 
            // txtPromptMoney
            // 
            this.txtPromptMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPromptMoney.Location = new System.Drawing.Point(77, 16);
            this.txtPromptMoney.MaxLength = 20;
            this.txtPromptMoney.Name = "txtPromptMoney";
            this.txtPromptMoney.Size = new System.Drawing.Size(53, 21);
            this.txtPromptMoney.TabIndex = 1;
            this.txtPromptMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPromptMoney.WaterMarkText = null;
            this.txtPromptMoney.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtPromptMoney.TextChanged += new System.EventHandler(this.txtPromptMoney_TextChanged);
            this.txtPromptMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPromptMoney_KeyPress);
            this.txtPromptMoney.Leave += new System.EventHandler(this.txtPromptMoney_Leave);
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new System.Drawing.Point(21, 21);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(53, 12);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "收银达到";
            // 
            // DefaultPrint
            // 
            this.DefaultPrint.AutoSize = true;
            this.DefaultPrint.Location = new System.Drawing.Point(297, 159);
            this.DefaultPrint.Name = "DefaultPrint";
            this.DefaultPrint.Size = new System.Drawing.Size(132, 16);
            this.DefaultPrint.TabIndex = 48;
            this.DefaultPrint.Text = "结算时自动打印小票";
            this.DefaultPrint.UseVisualStyleBackColor = true;
            // 
            // NormalConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 410);
            this.Controls.Add(this.gbNormal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "NormalConfigForm";
            this.ShowInTaskbar = false;
            this.Text = "NormalConfigForm";
            this.Load += new System.EventHandler(this.NormalConfigForm_Load);
            this.gbNormal.ResumeLayout(false);
            this.gbNormal.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ZalneVio.Controls.GroupBoxPos gbNormal;
        private ZalneVio.Controls.TextBoxPos txtPromptMoney;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.TextBoxPos txtHandBill;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.CheckBoxPos cbLogCash;
        private ZalneVio.Controls.CheckBoxPos cbLogBill;
        private ZalneVio.Controls.CheckBoxPos cbForceInOutMoney;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.TextBoxPos txtDelayDay;
        private ZalneVio.Controls.LabelPos labelPos5;
        private ZalneVio.Controls.CheckBoxPos cbTransferGoods;
        private ZalneVio.Controls.LabelPos labelPos6;
        private ZalneVio.Controls.TextBoxPos txtPtypeCount;
        private ZalneVio.Controls.LabelPos labelPos7;
        private ZalneVio.Controls.CheckBoxPos checkBoxPos2;
        private ZalneVio.Controls.CheckBoxPos checkBoxPos1;
        private ZalneVio.Controls.CheckBoxPos cbAutoClear;
        private ZalneVio.Controls.CheckBoxPos cbForceScanCode;
        private ZalneVio.Controls.CheckBoxPos ckInputCardPassword;
        private ZalneVio.Controls.CheckBoxPos ckUseScoreNotScore;
        private ZalneVio.Controls.CheckBoxPos ckHideDayBalanceTotal;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private ZalneVio.Controls.CheckBoxPos ckClearPosReport;
        private ZalneVio.Controls.CheckBoxPos DefaultPrint;
    }
}
