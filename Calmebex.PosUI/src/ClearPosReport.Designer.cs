namespace Calmebex.PosUI
{
    partial class ClearPosReport
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClearPosReport));
            this.dgvClearPos = new ZalneVio.Controls.DataGridViewPos();
            this.touchScreenButton1 = new ZalneVio.Controls.TouchScreenControl.TouchScreenButton();
            this.btnPrint = new ZalneVio.Controls.TouchScreenControl.TouchScreenButton();
            this.label1 = new System.Windows.Forms.Label();
            this.EID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Employee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PosNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PosFullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VipCardChargeMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PreferenceMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PreMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CouponOutMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalInMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BankMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VipCardMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WxPayMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JFPayMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CashMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlipayMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AllInPayMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saveinczmoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DealBTypeMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CouponPayMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CashInMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CashTotalMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChangeMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CashOutMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CashDiffMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsClear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustomPay1Money = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustomPay2Money = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClearPos)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvClearPos
            // 
            this.dgvClearPos.AllowUserToAddRows = false;
            this.dgvClearPos.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.dgvClearPos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvClearPos.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dgvClearPos.BackgroundColor = System.Drawing.Color.White;
            this.dgvClearPos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvClearPos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvClearPos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvClearPos.ColumnHeadersHeight = 32;
            this.dgvClearPos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EID,
            this.UserCode,
            this.Employee,
            this.StartTime,
            this.EndTime,
            this.PosNumber,
            this.PosFullName,
            this.TotalMoney,
            this.VipCardChargeMoney,
            this.PreferenceMoney,
            this.PreMoney,
            this.CouponOutMoney,
            this.TotalInMoney,
            this.BankMoney,
            this.VipCardMoney,
            this.WxPayMoney,
            this.JFPayMoney,
            this.CashMoney,
            this.AlipayMoney,
            this.AllInPayMoney,
            this.saveinczmoney,
            this.DealBTypeMoney,
            this.CouponPayMoney,
            this.CashInMoney,
            this.CashTotalMoney,
            this.ChangeMoney,
            this.CashOutMoney,
            this.CashDiffMoney,
            this.IsClear,
            this.CustomPay1Money,
            this.CustomPay2Money});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvClearPos.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvClearPos.EnableHeadersVisualStyles = false;
            this.dgvClearPos.IsSumColumns = true;
            this.dgvClearPos.Location = new System.Drawing.Point(11, 43);
            this.dgvClearPos.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvClearPos.Name = "dgvClearPos";
            this.dgvClearPos.ReadOnly = true;
            this.dgvClearPos.RowHeadersVisible = false;
            this.dgvClearPos.RowTemplate.Height = 23;
            this.dgvClearPos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvClearPos.Size = new System.Drawing.Size(680, 393);
            this.dgvClearPos.SumColumnName = null;
            this.dgvClearPos.SumControlName = null;
            this.dgvClearPos.SummaryColumnsList = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvClearPos.SummaryColumnsList")));
            this.dgvClearPos.TabIndex = 0;
            this.dgvClearPos.UseMouseOverStyle = true;
            // 
            // touchScreenButton1
            // 
            this.touchScreenButton1.BackColor = System.Drawing.Color.Transparent;
            this.touchScreenButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("touchScreenButton1.BackgroundImage")));
            this.touchScreenButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.touchScreenButton1.FlatAppearance.BorderSize = 0;
            this.touchScreenButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.touchScreenButton1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.touchScreenButton1.ForeColor = System.Drawing.Color.White;
            this.touchScreenButton1.Location = new System.Drawing.Point(136, 450);
            this.touchScreenButton1.MouseDownImg = ((System.Drawing.Image)(resources.GetObject("touchScreenButton1.MouseDownImg")));
            this.touchScreenButton1.MouseUpImg = ((System.Drawing.Image)(resources.GetObject("touchScreenButton1.MouseUpImg")));
            this.touchScreenButton1.Name = "touchScreenButton1";
            this.touchScreenButton1.Size = new System.Drawing.Size(153, 38);
            this.touchScreenButton1.TabIndex = 19;
            this.touchScreenButton1.Text = "取  消";
            this.touchScreenButton1.UseVisualStyleBackColor = false;
            this.touchScreenButton1.Click += new System.EventHandler(this.buttonPos1_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnPrint.ForeColor = System.Drawing.Color.White;
            this.btnPrint.Location = new System.Drawing.Point(408, 450);
            this.btnPrint.MouseDownImg = global::Calmebex.PosUI.Properties.Resources.button_1a8240;
            this.btnPrint.MouseUpImg = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(153, 38);
            this.btnPrint.TabIndex = 20;
            this.btnPrint.Text = "打印";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(304, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 27);
            this.label1.TabIndex = 21;
            this.label1.Text = "交班查询";
            // 
            // EID
            // 
            this.EID.HeaderText = "职员ID";
            this.EID.Name = "EID";
            this.EID.ReadOnly = true;
            this.EID.Visible = false;
            // 
            // UserCode
            // 
            this.UserCode.HeaderText = "职员编号";
            this.UserCode.Name = "UserCode";
            this.UserCode.ReadOnly = true;
            this.UserCode.Width = 80;
            // 
            // Employee
            // 
            this.Employee.HeaderText = "职员名称";
            this.Employee.Name = "Employee";
            this.Employee.ReadOnly = true;
            this.Employee.Width = 80;
            // 
            // StartTime
            // 
            this.StartTime.HeaderText = "起始时间";
            this.StartTime.Name = "StartTime";
            this.StartTime.ReadOnly = true;
            this.StartTime.Width = 80;
            // 
            // EndTime
            // 
            this.EndTime.HeaderText = "终止时间";
            this.EndTime.Name = "EndTime";
            this.EndTime.ReadOnly = true;
            this.EndTime.Width = 80;
            // 
            // PosNumber
            // 
            this.PosNumber.HeaderText = "POS机编号";
            this.PosNumber.Name = "PosNumber";
            this.PosNumber.ReadOnly = true;
            // 
            // PosFullName
            // 
            this.PosFullName.HeaderText = "POS机名称";
            this.PosFullName.Name = "PosFullName";
            this.PosFullName.ReadOnly = true;
            // 
            // TotalMoney
            // 
            this.TotalMoney.HeaderText = "销售总额";
            this.TotalMoney.Name = "TotalMoney";
            this.TotalMoney.ReadOnly = true;
            this.TotalMoney.Width = 80;
            // 
            // VipCardChargeMoney
            // 
            this.VipCardChargeMoney.HeaderText = "充值金额";
            this.VipCardChargeMoney.Name = "VipCardChargeMoney";
            this.VipCardChargeMoney.ReadOnly = true;
            // 
            // PreferenceMoney
            // 
            this.PreferenceMoney.HeaderText = "优惠金额";
            this.PreferenceMoney.Name = "PreferenceMoney";
            this.PreferenceMoney.ReadOnly = true;
            this.PreferenceMoney.Width = 80;
            // 
            // PreMoney
            // 
            this.PreMoney.HeaderText = "抹零金额";
            this.PreMoney.Name = "PreMoney";
            this.PreMoney.ReadOnly = true;
            this.PreMoney.Width = 80;
            // 
            // CouponOutMoney
            // 
            this.CouponOutMoney.HeaderText = "发券金额";
            this.CouponOutMoney.Name = "CouponOutMoney";
            this.CouponOutMoney.ReadOnly = true;
            // 
            // TotalInMoney
            // 
            this.TotalInMoney.HeaderText = "实收金额";
            this.TotalInMoney.Name = "TotalInMoney";
            this.TotalInMoney.ReadOnly = true;
            this.TotalInMoney.Width = 80;
            // 
            // BankMoney
            // 
            this.BankMoney.HeaderText = "银联金额";
            this.BankMoney.Name = "BankMoney";
            this.BankMoney.ReadOnly = true;
            this.BankMoney.Width = 80;
            // 
            // VipCardMoney
            // 
            this.VipCardMoney.HeaderText = "储值金额";
            this.VipCardMoney.Name = "VipCardMoney";
            this.VipCardMoney.ReadOnly = true;
            this.VipCardMoney.Width = 80;
            // 
            // WxPayMoney
            // 
            this.WxPayMoney.HeaderText = "微信金额";
            this.WxPayMoney.Name = "WxPayMoney";
            this.WxPayMoney.ReadOnly = true;
            this.WxPayMoney.Width = 80;
            // 
            // JFPayMoney
            // 
            this.JFPayMoney.HeaderText = "积分收款";
            this.JFPayMoney.Name = "JFPayMoney";
            this.JFPayMoney.ReadOnly = true;
            // 
            // CashMoney
            // 
            this.CashMoney.HeaderText = "现金金额";
            this.CashMoney.Name = "CashMoney";
            this.CashMoney.ReadOnly = true;
            // 
            // AlipayMoney
            // 
            this.AlipayMoney.HeaderText = "支付宝金额";
            this.AlipayMoney.Name = "AlipayMoney";
            this.AlipayMoney.ReadOnly = true;
            // 
            // AllInPayMoney
            // 
            this.AllInPayMoney.DataPropertyName = "AllInPayMoney";
            this.AllInPayMoney.HeaderText = "易支付金额";
            this.AllInPayMoney.Name = "AllInPayMoney";
            this.AllInPayMoney.ReadOnly = true;
            // 
            // saveinczmoney
            // 
            this.saveinczmoney.DataPropertyName = "saveinczmoney";
            this.saveinczmoney.HeaderText = "存入储值卡";
            this.saveinczmoney.Name = "saveinczmoney";
            this.saveinczmoney.ReadOnly = true;
            // 
            // DealBTypeMoney
            // 
            this.DealBTypeMoney.HeaderText = "挂往来金额";
            this.DealBTypeMoney.Name = "DealBTypeMoney";
            this.DealBTypeMoney.ReadOnly = true;
            // 
            // CouponPayMoney
            // 
            this.CouponPayMoney.HeaderText = "优惠券金额";
            this.CouponPayMoney.Name = "CouponPayMoney";
            this.CouponPayMoney.ReadOnly = true;
            // 
            // CashInMoney
            // 
            this.CashInMoney.HeaderText = "现金入款";
            this.CashInMoney.Name = "CashInMoney";
            this.CashInMoney.ReadOnly = true;
            this.CashInMoney.Width = 80;
            // 
            // CashTotalMoney
            // 
            this.CashTotalMoney.HeaderText = "现金收款";
            this.CashTotalMoney.Name = "CashTotalMoney";
            this.CashTotalMoney.ReadOnly = true;
            this.CashTotalMoney.Width = 80;
            // 
            // ChangeMoney
            // 
            this.ChangeMoney.HeaderText = "现金找零";
            this.ChangeMoney.Name = "ChangeMoney";
            this.ChangeMoney.ReadOnly = true;
            this.ChangeMoney.Width = 80;
            // 
            // CashOutMoney
            // 
            this.CashOutMoney.HeaderText = "现金出款";
            this.CashOutMoney.Name = "CashOutMoney";
            this.CashOutMoney.ReadOnly = true;
            this.CashOutMoney.Width = 80;
            // 
            // CashDiffMoney
            // 
            this.CashDiffMoney.HeaderText = "现金差异";
            this.CashDiffMoney.Name = "CashDiffMoney";
            this.CashDiffMoney.ReadOnly = true;
            this.CashDiffMoney.Width = 80;
            // 
            // IsClear
            // 
            this.IsClear.HeaderText = "交班状态";
            this.IsClear.Name = "IsClear";
            this.IsClear.ReadOnly = true;
            this.IsClear.Width = 80;
            // 
            // CustomPay1Money
            // 
            this.CustomPay1Money.DataPropertyName = "CustomPay1Money";
            this.CustomPay1Money.HeaderText = "一卡通金额";
            this.CustomPay1Money.Name = "CustomPay1Money";
            this.CustomPay1Money.ReadOnly = true;
            // 
            // CustomPay2Money
            // 
            this.CustomPay2Money.DataPropertyName = "CustomPay2Money";
            this.CustomPay2Money.HeaderText = "校园卡金额";
            this.CustomPay2Money.Name = "CustomPay2Money";
            this.CustomPay2Money.ReadOnly = true;
            // 
            // ClearPosReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 503);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.touchScreenButton1);
            this.Controls.Add(this.dgvClearPos);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClearPosReport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交班单统计";
            this.Load += new System.EventHandler(this.ClearPosReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvClearPos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.DataGridViewPos dgvClearPos;
        private ZalneVio.Controls.TouchScreenControl.TouchScreenButton touchScreenButton1;
        private ZalneVio.Controls.TouchScreenControl.TouchScreenButton btnPrint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn EID;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Employee;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn PosNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn PosFullName;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn VipCardChargeMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn PreferenceMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn PreMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn CouponOutMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalInMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn BankMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn VipCardMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn WxPayMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn JFPayMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn CashMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlipayMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn AllInPayMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn saveinczmoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn DealBTypeMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn CouponPayMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn CashInMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn CashTotalMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChangeMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn CashOutMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn CashDiffMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsClear;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomPay1Money;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustomPay2Money;
    }
}
