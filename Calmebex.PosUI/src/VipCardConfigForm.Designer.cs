namespace Calmebex.PosUI
{
    partial class VipCardConfigForm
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
 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VipCardConfigForm));
            this.cmbCardType = new ZalneVio.Controls.ComboBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.cmbCom = new ZalneVio.Controls.ComboBoxPos();
            this.cmbBet = new ZalneVio.Controls.ComboBoxPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.btnConfirm = new ZalneVio.Controls.ButtonPos();
            this.btnVipTest = new ZalneVio.Controls.ButtonPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.SuspendLayout();
            // 
            // cmbCardType
            // 
            this.cmbCardType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCardType.FormattingEnabled = true;
            this.cmbCardType.Items.AddRange(new object[] {
            "无",
            "明华RD系列",
            "明华R330系列",
            "明泰URDR310",
            "明华URF-N系列"});
            this.cmbCardType.Location = new System.Drawing.Point(116, 58);
            this.cmbCardType.Name = "cmbCardType";
            this.cmbCardType.Size = new System.Drawing.Size(157, 20);
            this.cmbCardType.TabIndex = 0;
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.BackColor = System.Drawing.Color.Transparent;
            this.labelPos1.Location = new System.Drawing.Point(36, 62);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(77, 12);
            this.labelPos1.TabIndex = 1;
            this.labelPos1.Text = "读卡器选择：";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.BackColor = System.Drawing.Color.Transparent;
            this.labelPos2.Location = new System.Drawing.Point(36, 102);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(53, 12);
            this.labelPos2.TabIndex = 2;
            this.labelPos2.Text = "端口号：";
            // 
            // cmbCom
            // 
            this.cmbCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCom.FormattingEnabled = true;
            this.cmbCom.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4"});
            this.cmbCom.Location = new System.Drawing.Point(116, 98);
            this.cmbCom.Name = "cmbCom";
            this.cmbCom.Size = new System.Drawing.Size(157, 20);
            this.cmbCom.TabIndex = 1;
            // 
            // cmbBet
            // 
            this.cmbBet.FormattingEnabled = true;
            this.cmbBet.Items.AddRange(new object[] {
            "75",
            "110",
            "134",
            "150",
            "300",
            "600",
            "1200",
            "1800",
            "2400",
            "4800",
            "7200",
            "9600",
            "14400",
            "19200",
            "38400",
            "57600",
            "115200",
            "128000"});
            this.cmbBet.Location = new System.Drawing.Point(116, 138);
            this.cmbBet.Name = "cmbBet";
            this.cmbBet.Size = new System.Drawing.Size(157, 20);
            this.cmbBet.TabIndex = 2;
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.BackColor = System.Drawing.Color.Transparent;
            this.labelPos3.Location = new System.Drawing.Point(36, 142);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(53, 12);
            this.labelPos3.TabIndex = 4;
            this.labelPos3.Text = "波特率：";
            // 
            // btnCancel
            // 
            this.btnCancel.AutoBackGroungIamge = true;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.Location = new System.Drawing.Point(294, 237);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.AutoBackGroungIamge = true;
            this.btnConfirm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnConfirm.BackgroundImage")));
            this.btnConfirm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfirm.FlatAppearance.BorderSize = 0;
            this.btnConfirm.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnConfirm.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnConfirm.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnConfirm.Location = new System.Drawing.Point(196, 237);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(80, 23);
            this.btnConfirm.TabIndex = 4;
            this.btnConfirm.TabStop = false;
            this.btnConfirm.Text = "确定<Enter>";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnVipTest
            // 
            this.btnVipTest.AutoBackGroungIamge = true;
            this.btnVipTest.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVipTest.BackgroundImage")));
            this.btnVipTest.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnVipTest.FlatAppearance.BorderSize = 0;
            this.btnVipTest.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnVipTest.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnVipTest.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnVipTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVipTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnVipTest.Location = new System.Drawing.Point(117, 170);
            this.btnVipTest.Name = "btnVipTest";
            this.btnVipTest.Size = new System.Drawing.Size(98, 23);
            this.btnVipTest.TabIndex = 3;
            this.btnVipTest.TabStop = false;
            this.btnVipTest.Text = "读卡器检测<F1>";
            this.btnVipTest.UseVisualStyleBackColor = true;
            this.btnVipTest.Click += new System.EventHandler(this.btnVipTest_Click);
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPos4.Location = new System.Drawing.Point(280, 62);
            this.labelPos4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(29, 12);
            this.labelPos4.TabIndex = 7;
            this.labelPos4.Text = "[F2]";
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPos7.Location = new System.Drawing.Point(280, 102);
            this.labelPos7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(29, 12);
            this.labelPos7.TabIndex = 12;
            this.labelPos7.Text = "[F3]";
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPos5.Location = new System.Drawing.Point(280, 141);
            this.labelPos5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(29, 12);
            this.labelPos5.TabIndex = 13;
            this.labelPos5.Text = "[F5]";
            // 
            // VipCardConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 271);
            this.ControlBox = false;
            this.Controls.Add(this.labelPos5);
            this.Controls.Add(this.labelPos7);
            this.Controls.Add(this.labelPos4);
            this.Controls.Add(this.btnVipTest);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.cmbBet);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.cmbCom);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.cmbCardType);
            this.KeyPreview = true;
            this.Name = "VipCardConfigForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员卡设置";
            this.Load += new System.EventHandler(this.VipCardConfigForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VipCardConfigForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private ZalneVio.Controls.ComboBoxPos cmbCardType;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.ComboBoxPos cmbCom;
        private ZalneVio.Controls.ComboBoxPos cmbBet;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private ZalneVio.Controls.ButtonPos btnConfirm;
        private ZalneVio.Controls.ButtonPos btnVipTest;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.LabelPos labelPos7;
        private ZalneVio.Controls.LabelPos labelPos5;
    }
}
