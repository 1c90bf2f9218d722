namespace Calmebex.PosUI
{
    partial class PtypeDeliveryStatForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PtypeDeliveryStatForm));
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.txtEtype = new ZalneVio.Controls.TextBoxPos();
            this.txtPtype = new ZalneVio.Controls.TextBoxPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnQuery = new System.Windows.Forms.Button();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.labelPos8 = new ZalneVio.Controls.LabelPos();
            this.dataGridViewPos1 = new ZalneVio.Controls.DataGridViewPos();
            this.usercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.applyqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deliveryqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deliverytotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checktotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkprice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backtotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.onwayqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.onwaytotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtInktype = new ZalneVio.Controls.TextBoxPos();
            this.txtOutktype = new ZalneVio.Controls.TextBoxPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.panelPos1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelPos1
            // 
            this.panelPos1.BackColor = System.Drawing.Color.White;
            this.panelPos1.BorderColor = System.Drawing.Color.Empty;
            this.panelPos1.BorderVisible = true;
            this.panelPos1.Controls.Add(this.txtEtype);
            this.panelPos1.Controls.Add(this.txtPtype);
            this.panelPos1.Controls.Add(this.labelPos4);
            this.panelPos1.Controls.Add(this.labelPos5);
            this.panelPos1.Controls.Add(this.btnCancel);
            this.panelPos1.Controls.Add(this.btnExport);
            this.panelPos1.Controls.Add(this.btnQuery);
            this.panelPos1.Controls.Add(this.dateTimePicker2);
            this.panelPos1.Controls.Add(this.dateTimePicker1);
            this.panelPos1.Controls.Add(this.labelPos8);
            this.panelPos1.Controls.Add(this.dataGridViewPos1);
            this.panelPos1.Controls.Add(this.txtInktype);
            this.panelPos1.Controls.Add(this.txtOutktype);
            this.panelPos1.Controls.Add(this.labelPos3);
            this.panelPos1.Controls.Add(this.labelPos2);
            this.panelPos1.Controls.Add(this.labelPos1);
            this.panelPos1.Location = new System.Drawing.Point(6, 27);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(770, 501);
            this.panelPos1.TabIndex = 0;
            // 
            // txtEtype
            // 
            this.txtEtype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEtype.Font = new System.Drawing.Font("宋体", 12F);
            this.txtEtype.Location = new System.Drawing.Point(285, 36);
            this.txtEtype.Name = "txtEtype";
            this.txtEtype.Size = new System.Drawing.Size(125, 26);
            this.txtEtype.TabIndex = 40;
            this.txtEtype.WaterMarkText = null;
            this.txtEtype.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtEtype.TextChanged += new System.EventHandler(this.txtEtype_TextChanged_1);
            this.txtEtype.DoubleClick += new System.EventHandler(this.txtEtype_DoubleClick);
            this.txtEtype.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEtype_KeyPress);
            // 
            // txtPtype
            // 
            this.txtPtype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPtype.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPtype.Location = new System.Drawing.Point(75, 36);
            this.txtPtype.Name = "txtPtype";
            this.txtPtype.Size = new System.Drawing.Size(137, 26);
            this.txtPtype.TabIndex = 39;
            this.txtPtype.WaterMarkText = null;
            this.txtPtype.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(152)))), ((int)(((byte)(152)))));
            this.labelPos4.Location = new System.Drawing.Point(227, 43);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(53, 12);
            this.labelPos4.TabIndex = 38;
            this.labelPos4.Text = "经 手 人";
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(152)))), ((int)(((byte)(152)))));
            this.labelPos5.Location = new System.Drawing.Point(15, 43);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(53, 12);
            this.labelPos5.TabIndex = 37;
            this.labelPos5.Text = "商品编号";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(157)))), ((int)(((byte)(157)))));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(413, 455);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 37);
            this.btnCancel.TabIndex = 36;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(181)))), ((int)(((byte)(90)))));
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExport.ForeColor = System.Drawing.Color.White;
            this.btnExport.Location = new System.Drawing.Point(217, 455);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(110, 37);
            this.btnExport.TabIndex = 32;
            this.btnExport.Text = "导出EXCEL";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(179)))), ((int)(((byte)(179)))));
            this.btnQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.White;
            this.btnQuery.Location = new System.Drawing.Point(643, 75);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(110, 28);
            this.btnQuery.TabIndex = 31;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = false;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Font = new System.Drawing.Font("宋体", 12F);
            this.dateTimePicker2.Location = new System.Drawing.Point(621, 36);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(132, 26);
            this.dateTimePicker2.TabIndex = 30;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Font = new System.Drawing.Font("宋体", 12F);
            this.dateTimePicker1.Location = new System.Drawing.Point(444, 36);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(139, 26);
            this.dateTimePicker1.TabIndex = 29;
            // 
            // labelPos8
            // 
            this.labelPos8.AutoSize = true;
            this.labelPos8.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(152)))), ((int)(((byte)(152)))));
            this.labelPos8.Location = new System.Drawing.Point(594, 45);
            this.labelPos8.Name = "labelPos8";
            this.labelPos8.Size = new System.Drawing.Size(20, 19);
            this.labelPos8.TabIndex = 28;
            this.labelPos8.Text = "~";
            this.labelPos8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataGridViewPos1
            // 
            this.dataGridViewPos1.AllowUserToAddRows = false;
            this.dataGridViewPos1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(152)))), ((int)(((byte)(152)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridViewPos1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewPos1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dataGridViewPos1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewPos1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPos1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewPos1.ColumnHeadersHeight = 30;
            this.dataGridViewPos1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.usercode,
            this.fullname,
            this.unit,
            this.applyqty,
            this.deliveryqty,
            this.deliverytotal,
            this.checkqty,
            this.checktotal,
            this.checkprice,
            this.backqty,
            this.backtotal,
            this.onwayqty,
            this.onwaytotal});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPos1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewPos1.EnableHeadersVisualStyles = false;
            this.dataGridViewPos1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.dataGridViewPos1.IsSumColumns = false;
            this.dataGridViewPos1.Location = new System.Drawing.Point(17, 114);
            this.dataGridViewPos1.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dataGridViewPos1.Name = "dataGridViewPos1";
            this.dataGridViewPos1.ReadOnly = true;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(152)))), ((int)(((byte)(152)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridViewPos1.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewPos1.RowTemplate.Height = 23;
            this.dataGridViewPos1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPos1.Size = new System.Drawing.Size(737, 326);
            this.dataGridViewPos1.SumColumnName = null;
            this.dataGridViewPos1.SumControlName = null;
            this.dataGridViewPos1.SummaryColumnsList = ((System.Collections.Generic.List<string>)(resources.GetObject("dataGridViewPos1.SummaryColumnsList")));
            this.dataGridViewPos1.TabIndex = 14;
            // 
            // usercode
            // 
            this.usercode.DataPropertyName = "UserCode";
            this.usercode.HeaderText = "商品编号";
            this.usercode.Name = "usercode";
            this.usercode.ReadOnly = true;
            // 
            // fullname
            // 
            this.fullname.DataPropertyName = "fullname";
            this.fullname.HeaderText = "商品名称";
            this.fullname.Name = "fullname";
            this.fullname.ReadOnly = true;
            // 
            // unit
            // 
            this.unit.DataPropertyName = "unit";
            this.unit.HeaderText = "基本单位";
            this.unit.Name = "unit";
            this.unit.ReadOnly = true;
            // 
            // applyqty
            // 
            this.applyqty.DataPropertyName = "ApplyQty";
            this.applyqty.HeaderText = "要货数量";
            this.applyqty.Name = "applyqty";
            this.applyqty.ReadOnly = true;
            // 
            // deliveryqty
            // 
            this.deliveryqty.DataPropertyName = "DeliveryQty";
            this.deliveryqty.HeaderText = "配送数量";
            this.deliveryqty.Name = "deliveryqty";
            this.deliveryqty.ReadOnly = true;
            // 
            // deliverytotal
            // 
            this.deliverytotal.DataPropertyName = "DeliveryTotal";
            this.deliverytotal.HeaderText = "配送金额";
            this.deliverytotal.Name = "deliverytotal";
            this.deliverytotal.ReadOnly = true;
            // 
            // checkqty
            // 
            this.checkqty.DataPropertyName = "CheckQty";
            this.checkqty.HeaderText = "验收入库数量";
            this.checkqty.Name = "checkqty";
            this.checkqty.ReadOnly = true;
            // 
            // checktotal
            // 
            this.checktotal.DataPropertyName = "CheckTotal";
            this.checktotal.HeaderText = "验收入库金额";
            this.checktotal.Name = "checktotal";
            this.checktotal.ReadOnly = true;
            // 
            // checkprice
            // 
            this.checkprice.DataPropertyName = "CheckPrice";
            this.checkprice.HeaderText = "验收入库均价";
            this.checkprice.Name = "checkprice";
            this.checkprice.ReadOnly = true;
            // 
            // backqty
            // 
            this.backqty.DataPropertyName = "BackQty";
            this.backqty.HeaderText = "退货数量";
            this.backqty.Name = "backqty";
            this.backqty.ReadOnly = true;
            // 
            // backtotal
            // 
            this.backtotal.DataPropertyName = "BackTotal";
            this.backtotal.HeaderText = "退货金额";
            this.backtotal.Name = "backtotal";
            this.backtotal.ReadOnly = true;
            // 
            // onwayqty
            // 
            this.onwayqty.DataPropertyName = "OnWayQty";
            this.onwayqty.HeaderText = "在途数量";
            this.onwayqty.Name = "onwayqty";
            this.onwayqty.ReadOnly = true;
            // 
            // onwaytotal
            // 
            this.onwaytotal.DataPropertyName = "OnWayTotal";
            this.onwaytotal.HeaderText = "在途金额";
            this.onwaytotal.Name = "onwaytotal";
            this.onwaytotal.ReadOnly = true;
            // 
            // txtInktype
            // 
            this.txtInktype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtInktype.Font = new System.Drawing.Font("宋体", 12F);
            this.txtInktype.Location = new System.Drawing.Point(285, 75);
            this.txtInktype.Name = "txtInktype";
            this.txtInktype.Size = new System.Drawing.Size(125, 26);
            this.txtInktype.TabIndex = 9;
            this.txtInktype.WaterMarkText = null;
            this.txtInktype.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtInktype.TextChanged += new System.EventHandler(this.txtInktype_TextChanged);
            this.txtInktype.DoubleClick += new System.EventHandler(this.txtInktype_DoubleClick);
            this.txtInktype.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInktype_KeyPress);
            // 
            // txtOutktype
            // 
            this.txtOutktype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOutktype.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOutktype.Location = new System.Drawing.Point(75, 75);
            this.txtOutktype.Name = "txtOutktype";
            this.txtOutktype.Size = new System.Drawing.Size(137, 26);
            this.txtOutktype.TabIndex = 8;
            this.txtOutktype.WaterMarkText = null;
            this.txtOutktype.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtOutktype.TextChanged += new System.EventHandler(this.txtOutktype_TextChanged);
            this.txtOutktype.DoubleClick += new System.EventHandler(this.txtOutktype_DoubleClick);
            this.txtOutktype.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOutktype_KeyPress);
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(152)))), ((int)(((byte)(152)))));
            this.labelPos3.Location = new System.Drawing.Point(227, 82);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(53, 12);
            this.labelPos3.TabIndex = 4;
            this.labelPos3.Text = "要货仓库";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(152)))), ((int)(((byte)(152)))));
            this.labelPos2.Location = new System.Drawing.Point(15, 82);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(53, 12);
            this.labelPos2.TabIndex = 3;
            this.labelPos2.Text = "出库仓库";
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.Location = new System.Drawing.Point(338, 3);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(132, 27);
            this.labelPos1.TabIndex = 2;
            this.labelPos1.Text = "商品配送统计";
            // 
            // PtypeDeliveryStatForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(782, 534);
            this.ControlBox = false;
            this.Controls.Add(this.panelPos1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PtypeDeliveryStatForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.DeliveryApplyForm_Load);
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).EndInit();
            this.ResumeLayout(false);

        }

        private ZalneVio.Controls.PanelPos panelPos1;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.TextBoxPos txtInktype;
        private ZalneVio.Controls.TextBoxPos txtOutktype;
        private ZalneVio.Controls.DataGridViewPos dataGridViewPos1;
        private ZalneVio.Controls.LabelPos labelPos8;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnExport;
        private ZalneVio.Controls.TextBoxPos txtEtype;
        private ZalneVio.Controls.TextBoxPos txtPtype;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.LabelPos labelPos5;
        private System.Windows.Forms.DataGridViewTextBoxColumn usercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn applyqty;
        private System.Windows.Forms.DataGridViewTextBoxColumn deliveryqty;
        private System.Windows.Forms.DataGridViewTextBoxColumn deliverytotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn checkqty;
        private System.Windows.Forms.DataGridViewTextBoxColumn checktotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn checkprice;
        private System.Windows.Forms.DataGridViewTextBoxColumn backqty;
        private System.Windows.Forms.DataGridViewTextBoxColumn backtotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn onwayqty;
        private System.Windows.Forms.DataGridViewTextBoxColumn onwaytotal;
    }
}
