namespace Calmebex.PosUI
{
    partial class ElecScaleConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElecScaleConfigForm));
            this.cmbElecScaleType = new ZalneVio.Controls.ComboBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.cmbCom = new ZalneVio.Controls.ComboBoxPos();
            this.cmbBet = new ZalneVio.Controls.ComboBoxPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.btnElecScaleTest = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.btnConfirm = new ZalneVio.Controls.ButtonPos();
            this.SuspendLayout();
            // 
            // cmbElecScaleType
            // 
            this.cmbElecScaleType.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbElecScaleType.FormattingEnabled = true;
            this.cmbElecScaleType.Items.AddRange(new object[] {
            "无",
            "顶尖Aclas",
            "迪宝电子秤",
            "大华/凯士电子秤",
            "顶尖PBX",
            "建宇TCS15",
            "大华TCS-150AB/ACS-A系列",
            "托利多Ariva-S-12",
            "耐克斯串口称",
            "大华ACS-30AB"});
            this.cmbElecScaleType.Location = new System.Drawing.Point(116, 58);
            this.cmbElecScaleType.Name = "cmbElecScaleType";
            this.cmbElecScaleType.Size = new System.Drawing.Size(157, 25);
            this.cmbElecScaleType.TabIndex = 0;
            this.cmbElecScaleType.SelectedIndexChanged += new System.EventHandler(this.cmbElecScaleType_SelectedIndexChanged);
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.BackColor = System.Drawing.Color.Transparent;
            this.labelPos1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.Location = new System.Drawing.Point(36, 62);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(80, 17);
            this.labelPos1.TabIndex = 1;
            this.labelPos1.Text = "电子秤选择：";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.BackColor = System.Drawing.Color.Transparent;
            this.labelPos2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos2.Location = new System.Drawing.Point(36, 102);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(56, 17);
            this.labelPos2.TabIndex = 2;
            this.labelPos2.Text = "端口号：";
            // 
            // cmbCom
            // 
            this.cmbCom.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbCom.FormattingEnabled = true;
            this.cmbCom.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4"});
            this.cmbCom.Location = new System.Drawing.Point(116, 98);
            this.cmbCom.Name = "cmbCom";
            this.cmbCom.Size = new System.Drawing.Size(157, 25);
            this.cmbCom.TabIndex = 1;
            // 
            // cmbBet
            // 
            this.cmbBet.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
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
            this.cmbBet.Size = new System.Drawing.Size(157, 25);
            this.cmbBet.TabIndex = 2;
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.BackColor = System.Drawing.Color.Transparent;
            this.labelPos3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos3.Location = new System.Drawing.Point(36, 142);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(56, 17);
            this.labelPos3.TabIndex = 4;
            this.labelPos3.Text = "波特率：";
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPos4.Location = new System.Drawing.Point(280, 62);
            this.labelPos4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(29, 17);
            this.labelPos4.TabIndex = 7;
            this.labelPos4.Text = "[F2]";
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos7.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPos7.Location = new System.Drawing.Point(280, 102);
            this.labelPos7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(29, 17);
            this.labelPos7.TabIndex = 12;
            this.labelPos7.Text = "[F3]";
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPos5.Location = new System.Drawing.Point(280, 141);
            this.labelPos5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(29, 17);
            this.labelPos5.TabIndex = 13;
            this.labelPos5.Text = "[F5]";
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos6.Location = new System.Drawing.Point(140, 6);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(107, 25);
            this.labelPos6.TabIndex = 14;
            this.labelPos6.Text = "电子秤设置";
            // 
            // btnElecScaleTest
            // 
            this.btnElecScaleTest.AutoBackGroungIamge = false;
            this.btnElecScaleTest.BackColor = System.Drawing.Color.White;
            this.btnElecScaleTest.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnElecScaleTest.BackgroundImage")));
            this.btnElecScaleTest.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnElecScaleTest.FlatAppearance.BorderSize = 0;
            this.btnElecScaleTest.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnElecScaleTest.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnElecScaleTest.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnElecScaleTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnElecScaleTest.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnElecScaleTest.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.btnElecScaleTest.Location = new System.Drawing.Point(117, 170);
            this.btnElecScaleTest.Name = "btnElecScaleTest";
            this.btnElecScaleTest.Size = new System.Drawing.Size(156, 37);
            this.btnElecScaleTest.TabIndex = 3;
            this.btnElecScaleTest.TabStop = false;
            this.btnElecScaleTest.Text = "电子秤检测";
            this.btnElecScaleTest.UseVisualStyleBackColor = false;
            this.btnElecScaleTest.Click += new System.EventHandler(this.btnElecScaleTest_Click);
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
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.btnCancel.Location = new System.Drawing.Point(102, 234);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 37);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.AutoBackGroungIamge = false;
            this.btnConfirm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnConfirm.BackgroundImage")));
            this.btnConfirm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfirm.FlatAppearance.BorderSize = 0;
            this.btnConfirm.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnConfirm.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnConfirm.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.btnConfirm.Location = new System.Drawing.Point(214, 234);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(80, 37);
            this.btnConfirm.TabIndex = 4;
            this.btnConfirm.TabStop = false;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // ElecScaleConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 271);
            this.ControlBox = false;
            this.Controls.Add(this.labelPos6);
            this.Controls.Add(this.labelPos5);
            this.Controls.Add(this.labelPos7);
            this.Controls.Add(this.labelPos4);
            this.Controls.Add(this.btnElecScaleTest);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.cmbBet);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.cmbCom);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.cmbElecScaleType);
            this.KeyPreview = true;
            this.Name = "ElecScaleConfigForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "电子秤设置";
            this.Load += new System.EventHandler(this.ElecScaleConfigForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ElecScaleConfigForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.ComboBoxPos cmbElecScaleType;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.ComboBoxPos cmbCom;
        private ZalneVio.Controls.ComboBoxPos cmbBet;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private ZalneVio.Controls.ButtonPos btnConfirm;
        private ZalneVio.Controls.ButtonPos btnElecScaleTest;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.LabelPos labelPos7;
        private ZalneVio.Controls.LabelPos labelPos5;
        private ZalneVio.Controls.LabelPos labelPos6;
    }
}
