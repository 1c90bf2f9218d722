namespace Calmebex.PosUI
{
    partial class SerialInputForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblstock = new ZalneVio.Controls.LabelPos();
            this.txb_Serial = new ZalneVio.Controls.TextBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.lblpfullname = new ZalneVio.Controls.LabelPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.BtnConfirm = new ZalneVio.Controls.ButtonPos();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(1, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(514, 35);
            this.panel1.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(189, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "序列号输入框";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.lblstock);
            this.panel2.Controls.Add(this.lblpfullname);
            this.panel2.Controls.Add(this.txb_Serial);
            this.panel2.Controls.Add(this.labelPos1);
            this.panel2.Location = new System.Drawing.Point(-9, 72);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(553, 150);
            this.panel2.TabIndex = 13;
            // 
            // lblstock
            // 
            this.lblstock.AutoSize = true;
            this.lblstock.BackColor = System.Drawing.Color.Transparent;
            this.lblstock.Font = new System.Drawing.Font("宋体", 14F);
            this.lblstock.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblstock.Location = new System.Drawing.Point(24, 12);
            this.lblstock.Name = "lblstock";
            this.lblstock.Size = new System.Drawing.Size(106, 19);
            this.lblstock.TabIndex = 15;
            this.lblstock.Text = "仓    库：";
            // 
            // txb_Serial
            // 
            this.txb_Serial.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txb_Serial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_Serial.Font = new System.Drawing.Font("宋体", 17F);
            this.txb_Serial.Location = new System.Drawing.Point(115, 90);
            this.txb_Serial.Name = "txb_Serial";
            this.txb_Serial.Size = new System.Drawing.Size(398, 33);
            this.txb_Serial.TabIndex = 12;
            this.txb_Serial.WaterMarkText = null;
            this.txb_Serial.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txb_Serial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txb_Serial_KeyDown);
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.BackColor = System.Drawing.Color.Transparent;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 17F);
            this.labelPos1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPos1.Location = new System.Drawing.Point(24, 92);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(102, 23);
            this.labelPos1.TabIndex = 13;
            this.labelPos1.Text = "序列号：";
            // 
            // lblpfullname
            // 
            this.lblpfullname.AutoSize = true;
            this.lblpfullname.BackColor = System.Drawing.Color.Transparent;
            this.lblpfullname.Font = new System.Drawing.Font("宋体", 14F);
            this.lblpfullname.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblpfullname.Location = new System.Drawing.Point(24, 50);
            this.lblpfullname.Name = "lblpfullname";
            this.lblpfullname.Size = new System.Drawing.Size(106, 19);
            this.lblpfullname.TabIndex = 14;
            this.lblpfullname.Text = "商    品：";
            // 
            // btnCancel
            // 
            this.btnCancel.AutoBackGroungIamge = false;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 18F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.Location = new System.Drawing.Point(215, 230);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(135, 45);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取  消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // BtnConfirm
            // 
            this.BtnConfirm.AutoBackGroungIamge = false;
            this.BtnConfirm.BackColor = System.Drawing.Color.Transparent;
            this.BtnConfirm.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.BtnConfirm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnConfirm.FlatAppearance.BorderSize = 0;
            this.BtnConfirm.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.BtnConfirm.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnConfirm.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnConfirm.Font = new System.Drawing.Font("宋体", 18F);
            this.BtnConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.BtnConfirm.Location = new System.Drawing.Point(380, 230);
            this.BtnConfirm.Name = "BtnConfirm";
            this.BtnConfirm.Size = new System.Drawing.Size(135, 45);
            this.BtnConfirm.TabIndex = 14;
            this.BtnConfirm.Text = "确  定";
            this.BtnConfirm.UseVisualStyleBackColor = false;
            this.BtnConfirm.Click += new System.EventHandler(this.BtnConfirm_Click);
            // 
            // SerialInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(521, 280);
            this.ControlBox = false;
            this.Controls.Add(this.BtnConfirm);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "SerialInputForm";
            this.RoundStyle = Calmebex.PosSkin.RoundStyle.None;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SerialInputForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private ZalneVio.Controls.LabelPos lblstock;
        private ZalneVio.Controls.TextBoxPos txb_Serial;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.LabelPos lblpfullname;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private ZalneVio.Controls.ButtonPos BtnConfirm;
    }
}
