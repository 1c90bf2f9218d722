namespace Calmebex.PosUI
{
    partial class CouponReportQuery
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CouponReportQuery));
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.enddate = new System.Windows.Forms.DateTimePicker();
            this.startdate = new System.Windows.Forms.DateTimePicker();
            this.btnQuery = new System.Windows.Forms.Button();
            this.coupontype = new ZalneVio.Controls.ComboBoxPos();
            this.label3 = new ZalneVio.Controls.LabelPos();
            this.btnexport = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.txtCouponCode = new ZalneVio.Controls.TextBoxPos();
            this.CouponReport = new ZalneVio.Controls.DataGridViewPos();
            this.label4 = new ZalneVio.Controls.LabelPos();
            this.label2 = new ZalneVio.Controls.LabelPos();
            this.label1 = new ZalneVio.Controls.LabelPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.couponusercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BILLCODE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ncoupontype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CouponValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.couponstate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.expensedate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvalidDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelPos1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CouponReport)).BeginInit();
            this.SuspendLayout();
            // 
            // panelPos1
            // 
            this.panelPos1.BorderColor = System.Drawing.Color.Silver;
            this.panelPos1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPos1.BorderVisible = false;
            this.panelPos1.Controls.Add(this.enddate);
            this.panelPos1.Controls.Add(this.startdate);
            this.panelPos1.Controls.Add(this.btnQuery);
            this.panelPos1.Controls.Add(this.coupontype);
            this.panelPos1.Controls.Add(this.label3);
            this.panelPos1.Controls.Add(this.btnexport);
            this.panelPos1.Controls.Add(this.btncancel);
            this.panelPos1.Controls.Add(this.txtCouponCode);
            this.panelPos1.Controls.Add(this.CouponReport);
            this.panelPos1.Controls.Add(this.label4);
            this.panelPos1.Controls.Add(this.label2);
            this.panelPos1.Controls.Add(this.label1);
            this.panelPos1.Controls.Add(this.labelPos1);
            this.panelPos1.Location = new System.Drawing.Point(6, 29);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(738, 427);
            this.panelPos1.TabIndex = 0;
            // 
            // enddate
            // 
            this.enddate.CustomFormat = "";
            this.enddate.Font = new System.Drawing.Font("宋体", 12F);
            this.enddate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.enddate.Location = new System.Drawing.Point(218, 59);
            this.enddate.Name = "enddate";
            this.enddate.Size = new System.Drawing.Size(104, 26);
            this.enddate.TabIndex = 45;
            // 
            // startdate
            // 
            this.startdate.CustomFormat = "";
            this.startdate.Font = new System.Drawing.Font("宋体", 12F);
            this.startdate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.startdate.Location = new System.Drawing.Point(74, 59);
            this.startdate.Name = "startdate";
            this.startdate.Size = new System.Drawing.Size(104, 26);
            this.startdate.TabIndex = 44;
            // 
            // btnQuery
            // 
            this.btnQuery.BackColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.btnQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.White;
            this.btnQuery.Location = new System.Drawing.Point(644, 55);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(77, 29);
            this.btnQuery.TabIndex = 43;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = false;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // coupontype
            // 
            this.coupontype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coupontype.Font = new System.Drawing.Font("宋体", 12F);
            this.coupontype.FormattingEnabled = true;
            this.coupontype.Items.AddRange(new object[] {
            "全部",
            "代金券",
            "折扣券",
            "兑换券"});
            this.coupontype.Location = new System.Drawing.Point(390, 59);
            this.coupontype.Name = "coupontype";
            this.coupontype.Size = new System.Drawing.Size(97, 24);
            this.coupontype.TabIndex = 42;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(152, 152, 152);
            this.label3.Location = new System.Drawing.Point(343, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 41;
            this.label3.Text = "券类型";
            // 
            // btnexport
            // 
            this.btnexport.BackColor = System.Drawing.Color.FromArgb(36, 181, 90);
            this.btnexport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnexport.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnexport.ForeColor = System.Drawing.Color.White;
            this.btnexport.Location = new System.Drawing.Point(383, 369);
            this.btnexport.Name = "btnexport";
            this.btnexport.Size = new System.Drawing.Size(110, 40);
            this.btnexport.TabIndex = 33;
            this.btnexport.Text = "导出EXCEL";
            this.btnexport.UseVisualStyleBackColor = false;
            this.btnexport.Click += new System.EventHandler(this.btnexport_Click);
            // 
            // btncancel
            // 
            this.btncancel.BackColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btncancel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btncancel.ForeColor = System.Drawing.Color.White;
            this.btncancel.Location = new System.Drawing.Point(585, 369);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(110, 40);
            this.btncancel.TabIndex = 31;
            this.btncancel.Text = "取消";
            this.btncancel.UseVisualStyleBackColor = false;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click_1);
            // 
            // txtCouponCode
            // 
            this.txtCouponCode.BorderColor = System.Drawing.Color.FromArgb(152, 152, 152);
            this.txtCouponCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCouponCode.Font = new System.Drawing.Font("宋体", 12F);
            this.txtCouponCode.Location = new System.Drawing.Point(549, 56);
            this.txtCouponCode.Name = "txtCouponCode";
            this.txtCouponCode.Size = new System.Drawing.Size(85, 26);
            this.txtCouponCode.TabIndex = 24;
            this.txtCouponCode.WaterMarkText = null;
            this.txtCouponCode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // CouponReport
            // 
            this.CouponReport.AllowUserToAddRows = false;
            this.CouponReport.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(152, 152, 152);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.CouponReport.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.CouponReport.BackgroundColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.CouponReport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CouponReport.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.CouponReport.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.CouponReport.ColumnHeadersHeight = 27;
            this.CouponReport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.couponusercode,
            this.BILLCODE,
            this.ncoupontype,
            this.CouponValue,
            this.couponstate,
            this.expensedate,
            this.createdate,
            this.backdate,
            this.InvalidDate,
            this.remark});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.CouponReport.DefaultCellStyle = dataGridViewCellStyle3;
            this.CouponReport.EnableHeadersVisualStyles = false;
            this.CouponReport.GridColor = System.Drawing.Color.FromArgb(152, 152, 152);
            this.CouponReport.IsSumColumns = false;
            this.CouponReport.Location = new System.Drawing.Point(18, 107);
            this.CouponReport.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.CouponReport.Name = "CouponReport";
            this.CouponReport.ReadOnly = true;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(152, 152, 152);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            this.CouponReport.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.CouponReport.RowTemplate.Height = 23;
            this.CouponReport.Size = new System.Drawing.Size(703, 246);
            this.CouponReport.SumColumnName = null;
            this.CouponReport.SumControlName = null;
            this.CouponReport.SummaryColumnsList = ((System.Collections.Generic.List<string>)(resources.GetObject("CouponReport.SummaryColumnsList")));
            this.CouponReport.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(152, 152, 152);
            this.label4.Location = new System.Drawing.Point(502, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "券编码";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(152, 152, 152);
            this.label2.Location = new System.Drawing.Point(195, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "至";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(152, 152, 152);
            this.label1.Location = new System.Drawing.Point(16, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "查询日期";
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.Location = new System.Drawing.Point(309, 7);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(152, 27);
            this.labelPos1.TabIndex = 1;
            this.labelPos1.Text = "优惠券报表查询";
            // 
            // couponusercode
            // 
            this.couponusercode.DataPropertyName = "couponusercode";
            this.couponusercode.HeaderText = "券编码";
            this.couponusercode.Name = "couponusercode";
            this.couponusercode.ReadOnly = true;
            // 
            // BILLCODE
            // 
            this.BILLCODE.DataPropertyName = "BILLCODE";
            this.BILLCODE.HeaderText = "单据编号";
            this.BILLCODE.Name = "BILLCODE";
            this.BILLCODE.ReadOnly = true;
            // 
            // ncoupontype
            // 
            this.ncoupontype.DataPropertyName = "ncoupontype";
            this.ncoupontype.HeaderText = "券类型";
            this.ncoupontype.Name = "ncoupontype";
            this.ncoupontype.ReadOnly = true;
            // 
            // CouponValue
            // 
            this.CouponValue.DataPropertyName = "CouponValue";
            this.CouponValue.HeaderText = "券面值";
            this.CouponValue.Name = "CouponValue";
            this.CouponValue.ReadOnly = true;
            // 
            // couponstate
            // 
            this.couponstate.DataPropertyName = "couponstate";
            this.couponstate.HeaderText = "券状态";
            this.couponstate.Name = "couponstate";
            this.couponstate.ReadOnly = true;
            // 
            // expensedate
            // 
            this.expensedate.DataPropertyName = "expensedate";
            this.expensedate.HeaderText = "券消费日期";
            this.expensedate.Name = "expensedate";
            this.expensedate.ReadOnly = true;
            // 
            // createdate
            // 
            this.createdate.DataPropertyName = "createdate";
            this.createdate.HeaderText = "发券日期";
            this.createdate.Name = "createdate";
            this.createdate.ReadOnly = true;
            // 
            // backdate
            // 
            this.backdate.DataPropertyName = "backdate";
            this.backdate.HeaderText = "退券日期";
            this.backdate.Name = "backdate";
            this.backdate.ReadOnly = true;
            // 
            // InvalidDate
            // 
            this.InvalidDate.DataPropertyName = "InvalidDate";
            this.InvalidDate.HeaderText = "失效日期";
            this.InvalidDate.Name = "InvalidDate";
            this.InvalidDate.ReadOnly = true;
            // 
            // remark
            // 
            this.remark.DataPropertyName = "remark";
            this.remark.HeaderText = "券备注";
            this.remark.Name = "remark";
            this.remark.ReadOnly = true;
            // 
            // CouponReportQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(751, 462);
            this.ControlBox = false;
            this.Controls.Add(this.panelPos1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CouponReportQuery";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TransferGoodsApplication";
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CouponReport)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZalneVio.Controls.PanelPos panelPos1;
        private ZalneVio.Controls.LabelPos label4;
        private ZalneVio.Controls.LabelPos label2;
        private ZalneVio.Controls.LabelPos label1;
        private ZalneVio.Controls.DataGridViewPos CouponReport;
        private ZalneVio.Controls.TextBoxPos txtCouponCode;
        private System.Windows.Forms.Button btnexport;
        private System.Windows.Forms.Button btncancel;
        private ZalneVio.Controls.LabelPos label3;
        private System.Windows.Forms.Button btnQuery;
        private ZalneVio.Controls.ComboBoxPos coupontype;
        private ZalneVio.Controls.LabelPos labelPos1;
        private System.Windows.Forms.DateTimePicker startdate;
        private System.Windows.Forms.DateTimePicker enddate;
        private System.Windows.Forms.DataGridViewTextBoxColumn couponusercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn BILLCODE;
        private System.Windows.Forms.DataGridViewTextBoxColumn ncoupontype;
        private System.Windows.Forms.DataGridViewTextBoxColumn CouponValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn couponstate;
        private System.Windows.Forms.DataGridViewTextBoxColumn expensedate;
        private System.Windows.Forms.DataGridViewTextBoxColumn createdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn backdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvalidDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn remark;
    }
}
