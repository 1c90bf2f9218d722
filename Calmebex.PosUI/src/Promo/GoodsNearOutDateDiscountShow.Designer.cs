namespace Calmebex.PosUI.Promo
{
    partial class GoodsNearOutDateDiscountShow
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GoodsNearOutDateDiscountShow));
            this.isdiscount = new ZalneVio.Controls.CheckBoxPos();
            this.tiaojian = new ZalneVio.Controls.LabelPos();
            this.fun = new ZalneVio.Controls.LabelPos();
            this.ReduceMoney = new ZalneVio.Controls.LabelPos();
            this.TotalMoney = new ZalneVio.Controls.LabelPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.FullName = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.BillCode = new ZalneVio.Controls.LabelPos();
            this.dgvPromo = new ZalneVio.Controls.DataGridViewPos();
            this.ColumnRowNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.indatesnum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.discount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnEnter = new ZalneVio.Controls.ButtonPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPromo)).BeginInit();
            this.SuspendLayout();
            // 
            // isdiscount
            // 
            this.isdiscount.AutoSize = true;
            this.isdiscount.BackColor = System.Drawing.Color.Transparent;
            this.isdiscount.Enabled = false;
            this.isdiscount.Font = new System.Drawing.Font("宋体", 14F);
            this.isdiscount.Location = new System.Drawing.Point(8, 326);
            this.isdiscount.Name = "isdiscount";
            this.isdiscount.Size = new System.Drawing.Size(123, 23);
            this.isdiscount.TabIndex = 40;
            this.isdiscount.Text = "折上折有效";
            this.isdiscount.UseVisualStyleBackColor = false;
            // 
            // tiaojian
            // 
            this.tiaojian.AutoSize = true;
            this.tiaojian.Location = new System.Drawing.Point(659, 67);
            this.tiaojian.Name = "tiaojian";
            this.tiaojian.Size = new System.Drawing.Size(0, 12);
            this.tiaojian.TabIndex = 39;
            // 
            // fun
            // 
            this.fun.AutoSize = true;
            this.fun.BackColor = System.Drawing.Color.Transparent;
            this.fun.Location = new System.Drawing.Point(469, 56);
            this.fun.Name = "fun";
            this.fun.Size = new System.Drawing.Size(0, 12);
            this.fun.TabIndex = 38;
            // 
            // ReduceMoney
            // 
            this.ReduceMoney.AutoSize = true;
            this.ReduceMoney.BackColor = System.Drawing.Color.Transparent;
            this.ReduceMoney.Location = new System.Drawing.Point(265, 279);
            this.ReduceMoney.Name = "ReduceMoney";
            this.ReduceMoney.Size = new System.Drawing.Size(0, 12);
            this.ReduceMoney.TabIndex = 35;
            // 
            // TotalMoney
            // 
            this.TotalMoney.AutoSize = true;
            this.TotalMoney.BackColor = System.Drawing.Color.Transparent;
            this.TotalMoney.Location = new System.Drawing.Point(92, 279);
            this.TotalMoney.Name = "TotalMoney";
            this.TotalMoney.Size = new System.Drawing.Size(0, 12);
            this.TotalMoney.TabIndex = 33;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoBackGroungIamge = false;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 18F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.Location = new System.Drawing.Point(185, 306);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(135, 45);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Text = "取  消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FullName
            // 
            this.FullName.AutoSize = true;
            this.FullName.BackColor = System.Drawing.Color.Transparent;
            this.FullName.Font = new System.Drawing.Font("宋体", 14F);
            this.FullName.Location = new System.Drawing.Point(344, 54);
            this.FullName.Name = "FullName";
            this.FullName.Size = new System.Drawing.Size(0, 19);
            this.FullName.TabIndex = 30;
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.BackColor = System.Drawing.Color.Transparent;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 14F);
            this.labelPos3.Location = new System.Drawing.Point(254, 60);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(104, 19);
            this.labelPos3.TabIndex = 29;
            this.labelPos3.Text = "促销名称：";
            // 
            // BillCode
            // 
            this.BillCode.AutoSize = true;
            this.BillCode.BackColor = System.Drawing.Color.Transparent;
            this.BillCode.Font = new System.Drawing.Font("宋体", 14F);
            this.BillCode.Location = new System.Drawing.Point(97, 60);
            this.BillCode.Name = "BillCode";
            this.BillCode.Size = new System.Drawing.Size(0, 19);
            this.BillCode.TabIndex = 28;
            // 
            // dgvPromo
            // 
            this.dgvPromo.AllowUserToAddRows = false;
            this.dgvPromo.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.dgvPromo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPromo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPromo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPromo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dgvPromo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPromo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPromo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPromo.ColumnHeadersHeight = 30;
            this.dgvPromo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPromo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnRowNumber,
            this.indatesnum,
            this.discount});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPromo.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPromo.EnableHeadersVisualStyles = false;
            this.dgvPromo.IsSumColumns = false;
            this.dgvPromo.Location = new System.Drawing.Point(6, 82);
            this.dgvPromo.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvPromo.Name = "dgvPromo";
            this.dgvPromo.ReadOnly = true;
            this.dgvPromo.RowHeadersVisible = false;
            this.dgvPromo.RowTemplate.Height = 30;
            this.dgvPromo.Size = new System.Drawing.Size(515, 209);
            this.dgvPromo.SumColumnName = null;
            this.dgvPromo.SumControlName = null;
            this.dgvPromo.SummaryColumnsList = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvPromo.SummaryColumnsList")));
            this.dgvPromo.TabIndex = 26;
            // 
            // ColumnRowNumber
            // 
            this.ColumnRowNumber.HeaderText = "行号";
            this.ColumnRowNumber.Name = "ColumnRowNumber";
            this.ColumnRowNumber.ReadOnly = true;
            // 
            // indatesnum
            // 
            this.indatesnum.HeaderText = "近效期";
            this.indatesnum.Name = "indatesnum";
            this.indatesnum.ReadOnly = true;
            // 
            // discount
            // 
            this.discount.HeaderText = "打折";
            this.discount.Name = "discount";
            this.discount.ReadOnly = true;
            // 
            // btnEnter
            // 
            this.btnEnter.AutoBackGroungIamge = false;
            this.btnEnter.BackColor = System.Drawing.Color.Transparent;
            this.btnEnter.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEnter.FlatAppearance.BorderSize = 0;
            this.btnEnter.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnter.Font = new System.Drawing.Font("宋体", 18F);
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnEnter.Location = new System.Drawing.Point(366, 306);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(150, 45);
            this.btnEnter.TabIndex = 27;
            this.btnEnter.Text = "确  定";
            this.btnEnter.UseVisualStyleBackColor = false;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.BackColor = System.Drawing.Color.Transparent;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 14F);
            this.labelPos1.Location = new System.Drawing.Point(4, 60);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(104, 19);
            this.labelPos1.TabIndex = 25;
            this.labelPos1.Text = "促销编号：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(109, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(310, 24);
            this.label1.TabIndex = 41;
            this.label1.Text = "促销模式：近效期商品打折";
            // 
            // GoodsNearOutDateDiscountShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.CaptionHeight = 30;
            this.ClientSize = new System.Drawing.Size(527, 360);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.isdiscount);
            this.Controls.Add(this.tiaojian);
            this.Controls.Add(this.fun);
            this.Controls.Add(this.ReduceMoney);
            this.Controls.Add(this.TotalMoney);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.FullName);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.BillCode);
            this.Controls.Add(this.dgvPromo);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.labelPos1);
            this.Name = "GoodsNearOutDateDiscountShow";
            this.RoundStyle = Calmebex.PosSkin.RoundStyle.None;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.GoodsNearOutDateDiscountShow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPromo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
