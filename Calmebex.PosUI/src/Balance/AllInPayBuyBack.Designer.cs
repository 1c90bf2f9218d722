namespace Calmebex.PosUI.Balance
{
    partial class AllInPayBuyBack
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
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.LabelTitle = new ZalneVio.Controls.LabelPos();
            this.BtnConfirm = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.panelPos2 = new ZalneVio.Controls.PanelPos();
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.WIDrefund_amount = new ZalneVio.Controls.TextBoxPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.panelPos4 = new ZalneVio.Controls.PanelPos();
            this.total_fee = new ZalneVio.Controls.TextBoxPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.panelPos3 = new ZalneVio.Controls.PanelPos();
            this.WIDout_trade_no = new ZalneVio.Controls.TextBoxPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.LabelState = new ZalneVio.Controls.LabelPos();
            this.LabelStateTip = new ZalneVio.Controls.LabelPos();
            this.panelPos2.SuspendLayout();
            this.panelPos1.SuspendLayout();
            this.panelPos4.SuspendLayout();
            this.panelPos3.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // LabelTitle
            // 
            this.LabelTitle.AutoSize = true;
            this.LabelTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabelTitle.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelTitle.ForeColor = System.Drawing.Color.DimGray;
            this.LabelTitle.Location = new System.Drawing.Point(235, 21);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(147, 27);
            this.LabelTitle.TabIndex = 23;
            this.LabelTitle.Text = "易支付退款";
            // 
            // BtnConfirm
            // 
            this.BtnConfirm.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.BtnConfirm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnConfirm.FlatAppearance.BorderSize = 0;
            this.BtnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnConfirm.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnConfirm.ForeColor = System.Drawing.Color.White;
            this.BtnConfirm.Location = new System.Drawing.Point(291, 371);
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
            this.BtnCancel.Location = new System.Drawing.Point(63, 371);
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
            this.panelPos2.Controls.Add(this.panelPos1);
            this.panelPos2.Controls.Add(this.panelPos4);
            this.panelPos2.Controls.Add(this.panelPos3);
            this.panelPos2.Controls.Add(this.LabelState);
            this.panelPos2.Controls.Add(this.LabelStateTip);
            this.panelPos2.Location = new System.Drawing.Point(23, 63);
            this.panelPos2.Name = "panelPos2";
            this.panelPos2.Size = new System.Drawing.Size(584, 277);
            this.panelPos2.TabIndex = 20;
            // 
            // panelPos1
            // 
            this.panelPos1.BorderColor = System.Drawing.Color.Silver;
            this.panelPos1.BorderVisible = true;
            this.panelPos1.Controls.Add(this.WIDrefund_amount);
            this.panelPos1.Controls.Add(this.labelPos4);
            this.panelPos1.Location = new System.Drawing.Point(30, 155);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(522, 46);
            this.panelPos1.TabIndex = 16;
            // 
            // WIDrefund_amount
            // 
            this.WIDrefund_amount.BorderColor = System.Drawing.Color.LightGray;
            this.WIDrefund_amount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.WIDrefund_amount.Font = new System.Drawing.Font("宋体", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WIDrefund_amount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(126)))), ((int)(((byte)(1)))));
            this.WIDrefund_amount.Location = new System.Drawing.Point(125, 3);
            this.WIDrefund_amount.Name = "WIDrefund_amount";
            this.WIDrefund_amount.Size = new System.Drawing.Size(394, 46);
            this.WIDrefund_amount.TabIndex = 12;
            this.WIDrefund_amount.WaterMarkText = null;
            this.WIDrefund_amount.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos4
            // 
            this.labelPos4.BackColor = System.Drawing.Color.Silver;
            this.labelPos4.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPos4.Font = new System.Drawing.Font("宋体", 14F);
            this.labelPos4.ForeColor = System.Drawing.Color.White;
            this.labelPos4.Location = new System.Drawing.Point(0, 0);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(125, 46);
            this.labelPos4.TabIndex = 11;
            this.labelPos4.Text = "退款金额：";
            this.labelPos4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelPos4
            // 
            this.panelPos4.BorderColor = System.Drawing.Color.Silver;
            this.panelPos4.BorderVisible = true;
            this.panelPos4.Controls.Add(this.total_fee);
            this.panelPos4.Controls.Add(this.labelPos3);
            this.panelPos4.Location = new System.Drawing.Point(30, 86);
            this.panelPos4.Name = "panelPos4";
            this.panelPos4.Size = new System.Drawing.Size(522, 46);
            this.panelPos4.TabIndex = 15;
            // 
            // total_fee
            // 
            this.total_fee.BorderColor = System.Drawing.Color.LightGray;
            this.total_fee.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.total_fee.Font = new System.Drawing.Font("宋体", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.total_fee.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(126)))), ((int)(((byte)(1)))));
            this.total_fee.Location = new System.Drawing.Point(126, 0);
            this.total_fee.Name = "total_fee";
            this.total_fee.ReadOnly = true;
            this.total_fee.Size = new System.Drawing.Size(393, 46);
            this.total_fee.TabIndex = 12;
            this.total_fee.WaterMarkText = null;
            this.total_fee.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos3
            // 
            this.labelPos3.BackColor = System.Drawing.Color.Silver;
            this.labelPos3.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 14F);
            this.labelPos3.ForeColor = System.Drawing.Color.White;
            this.labelPos3.Location = new System.Drawing.Point(0, 0);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(125, 46);
            this.labelPos3.TabIndex = 11;
            this.labelPos3.Text = "订单金额：";
            this.labelPos3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelPos3
            // 
            this.panelPos3.BorderColor = System.Drawing.Color.Silver;
            this.panelPos3.BorderVisible = true;
            this.panelPos3.Controls.Add(this.WIDout_trade_no);
            this.panelPos3.Controls.Add(this.labelPos2);
            this.panelPos3.Location = new System.Drawing.Point(31, 18);
            this.panelPos3.Name = "panelPos3";
            this.panelPos3.Size = new System.Drawing.Size(518, 46);
            this.panelPos3.TabIndex = 14;
            // 
            // WIDout_trade_no
            // 
            this.WIDout_trade_no.BorderColor = System.Drawing.Color.LightGray;
            this.WIDout_trade_no.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.WIDout_trade_no.Font = new System.Drawing.Font("宋体", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WIDout_trade_no.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(126)))), ((int)(((byte)(1)))));
            this.WIDout_trade_no.Location = new System.Drawing.Point(126, 0);
            this.WIDout_trade_no.Name = "WIDout_trade_no";
            this.WIDout_trade_no.ReadOnly = true;
            this.WIDout_trade_no.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.WIDout_trade_no.Size = new System.Drawing.Size(389, 46);
            this.WIDout_trade_no.TabIndex = 13;
            this.WIDout_trade_no.WaterMarkText = null;
            this.WIDout_trade_no.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos2
            // 
            this.labelPos2.BackColor = System.Drawing.Color.Silver;
            this.labelPos2.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPos2.Font = new System.Drawing.Font("宋体", 14F);
            this.labelPos2.ForeColor = System.Drawing.Color.White;
            this.labelPos2.Location = new System.Drawing.Point(0, 0);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(125, 46);
            this.labelPos2.TabIndex = 7;
            this.labelPos2.Text = "商户订单号：";
            this.labelPos2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelState
            // 
            this.LabelState.AutoSize = true;
            this.LabelState.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelState.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(158)))), ((int)(((byte)(103)))));
            this.LabelState.Location = new System.Drawing.Point(152, 230);
            this.LabelState.Name = "LabelState";
            this.LabelState.Size = new System.Drawing.Size(114, 23);
            this.LabelState.TabIndex = 8;
            this.LabelState.Text = "等待退款!";
            this.LabelState.Visible = false;
            // 
            // LabelStateTip
            // 
            this.LabelStateTip.AutoSize = true;
            this.LabelStateTip.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelStateTip.Location = new System.Drawing.Point(36, 230);
            this.LabelStateTip.Name = "LabelStateTip";
            this.LabelStateTip.Size = new System.Drawing.Size(125, 23);
            this.LabelStateTip.TabIndex = 7;
            this.LabelStateTip.Text = "支付状态：";
            this.LabelStateTip.Visible = false;
            // 
            // AllInPayBuyBack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(650, 451);
            this.Controls.Add(this.LabelTitle);
            this.Controls.Add(this.BtnConfirm);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.panelPos2);
            this.Name = "AllInPayBuyBack";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AliPayForm";
            this.Load += new System.EventHandler(this.AliBuyBack_Load);
            this.Shown += new System.EventHandler(this.AllInPayBuyBack_Shown);
            this.panelPos2.ResumeLayout(false);
            this.panelPos2.PerformLayout();
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.panelPos4.ResumeLayout(false);
            this.panelPos4.PerformLayout();
            this.panelPos3.ResumeLayout(false);
            this.panelPos3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos LabelTitle;
        private System.Windows.Forms.Button BtnConfirm;
        private System.Windows.Forms.Button BtnCancel;
        private ZalneVio.Controls.PanelPos panelPos2;
        private ZalneVio.Controls.PanelPos panelPos4;
        private ZalneVio.Controls.TextBoxPos total_fee;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.PanelPos panelPos3;
        private ZalneVio.Controls.LabelPos labelPos2;
        private System.Windows.Forms.Timer timer1;
        private ZalneVio.Controls.LabelPos LabelState;
        private ZalneVio.Controls.LabelPos LabelStateTip;
        private ZalneVio.Controls.PanelPos panelPos1;
        private ZalneVio.Controls.TextBoxPos WIDrefund_amount;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.TextBoxPos WIDout_trade_no;

    }
}
