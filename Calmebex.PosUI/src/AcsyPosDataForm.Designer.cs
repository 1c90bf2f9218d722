using ZalneVio.Controls;
using ZalneVio.Controls.TouchScreenControl;

namespace Calmebex.PosUI
{
    partial class AcsyPosDataForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcsyPosDataForm));
            this.bgwPosDown = new System.ComponentModel.BackgroundWorker();
            this.btnSync = new TouchScreenButton();
            this.btnAdd = new TouchScreenButton();
            this.btnEsc = new TouchScreenButton();
            this.touchScreenPanel1 = new TouchScreenPanel();
            this.lblprogress = new LabelPos();
            this.progPosData = new System.Windows.Forms.ProgressBar();
            this.lblTishi = new System.Windows.Forms.Label();
            this.touchScreenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bgwPosDown
            // 
            this.bgwPosDown.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwPosDown_DoWork);
            this.bgwPosDown.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwPosDown_ProgressChanged);
            this.bgwPosDown.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwPosDown_RunWorkerCompleted);
            // 
            // btnSync
            // 
            this.btnSync.BackColor = System.Drawing.Color.Transparent;
            this.btnSync.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnSync.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSync.FlatAppearance.BorderSize = 0;
            this.btnSync.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSync.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSync.ForeColor = System.Drawing.Color.White;
            this.btnSync.Location = new System.Drawing.Point(24, 132);
            this.btnSync.MouseDownImg = global::Calmebex.PosUI.Properties.Resources.button_1a8240;
            this.btnSync.MouseUpImg = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(120, 40);
            this.btnSync.TabIndex = 10;
            this.btnSync.Text = "批量下载";
            this.btnSync.UseVisualStyleBackColor = false;
            this.btnSync.Click += new System.EventHandler(this.btnSync_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.BackgroundImage")));
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Location = new System.Drawing.Point(152, 132);
            this.btnAdd.MouseDownImg = ((System.Drawing.Image)(resources.GetObject("btnAdd.MouseDownImg")));
            this.btnAdd.MouseUpImg = ((System.Drawing.Image)(resources.GetObject("btnAdd.MouseUpImg")));
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(120, 40);
            this.btnAdd.TabIndex = 11;
            this.btnAdd.Text = "增量下传";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.BackColor = System.Drawing.Color.Transparent;
            this.btnEsc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEsc.BackgroundImage")));
            this.btnEsc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEsc.FlatAppearance.BorderSize = 0;
            this.btnEsc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEsc.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEsc.ForeColor = System.Drawing.Color.White;
            this.btnEsc.Location = new System.Drawing.Point(280, 132);
            this.btnEsc.MouseDownImg = ((System.Drawing.Image)(resources.GetObject("btnEsc.MouseDownImg")));
            this.btnEsc.MouseUpImg = ((System.Drawing.Image)(resources.GetObject("btnEsc.MouseUpImg")));
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(120, 40);
            this.btnEsc.TabIndex = 12;
            this.btnEsc.Text = "返  回";
            this.btnEsc.UseVisualStyleBackColor = false;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // touchScreenPanel1
            // 
            this.touchScreenPanel1.BackColor = System.Drawing.Color.Transparent;
            this.touchScreenPanel1.Controls.Add(this.lblTishi);
            this.touchScreenPanel1.Controls.Add(this.lblprogress);
            this.touchScreenPanel1.Controls.Add(this.progPosData);
            this.touchScreenPanel1.Location = new System.Drawing.Point(26, 28);
            this.touchScreenPanel1.Name = "touchScreenPanel1";
            this.touchScreenPanel1.RadiuWidth = 8;
            this.touchScreenPanel1.RoundColor = System.Drawing.Color.LightGray;
            this.touchScreenPanel1.Size = new System.Drawing.Size(374, 91);
            this.touchScreenPanel1.TabIndex = 13;
            // 
            // lblprogress
            // 
            this.lblprogress.AutoSize = true;
            this.lblprogress.BackColor = System.Drawing.Color.Transparent;
            this.lblprogress.Location = new System.Drawing.Point(347, 52);
            this.lblprogress.Name = "lblprogress";
            this.lblprogress.Size = new System.Drawing.Size(17, 12);
            this.lblprogress.TabIndex = 14;
            this.lblprogress.Text = "0%";
            // 
            // progPosData
            // 
            this.progPosData.Location = new System.Drawing.Point(6, 46);
            this.progPosData.MarqueeAnimationSpeed = 10;
            this.progPosData.Name = "progPosData";
            this.progPosData.Size = new System.Drawing.Size(338, 23);
            this.progPosData.TabIndex = 13;
            // 
            // lblTishi
            // 
            this.lblTishi.AutoSize = true;
            this.lblTishi.BackColor = System.Drawing.Color.Transparent;
            this.lblTishi.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTishi.ForeColor = System.Drawing.Color.DimGray;
            this.lblTishi.Location = new System.Drawing.Point(121, 18);
            this.lblTishi.Name = "lblTishi";
            this.lblTishi.Size = new System.Drawing.Size(161, 16);
            this.lblTishi.TabIndex = 15;
            this.lblTishi.Text = "正在连接远程服务器";
            // 
            // AcsyPosDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(430, 195);
            this.ControlBox = false;
            this.Controls.Add(this.touchScreenPanel1);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnSync);
            this.KeyPreview = true;
            this.Name = "AcsyPosDataForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数据同步页面";
            this.Load += new System.EventHandler(this.AcsyPosDataForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AcsyPosDataForm_KeyDown);
            this.touchScreenPanel1.ResumeLayout(false);
            this.touchScreenPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.BackgroundWorker bgwPosDown;
        private TouchScreenButton btnSync;
        private TouchScreenButton btnAdd;
        private TouchScreenButton btnEsc;
        private TouchScreenPanel touchScreenPanel1;
        private System.Windows.Forms.Label lblTishi;
        private LabelPos lblprogress;
        private System.Windows.Forms.ProgressBar progPosData;
    }
}
