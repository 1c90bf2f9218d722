namespace ZalneVio.Controls
{
    partial class SwtichButtonTouch
    {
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

            this.btnOption1 = new LabelPos();
            this.btnOption2 = new LabelPos();
            this.SuspendLayout();
            // 
            // btnOption1
            // 
            this.btnOption1.BackColor = System.Drawing.Color.FromArgb(90, 188, 45);
            this.btnOption1.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOption1.ForeColor = System.Drawing.Color.White;
            this.btnOption1.Location = new System.Drawing.Point(0, 0);
            this.btnOption1.Name = "btnOption1";
            this.btnOption1.Size = new System.Drawing.Size(105, 42);
            this.btnOption1.TabIndex = 0;
            this.btnOption1.Text = "button1";
            this.btnOption1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOption1.Click += new System.EventHandler(this.btnOption1_Click);
            // 
            // btnOption2
            // 
            this.btnOption2.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.btnOption2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOption2.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOption2.ForeColor = System.Drawing.Color.FromArgb(76, 76, 76);
            this.btnOption2.Location = new System.Drawing.Point(105, 0);
            this.btnOption2.Name = "btnOption2";
            this.btnOption2.Size = new System.Drawing.Size(105, 42);
            this.btnOption2.TabIndex = 1;
            this.btnOption2.Text = "button2";
            this.btnOption2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOption2.Click += new System.EventHandler(this.btnOption2_Click);
            // 
            // SwtichButtonTouch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOption2);
            this.Controls.Add(this.btnOption1);
            this.Name = "SwtichButtonTouch";
            this.Size = new System.Drawing.Size(210, 42);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(SwtichButtonTouch_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private LabelPos btnOption1;
        private LabelPos btnOption2;
    }
}
