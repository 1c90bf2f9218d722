namespace Calmebex.PosUI
{
    partial class VipCardFrm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VipCardFrm));
            this.dataGridViewPos1 = new ZalneVio.Controls.DataGridViewPos();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.VipCard_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VipCardCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EFullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isCz = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.isJf = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewPos1
            // 
            this.dataGridViewPos1.AllowUserToAddRows = false;
            this.dataGridViewPos1.AllowUserToDeleteRows = false;
            this.dataGridViewPos1.AllowUserToResizeRows = false;
            this.dataGridViewPos1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewPos1.BackgroundColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dataGridViewPos1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewPos1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPos1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewPos1.ColumnHeadersHeight = 30;
            this.dataGridViewPos1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewPos1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.VipCard_ID,
            this.VipCardCode,
            this.EFullName,
            this.tel,
            this.comment,
            this.isCz,
            this.isJf});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPos1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewPos1.EnableHeadersVisualStyles = false;
            this.dataGridViewPos1.IsSumColumns = false;
            this.dataGridViewPos1.Location = new System.Drawing.Point(7, 30);
            this.dataGridViewPos1.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dataGridViewPos1.Name = "dataGridViewPos1";
            this.dataGridViewPos1.ReadOnly = true;
            this.dataGridViewPos1.RowHeadersVisible = false;
            this.dataGridViewPos1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewPos1.RowTemplate.Height = 30;
            this.dataGridViewPos1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewPos1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPos1.Size = new System.Drawing.Size(516, 284);
            this.dataGridViewPos1.SumColumnName = null;
            this.dataGridViewPos1.SumControlName = null;
            this.dataGridViewPos1.SummaryColumnsList = ((System.Collections.Generic.List<string>)(resources.GetObject("dataGridViewPos1.SummaryColumnsList")));
            this.dataGridViewPos1.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.AutoBackGroungIamge = false;
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("宋体", 18F);
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.btnOk.Location = new System.Drawing.Point(336, 341);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(150, 45);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确  定";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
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
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.btnCancel.Location = new System.Drawing.Point(61, 341);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(135, 45);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取  消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // VipCard_ID
            // 
            this.VipCard_ID.DataPropertyName = "vipcardid";
            this.VipCard_ID.HeaderText = "VipCardID";
            this.VipCard_ID.Name = "VipCard_ID";
            this.VipCard_ID.ReadOnly = true;
            this.VipCard_ID.Visible = false;
            // 
            // VipCardCode
            // 
            this.VipCardCode.DataPropertyName = "VipCardCode";
            this.VipCardCode.HeaderText = "会员卡号";
            this.VipCardCode.Name = "VipCardCode";
            this.VipCardCode.ReadOnly = true;
            // 
            // EFullName
            // 
            this.EFullName.DataPropertyName = "EFullName";
            this.EFullName.HeaderText = "持卡人";
            this.EFullName.Name = "EFullName";
            this.EFullName.ReadOnly = true;
            // 
            // tel
            // 
            this.tel.DataPropertyName = "tel";
            this.tel.HeaderText = "电话";
            this.tel.Name = "tel";
            this.tel.ReadOnly = true;
            // 
            // comment
            // 
            this.comment.DataPropertyName = "comment";
            this.comment.HeaderText = "备注";
            this.comment.Name = "comment";
            this.comment.ReadOnly = true;
            // 
            // isCz
            // 
            this.isCz.DataPropertyName = "isCz";
            this.isCz.HeaderText = "是否储值";
            this.isCz.Name = "isCz";
            this.isCz.ReadOnly = true;
            // 
            // isJf
            // 
            this.isJf.DataPropertyName = "isJf";
            this.isJf.HeaderText = "是否积分";
            this.isJf.Name = "isJf";
            this.isJf.ReadOnly = true;
            // 
            // VipCardFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(529, 386);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dataGridViewPos1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "VipCardFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "会员卡选择";
            this.Load += new System.EventHandler(this.VipCardFrm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VipCardFrm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).EndInit();
            this.ResumeLayout(false);

        }

        private ZalneVio.Controls.DataGridViewPos dataGridViewPos1;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn VipCard_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn VipCardCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn EFullName;
        private System.Windows.Forms.DataGridViewTextBoxColumn tel;
        private System.Windows.Forms.DataGridViewTextBoxColumn comment;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isCz;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isJf;
    }
}
