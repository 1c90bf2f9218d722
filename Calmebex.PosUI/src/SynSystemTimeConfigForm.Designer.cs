namespace Calmebex.PosUI
{
    partial class SynSystemTimeConfigForm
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SynSystemTimeConfigForm));
            this.gbSynTime = new ZalneVio.Controls.GroupBoxPos();
            this.lblMsg = new ZalneVio.Controls.LabelPos();
            this.BarSynTime = new System.Windows.Forms.ProgressBar();
            this.lblNextUpdateTime = new ZalneVio.Controls.LabelPos();
            this.lblTip = new ZalneVio.Controls.LabelPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.btnUpdate = new ZalneVio.Controls.ButtonPos();
            this.txtServiceURL = new ZalneVio.Controls.TextBoxPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.txtMinute = new ZalneVio.Controls.TextBoxPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.txtHour = new ZalneVio.Controls.TextBoxPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.cbbDay = new ZalneVio.Controls.ComboBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.cbIsUse = new ZalneVio.Controls.CheckBoxPos();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.gbSynTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSynTime
            // 
            this.gbSynTime.Controls.Add(this.lblMsg);
            this.gbSynTime.Controls.Add(this.BarSynTime);
            this.gbSynTime.Controls.Add(this.lblNextUpdateTime);
            this.gbSynTime.Controls.Add(this.lblTip);
            this.gbSynTime.Controls.Add(this.labelPos7);
            this.gbSynTime.Controls.Add(this.btnUpdate);
            this.gbSynTime.Controls.Add(this.txtServiceURL);
            this.gbSynTime.Controls.Add(this.labelPos6);
            this.gbSynTime.Controls.Add(this.labelPos5);
            this.gbSynTime.Controls.Add(this.labelPos4);
            this.gbSynTime.Controls.Add(this.txtMinute);
            this.gbSynTime.Controls.Add(this.labelPos3);
            this.gbSynTime.Controls.Add(this.txtHour);
            this.gbSynTime.Controls.Add(this.labelPos2);
            this.gbSynTime.Controls.Add(this.cbbDay);
            this.gbSynTime.Controls.Add(this.labelPos1);
            this.gbSynTime.Controls.Add(this.cbIsUse);
            this.gbSynTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbSynTime.Location = new System.Drawing.Point(2, 4);
            this.gbSynTime.Name = "gbSynTime";
            this.gbSynTime.Size = new System.Drawing.Size(576, 350);
            this.gbSynTime.TabIndex = 3;
            this.gbSynTime.TabStop = false;
            this.gbSynTime.Text = "服务器时间同步";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(11, 208);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(0, 12);
            this.lblMsg.TabIndex = 16;
            // 
            // BarSynTime
            // 
            this.BarSynTime.Location = new System.Drawing.Point(11, 166);
            this.BarSynTime.Name = "BarSynTime";
            this.BarSynTime.Size = new System.Drawing.Size(489, 23);
            this.BarSynTime.TabIndex = 15;
            // 
            // lblNextUpdateTime
            // 
            this.lblNextUpdateTime.AutoSize = true;
            this.lblNextUpdateTime.Location = new System.Drawing.Point(100, 107);
            this.lblNextUpdateTime.Name = "lblNextUpdateTime";
            this.lblNextUpdateTime.Size = new System.Drawing.Size(149, 12);
            this.lblNextUpdateTime.TabIndex = 14;
            this.lblNextUpdateTime.Text = "1900年01月01日  00时00分";
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new System.Drawing.Point(11, 107);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(89, 12);
            this.lblTip.TabIndex = 13;
            this.lblTip.Text = "下次同步时间：";
            // 
            // labelPos7
            // 
            this.labelPos7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPos7.Location = new System.Drawing.Point(11, 95);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(520, 1);
            this.labelPos7.TabIndex = 12;
            // 
            // btnUpdate
            // 
            this.btnUpdate.AutoBackGroungIamge = true;
            this.btnUpdate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUpdate.BackgroundImage")));
            this.btnUpdate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUpdate.FlatAppearance.BorderSize = 0;
            this.btnUpdate.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnUpdate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnUpdate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnUpdate.Location = new System.Drawing.Point(296, 62);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(90, 23);
            this.btnUpdate.TabIndex = 11;
            this.btnUpdate.TabStop = false;
            this.btnUpdate.Text = "立即更新<F3>";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // txtServiceURL
            // 
            this.txtServiceURL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtServiceURL.Location = new System.Drawing.Point(67, 63);
            this.txtServiceURL.Multiline = true;
            this.txtServiceURL.Name = "txtServiceURL";
            this.txtServiceURL.ReadOnly = true;
            this.txtServiceURL.Size = new System.Drawing.Size(208, 20);
            this.txtServiceURL.TabIndex = 10;
            this.txtServiceURL.TabStop = false;
            this.txtServiceURL.WaterMarkText = null;
            this.txtServiceURL.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.Location = new System.Drawing.Point(11, 65);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(53, 12);
            this.labelPos6.TabIndex = 9;
            this.labelPos6.Text = "服务器：";
            // 
            // labelPos5
            // 
            this.labelPos5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPos5.Location = new System.Drawing.Point(11, 50);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(520, 1);
            this.labelPos5.TabIndex = 8;
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.Location = new System.Drawing.Point(346, 22);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(65, 12);
            this.labelPos4.TabIndex = 7;
            this.labelPos4.Text = "分进行同步";
            // 
            // txtMinute
            // 
            this.txtMinute.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMinute.Location = new System.Drawing.Point(317, 17);
            this.txtMinute.MaxLength = 2;
            this.txtMinute.Multiline = true;
            this.txtMinute.Name = "txtMinute";
            this.txtMinute.Size = new System.Drawing.Size(23, 20);
            this.txtMinute.TabIndex = 6;
            this.txtMinute.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMinute.WaterMarkText = null;
            this.txtMinute.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtMinute.TextChanged += new System.EventHandler(this.txtMinute_TextChanged);
            this.txtMinute.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMinute_KeyPress);
            this.txtMinute.Leave += new System.EventHandler(this.txtMinute_Leave);
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Location = new System.Drawing.Point(294, 22);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(17, 12);
            this.labelPos3.TabIndex = 5;
            this.labelPos3.Text = "时";
            // 
            // txtHour
            // 
            this.txtHour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHour.Location = new System.Drawing.Point(265, 17);
            this.txtHour.MaxLength = 2;
            this.txtHour.Multiline = true;
            this.txtHour.Name = "txtHour";
            this.txtHour.Size = new System.Drawing.Size(23, 20);
            this.txtHour.TabIndex = 4;
            this.txtHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtHour.WaterMarkText = null;
            this.txtHour.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtHour.TextChanged += new System.EventHandler(this.txtHour_TextChanged);
            this.txtHour.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHour_KeyPress);
            this.txtHour.Leave += new System.EventHandler(this.txtHour_Leave);
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Location = new System.Drawing.Point(242, 22);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(17, 12);
            this.labelPos2.TabIndex = 3;
            this.labelPos2.Text = "天";
            // 
            // cbbDay
            // 
            this.cbbDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbDay.FormattingEnabled = true;
            this.cbbDay.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.cbbDay.Location = new System.Drawing.Point(112, 17);
            this.cbbDay.Name = "cbbDay";
            this.cbbDay.Size = new System.Drawing.Size(121, 20);
            this.cbbDay.TabIndex = 2;
            this.cbbDay.SelectedIndexChanged += new System.EventHandler(this.cbbDay_SelectedIndexChanged);
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new System.Drawing.Point(89, 22);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(17, 12);
            this.labelPos1.TabIndex = 1;
            this.labelPos1.Text = "隔";
            // 
            // cbIsUse
            // 
            this.cbIsUse.AutoSize = true;
            this.cbIsUse.Location = new System.Drawing.Point(11, 21);
            this.cbIsUse.Name = "cbIsUse";
            this.cbIsUse.Size = new System.Drawing.Size(72, 16);
            this.cbIsUse.TabIndex = 0;
            this.cbIsUse.Text = "是否启用";
            this.cbIsUse.UseVisualStyleBackColor = true;
            this.cbIsUse.CheckedChanged += new System.EventHandler(this.cbIsUse_CheckedChanged);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // SynSystemTimeConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 360);
            this.ControlBox = false;
            this.Controls.Add(this.gbSynTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SynSystemTimeConfigForm";
            this.ShowInTaskbar = false;
            this.Text = "SynSystemTimeConfigForm";
            this.Load += new System.EventHandler(this.SynSystemTimeConfigForm_Load);
            this.gbSynTime.ResumeLayout(false);
            this.gbSynTime.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ZalneVio.Controls.GroupBoxPos gbSynTime;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.TextBoxPos txtMinute;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.TextBoxPos txtHour;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.ComboBoxPos cbbDay;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.CheckBoxPos cbIsUse;
        private ZalneVio.Controls.LabelPos labelPos5;
        private ZalneVio.Controls.LabelPos labelPos6;
        private ZalneVio.Controls.ButtonPos btnUpdate;
        private ZalneVio.Controls.TextBoxPos txtServiceURL;
        private ZalneVio.Controls.LabelPos labelPos7;
        private ZalneVio.Controls.LabelPos lblNextUpdateTime;
        private ZalneVio.Controls.LabelPos lblTip;
        private System.Windows.Forms.ProgressBar BarSynTime;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private ZalneVio.Controls.LabelPos lblMsg;
    }
}
