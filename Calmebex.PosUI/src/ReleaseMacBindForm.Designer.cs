namespace Calmebex.PosUI
{
    partial class ReleaseMacBindForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReleaseMacBindForm));
            this.groupBoxPos1 = new ZalneVio.Controls.GroupBoxPos();
            this.lblReleaseTip = new ZalneVio.Controls.LabelPos();
            this.LoadingProgress = new ZalneVio.Controls.LoadingProgressPos();
            this.btnReleaseBind = new ZalneVio.Controls.ButtonPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.groupBoxPos1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPos1
            // 
            this.groupBoxPos1.Controls.Add(this.lblReleaseTip);
            this.groupBoxPos1.Controls.Add(this.LoadingProgress);
            this.groupBoxPos1.Controls.Add(this.btnReleaseBind);
            this.groupBoxPos1.Controls.Add(this.labelPos1);
            this.groupBoxPos1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPos1.Location = new System.Drawing.Point(2, 4);
            this.groupBoxPos1.Name = "groupBoxPos1";
            this.groupBoxPos1.Size = new System.Drawing.Size(576, 350);
            this.groupBoxPos1.TabIndex = 0;
            this.groupBoxPos1.TabStop = false;
            this.groupBoxPos1.Text = "POS解绑";
            // 
            // lblReleaseTip
            // 
            this.lblReleaseTip.AutoSize = true;
            this.lblReleaseTip.ForeColor = System.Drawing.Color.Red;
            this.lblReleaseTip.Location = new System.Drawing.Point(10, 56);
            this.lblReleaseTip.Name = "lblReleaseTip";
            this.lblReleaseTip.Size = new System.Drawing.Size(209, 12);
            this.lblReleaseTip.TabIndex = 14;
            this.lblReleaseTip.Text = "系统正在进行解绑，请不要离开此页面";
            // 
            // LoadingProgress
            // 
            this.LoadingProgress.BorderWidth = 0;
            this.LoadingProgress.Location = new System.Drawing.Point(241, 109);
            this.LoadingProgress.Name = "LoadingProgress";
            this.LoadingProgress.Size = new System.Drawing.Size(73, 63);
            this.LoadingProgress.TabIndex = 13;
            this.LoadingProgress.Text = "loadingProgressPos1";
            // 
            // btnReleaseBind
            // 
            this.btnReleaseBind.AutoBackGroungIamge = true;
            this.btnReleaseBind.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReleaseBind.BackgroundImage")));
            this.btnReleaseBind.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReleaseBind.FlatAppearance.BorderSize = 0;
            this.btnReleaseBind.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnReleaseBind.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnReleaseBind.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnReleaseBind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReleaseBind.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.btnReleaseBind.Location = new System.Drawing.Point(75, 21);
            this.btnReleaseBind.Name = "btnReleaseBind";
            this.btnReleaseBind.Size = new System.Drawing.Size(90, 23);
            this.btnReleaseBind.TabIndex = 12;
            this.btnReleaseBind.TabStop = false;
            this.btnReleaseBind.Text = "解除绑定";
            this.btnReleaseBind.UseVisualStyleBackColor = true;
            this.btnReleaseBind.Click += new System.EventHandler(this.btnReleaseBind_Click);
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new System.Drawing.Point(10, 26);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(59, 12);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "POS解绑：";
            // 
            // ReleaseMacBindForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 360);
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxPos1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ReleaseMacBindForm";
            this.ShowInTaskbar = false;
            this.Text = "ReleaseMacBindForm";
            this.Load += new System.EventHandler(this.ReleaseMacBindForm_Load);
            this.groupBoxPos1.ResumeLayout(false);
            this.groupBoxPos1.PerformLayout();
            this.ResumeLayout(false);
        }

        private ZalneVio.Controls.GroupBoxPos groupBoxPos1;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.ButtonPos btnReleaseBind;
        private ZalneVio.Controls.LoadingProgressPos LoadingProgress;
        private ZalneVio.Controls.LabelPos lblReleaseTip;
    }
}
