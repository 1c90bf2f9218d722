namespace ZalneVio.Controls.TouchScreenControl
{
    partial class LabelImgTextBox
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPos1 = new PanelPos();
            this.InputText = new System.Windows.Forms.TextBox();
            this.labLeftCaption = new System.Windows.Forms.Label();
            this.btnRightImg = new System.Windows.Forms.Button();
            this.panelPos1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPos1
            // 
            this.panelPos1.BorderColor = System.Drawing.Color.LightGray;
            this.panelPos1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPos1.BorderVisible = false;
            this.panelPos1.Controls.Add(this.InputText);
            this.panelPos1.Controls.Add(this.labLeftCaption);
            this.panelPos1.Controls.Add(this.btnRightImg);
            this.panelPos1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPos1.Location = new System.Drawing.Point(0, 0);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(446, 63);
            this.panelPos1.TabIndex = 0;
            // 
            // InputText
            // 
            this.InputText.BackColor = System.Drawing.Color.White;
            this.InputText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.InputText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InputText.Font = new System.Drawing.Font("宋体", 40F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.InputText.Location = new System.Drawing.Point(140, 0);
            this.InputText.Name = "InputText";
            this.InputText.Size = new System.Drawing.Size(245, 61);
            this.InputText.TabIndex = 7;
            this.InputText.TextChanged += new System.EventHandler(this.InputText_TextChanged);
            // 
            // labLeftCaption
            // 
            this.labLeftCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(179)))), ((int)(((byte)(179)))));
            this.labLeftCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.labLeftCaption.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labLeftCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.labLeftCaption.Location = new System.Drawing.Point(0, 0);
            this.labLeftCaption.Name = "labLeftCaption";
            this.labLeftCaption.Padding = new System.Windows.Forms.Padding(0, 13, 0, 0);
            this.labLeftCaption.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labLeftCaption.Size = new System.Drawing.Size(140, 61);
            this.labLeftCaption.TabIndex = 6;
            this.labLeftCaption.Text = "123456";
            this.labLeftCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnRightImg
            // 
            this.btnRightImg.BackColor = System.Drawing.Color.White;
            this.btnRightImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRightImg.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRightImg.FlatAppearance.BorderSize = 0;
            this.btnRightImg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightImg.Image = Images.case_icon_bankcard;
            this.btnRightImg.Location = new System.Drawing.Point(385, 0);
            this.btnRightImg.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnRightImg.Name = "btnRightImg";
            this.btnRightImg.Size = new System.Drawing.Size(59, 61);
            this.btnRightImg.TabIndex = 8;
            this.btnRightImg.UseVisualStyleBackColor = false;
            // 
            // LabelImgTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelPos1);
            this.Name = "LabelImgTextBox";
            this.Size = new System.Drawing.Size(446, 63);
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private PanelPos panelPos1;
        private System.Windows.Forms.Button btnRightImg;
        private System.Windows.Forms.Label labLeftCaption;
        public System.Windows.Forms.TextBox InputText;
    }
}
