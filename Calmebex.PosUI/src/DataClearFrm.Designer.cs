namespace Calmebex.PosUI
{
    partial class DataClearFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataClearFrm));
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.txtbeforedays = new ZalneVio.Controls.TextBoxPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.BtnCancel = new ZalneVio.Controls.ButtonPos();
            this.SuspendLayout();
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.BackColor = System.Drawing.Color.Transparent;
            this.labelPos1.Location = new System.Drawing.Point(34, 50);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(29, 12);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "清理";
            // 
            // txtbeforedays
            // 
            this.txtbeforedays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtbeforedays.Location = new System.Drawing.Point(69, 47);
            this.txtbeforedays.MaxLength = 3;
            this.txtbeforedays.Name = "txtbeforedays";
            this.txtbeforedays.Size = new System.Drawing.Size(48, 21);
            this.txtbeforedays.TabIndex = 1;
            this.txtbeforedays.WaterMarkText = null;
            this.txtbeforedays.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtbeforedays.TextChanged += new System.EventHandler(this.textBoxPos1_TextChanged);
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.BackColor = System.Drawing.Color.Transparent;
            this.labelPos2.Location = new System.Drawing.Point(127, 50);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(77, 12);
            this.labelPos2.TabIndex = 2;
            this.labelPos2.Text = "天之前的数据";
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.BackColor = System.Drawing.Color.Transparent;
            this.labelPos3.ForeColor = System.Drawing.Color.Red;
            this.labelPos3.Location = new System.Drawing.Point(34, 81);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(203, 12);
            this.labelPos3.TabIndex = 3;
            this.labelPos3.Text = "注意：此操作，系统最长时间为120天";
            // 
            // btnOk
            // 
            this.btnOk.AutoBackGroungIamge = true;
            this.btnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BackgroundImage")));
            this.btnOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.btnOk.Location = new System.Drawing.Point(36, 116);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(79, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "清理<Enter>";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.AutoBackGroungIamge = true;
            this.BtnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnCancel.BackgroundImage")));
            this.BtnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnCancel.FlatAppearance.BorderSize = 0;
            this.BtnCancel.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.BtnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.BtnCancel.Location = new System.Drawing.Point(153, 116);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(65, 23);
            this.BtnCancel.TabIndex = 5;
            this.BtnCancel.Text = "取消<Esc>";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // DataClearFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 162);
            this.ControlBox = false;
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.txtbeforedays);
            this.Controls.Add(this.labelPos1);
            this.KeyPreview = true;
            this.Name = "DataClearFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数据清理";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataClearFrm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.TextBoxPos txtbeforedays;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ButtonPos BtnCancel;
    }
}
