namespace Calmebex.PosUI
{
    partial class SplashForm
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
            this.lblStatus = new ZalneVio.Controls.LabelPos();
            this.pictureBoxPos1 = new ZalneVio.Controls.PictureBoxPos();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.ForeColor = System.Drawing.Color.Silver;
            this.lblStatus.Location = new System.Drawing.Point(149, 189);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 12);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.UseWaitCursor = true;
            // 
            // pictureBoxPos1
            // 
            this.pictureBoxPos1.Image = global::Calmebex.PosUI.Properties.Resources.start_a8;
            this.pictureBoxPos1.Location = new System.Drawing.Point(1, 0);
            this.pictureBoxPos1.Name = "pictureBoxPos1";
            this.pictureBoxPos1.Size = new System.Drawing.Size(436, 233);
            this.pictureBoxPos1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxPos1.TabIndex = 1;
            this.pictureBoxPos1.TabStop = false;
            this.pictureBoxPos1.UseWaitCursor = true;
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(439, 236);
            this.ControlBox = false;
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pictureBoxPos1);
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashForm";
            this.UseWaitCursor = true;
            this.Load += new System.EventHandler(this.SplashForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SplashForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public ZalneVio.Controls.LabelPos lblStatus;
        private ZalneVio.Controls.PictureBoxPos pictureBoxPos1;
    }
}
