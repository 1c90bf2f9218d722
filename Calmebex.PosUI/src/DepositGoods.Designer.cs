using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    partial class DepositGoods
    {
        private PanelPos panelPos1;
        private LabelPos lblTitle;
        private PanelPos panelPos3;
        private TextBoxPos txtGoods;
        private LabelPos labelPos2;
        private ButtonPos BtnQuery;
        private TextBoxPos txtDepositPerson;
        private LabelPos lblDepositPerson;
        private PanelPos panelPos6;
        private ButtonPos BtnOk;
        private ButtonPos BtnBackBill;
        private ButtonPos btnCancel;
        private DataGridViewPos DetailGrid;
        private PanelPos panelPos2;
        private LabelPos lblBillId;
        private DataGridViewTextBoxColumn PID;
        private DataGridViewTextBoxColumn BaseUnitId;
        private DataGridViewTextBoxColumn UnitRate;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn UnitID;
        private DataGridViewCheckBoxColumn ckAll;
        private DataGridViewTextBoxColumn UserCode;
        private DataGridViewTextBoxColumn FullName;
        private DataGridViewTextBoxColumn Standard;
        private DataGridViewTextBoxColumn type;
        private DataGridViewTextBoxColumn BarCode;
        private DataGridViewTextBoxColumn UnitsName;
        private DataGridViewTextBoxColumn Price;
        private DataGridViewTextBoxColumn Total;
        private DataGridViewTextBoxColumn saleqty;
        private DataGridViewTextBoxColumn depositqty;
        private DataGridViewTextBoxColumn pickedupqty;
        private DataGridViewTextBoxColumn remainqty;
        private DataGridViewTextBoxColumn depositedqty;
        private DataGridViewTextBoxColumn depositprice;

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
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DepositGoods));
            this.panelPos1 = new PanelPos();
            this.lblTitle = new LabelPos();
            this.panelPos3 = new PanelPos();
            this.lblBillId = new LabelPos();
            this.txtGoods = new TextBoxPos();
            this.labelPos2 = new LabelPos();
            this.BtnQuery = new ButtonPos();
            this.txtDepositPerson = new TextBoxPos();
            this.lblDepositPerson = new LabelPos();
            this.panelPos6 = new PanelPos();
            this.BtnOk = new ButtonPos();
            this.BtnBackBill = new ButtonPos();
            this.btnCancel = new ButtonPos();
            this.DetailGrid = new DataGridViewPos();
            this.panelPos2 = new PanelPos();
            this.PID = new DataGridViewTextBoxColumn();
            this.BaseUnitId = new DataGridViewTextBoxColumn();
            this.UnitRate = new DataGridViewTextBoxColumn();
            this.ID = new DataGridViewTextBoxColumn();
            this.UnitID = new DataGridViewTextBoxColumn();
            this.ckAll = new DataGridViewCheckBoxColumn();
            this.UserCode = new DataGridViewTextBoxColumn();
            this.FullName = new DataGridViewTextBoxColumn();
            this.Standard = new DataGridViewTextBoxColumn();
            this.type = new DataGridViewTextBoxColumn();
            this.BarCode = new DataGridViewTextBoxColumn();
            this.UnitsName = new DataGridViewTextBoxColumn();
            this.Price = new DataGridViewTextBoxColumn();
            this.Total = new DataGridViewTextBoxColumn();
            this.saleqty = new DataGridViewTextBoxColumn();
            this.depositqty = new DataGridViewTextBoxColumn();
            this.pickedupqty = new DataGridViewTextBoxColumn();
            this.remainqty = new DataGridViewTextBoxColumn();
            this.depositedqty = new DataGridViewTextBoxColumn();
            this.depositprice = new DataGridViewTextBoxColumn();
            this.panelPos1.SuspendLayout();
            this.panelPos3.SuspendLayout();
            this.panelPos6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DetailGrid)).BeginInit();
            this.panelPos2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPos1
            // 
            this.panelPos1.BorderColor = Color.Empty;
            this.panelPos1.BorderVisible = true;
            this.panelPos1.Controls.Add(this.lblTitle);
            this.panelPos1.Location = new Point(3, 3);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new Size(792, 36);
            this.panelPos1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("宋体", 15F);
            this.lblTitle.ForeColor = Color.Black;
            this.lblTitle.Location = new Point(325, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(129, 20);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "寄存商品选择";
            // 
            // panelPos3
            // 
            this.panelPos3.BorderColor = Color.Empty;
            this.panelPos3.BorderVisible = true;
            this.panelPos3.Controls.Add(this.lblBillId);
            this.panelPos3.Controls.Add(this.txtGoods);
            this.panelPos3.Controls.Add(this.labelPos2);
            this.panelPos3.Controls.Add(this.BtnQuery);
            this.panelPos3.Location = new Point(3, 8);
            this.panelPos3.Name = "panelPos3";
            this.panelPos3.Size = new Size(786, 33);
            this.panelPos3.TabIndex = 0;
            // 
            // lblBillId
            // 
            this.lblBillId.Font = new Font("宋体", 10F);
            this.lblBillId.Location = new Point(702, 10);
            this.lblBillId.Name = "lblBillId";
            this.lblBillId.Size = new Size(84, 14);
            this.lblBillId.TabIndex = 7;
            this.lblBillId.Text = "原单ID：不显示";
            this.lblBillId.Visible = false;
            // 
            // txtGoods
            // 
            this.txtGoods.BorderStyle = BorderStyle.FixedSingle;
            this.txtGoods.Font = new Font("宋体", 10F);
            this.txtGoods.Location = new Point(163, 8);
            this.txtGoods.Name = "txtGoods";
            this.txtGoods.Size = new Size(422, 23);
            this.txtGoods.TabIndex = 6;
            this.txtGoods.WaterMarkText = null;
            this.txtGoods.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelPos2
            // 
            this.labelPos2.Font = new Font("宋体", 10F);
            this.labelPos2.Location = new Point(72, 11);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new Size(84, 14);
            this.labelPos2.TabIndex = 5;
            this.labelPos2.Text = "商品查询：";
            // 
            // BtnQuery
            // 
            this.BtnQuery.AutoBackGroungIamge = false;
            this.BtnQuery.BackColor = Color.FromArgb(160, 160, 160);
            this.BtnQuery.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.BtnQuery.BackgroundImageLayout = ImageLayout.Stretch;
            this.BtnQuery.FlatAppearance.BorderSize = 0;
            this.BtnQuery.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.BtnQuery.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.BtnQuery.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.BtnQuery.FlatStyle = FlatStyle.Flat;
            this.BtnQuery.ForeColor = Color.FromArgb(75, 75, 75);
            this.BtnQuery.Location = new Point(610, 7);
            this.BtnQuery.Name = "BtnQuery";
            this.BtnQuery.Size = new Size(75, 28);
            this.BtnQuery.TabIndex = 4;
            this.BtnQuery.Text = "查询";
            this.BtnQuery.UseVisualStyleBackColor = false;
            this.BtnQuery.Click += new System.EventHandler(this.BtnQuery_Click);
            // 
            // txtDepositPerson
            // 
            this.txtDepositPerson.BorderStyle = BorderStyle.FixedSingle;
            this.txtDepositPerson.Font = new Font("宋体", 10F);
            this.txtDepositPerson.Location = new Point(153, 13);
            this.txtDepositPerson.MaxLength = 200;
            this.txtDepositPerson.Name = "txtDepositPerson";
            this.txtDepositPerson.Size = new Size(136, 23);
            this.txtDepositPerson.TabIndex = 1;
            this.txtDepositPerson.WaterMarkText = null;
            this.txtDepositPerson.WaterMarkTextColor = Color.DarkGray;
            // 
            // lblDepositPerson
            // 
            this.lblDepositPerson.Font = new Font("宋体", 10F);
            this.lblDepositPerson.Location = new Point(64, 16);
            this.lblDepositPerson.Name = "lblDepositPerson";
            this.lblDepositPerson.Size = new Size(88, 14);
            this.lblDepositPerson.TabIndex = 0;
            this.lblDepositPerson.Text = "寄存人员：";
            // 
            // panelPos6
            // 
            this.panelPos6.BorderColor = Color.Empty;
            this.panelPos6.BorderVisible = true;
            this.panelPos6.Controls.Add(this.BtnOk);
            this.panelPos6.Controls.Add(this.BtnBackBill);
            this.panelPos6.Controls.Add(this.btnCancel);
            this.panelPos6.Controls.Add(this.lblDepositPerson);
            this.panelPos6.Controls.Add(this.txtDepositPerson);
            this.panelPos6.Location = new Point(9, 405);
            this.panelPos6.Name = "panelPos6";
            this.panelPos6.Size = new Size(773, 41);
            this.panelPos6.TabIndex = 3;
            // 
            // BtnOk
            // 
            this.BtnOk.AutoBackGroungIamge = false;
            this.BtnOk.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.BtnOk.BackgroundImageLayout = ImageLayout.Stretch;
            this.BtnOk.FlatAppearance.BorderSize = 0;
            this.BtnOk.FlatStyle = FlatStyle.Flat;
            this.BtnOk.ForeColor = Color.FromArgb(75, 75, 75);
            this.BtnOk.Location = new Point(575, 8);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new Size(80, 33);
            this.BtnOk.TabIndex = 6;
            this.BtnOk.Text = "确  定";
            this.BtnOk.UseVisualStyleBackColor = false;
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // BtnBackBill
            // 
            this.BtnBackBill.AutoBackGroungIamge = false;
            this.BtnBackBill.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.BtnBackBill.BackgroundImageLayout = ImageLayout.Stretch;
            this.BtnBackBill.FlatAppearance.BorderSize = 0;
            this.BtnBackBill.FlatStyle = FlatStyle.Flat;
            this.BtnBackBill.ForeColor = Color.FromArgb(75, 75, 75);
            this.BtnBackBill.Location = new Point(324, 8);
            this.BtnBackBill.Name = "BtnBackBill";
            this.BtnBackBill.Size = new Size(85, 33);
            this.BtnBackBill.TabIndex = 5;
            this.BtnBackBill.Text = "全  选";
            this.BtnBackBill.UseVisualStyleBackColor = false;
            this.BtnBackBill.Click += new System.EventHandler(this.BtnBackBill_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoBackGroungIamge = false;
            this.btnCancel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.ForeColor = Color.FromArgb(75, 75, 75);
            this.btnCancel.Location = new Point(452, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 33);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取  消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DetailGrid
            // 
            this.DetailGrid.AllowUserToAddRows = false;
            this.DetailGrid.AllowUserToDeleteRows = false;
            this.DetailGrid.BackgroundColor = Color.FromArgb(250, 250, 250);
            this.DetailGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.DetailGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = Color.FromArgb(153, 153, 153);
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = Color.White;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.DetailGrid.ColumnHeadersDefaultCellStyle = headerStyle;
            this.DetailGrid.ColumnHeadersHeight = 35;
            this.DetailGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DetailGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.PID,
            this.BaseUnitId,
            this.UnitRate,
            this.ID,
            this.UnitID,
            this.ckAll,
            this.UserCode,
            this.FullName,
            this.Standard,
            this.type,
            this.BarCode,
            this.UnitsName,
            this.Price,
            this.Total,
            this.saleqty,
            this.depositqty,
            this.pickedupqty,
            this.remainqty,
            this.depositedqty,
            this.depositprice});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = Color.WhiteSmoke;
            cellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = Color.FromArgb(1, 1, 1);
            cellStyle.SelectionBackColor = Color.FromArgb(230, 230, 230);
            cellStyle.SelectionForeColor = Color.FromArgb(1, 1, 1);
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.DetailGrid.DefaultCellStyle = cellStyle;
            this.DetailGrid.EnableHeadersVisualStyles = false;
            this.DetailGrid.GridColor = SystemColors.ControlLight;
            this.DetailGrid.IsSumColumns = false;
            this.DetailGrid.Location = new Point(5, 55);
            this.DetailGrid.MouseOverHighColor = Color.LightSkyBlue;
            this.DetailGrid.Name = "DetailGrid";
            this.DetailGrid.RowTemplate.Height = 23;
            this.DetailGrid.Size = new Size(785, 342);
            this.DetailGrid.SumColumnName = null;
            this.DetailGrid.SumControlName = null;
            this.DetailGrid.SummaryColumnsList = ((List<string>)(resources.GetObject("DetailGrid.SummaryColumnsList")));
            this.DetailGrid.TabIndex = 2;
            this.DetailGrid.CellContentClick += new DataGridViewCellEventHandler(this.DetailGrid_CellContentClick);
            this.DetailGrid.CellEndEdit += new DataGridViewCellEventHandler(this.DetailGrid_CellEndEdit);
            this.DetailGrid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.DetailGrid_EditingControlShowing);
            // 
            // panelPos2
            // 
            this.panelPos2.BorderColor = Color.Empty;
            this.panelPos2.BorderVisible = true;
            this.panelPos2.Controls.Add(this.DetailGrid);
            this.panelPos2.Controls.Add(this.panelPos6);
            this.panelPos2.Controls.Add(this.panelPos3);
            this.panelPos2.Location = new Point(3, 42);
            this.panelPos2.Name = "panelPos2";
            this.panelPos2.Size = new Size(792, 463);
            this.panelPos2.TabIndex = 1;
            // 
            // PID
            // 
            this.PID.DataPropertyName = "PID";
            this.PID.HeaderText = "PID";
            this.PID.Name = "PID";
            this.PID.Visible = false;
            // 
            // BaseUnitId
            // 
            this.BaseUnitId.HeaderText = "基本单位id";
            this.BaseUnitId.Name = "BaseUnitId";
            this.BaseUnitId.Visible = false;
            // 
            // UnitRate
            // 
            this.UnitRate.HeaderText = "单位换算率";
            this.UnitRate.Name = "UnitRate";
            this.UnitRate.Visible = false;
            // 
            // ID
            // 
            this.ID.HeaderText = "明细行ID";
            this.ID.Name = "ID";
            this.ID.Visible = false;
            // 
            // UnitID
            // 
            this.UnitID.HeaderText = "商品单位ID";
            this.UnitID.Name = "UnitID";
            this.UnitID.Visible = false;
            // 
            // ckAll
            // 
            this.ckAll.DataPropertyName = "ckAll";
            this.ckAll.HeaderText = "选择";
            this.ckAll.Name = "ckAll";
            this.ckAll.Resizable = DataGridViewTriState.False;
            this.ckAll.Width = 40;
            // 
            // UserCode
            // 
            this.UserCode.DataPropertyName = "UserCode";
            this.UserCode.HeaderText = "商品编号";
            this.UserCode.Name = "UserCode";
            this.UserCode.ReadOnly = true;
            this.UserCode.Width = 80;
            // 
            // FullName
            // 
            this.FullName.DataPropertyName = "FullName";
            this.FullName.HeaderText = "商品名称";
            this.FullName.Name = "FullName";
            this.FullName.ReadOnly = true;
            this.FullName.Width = 80;
            // 
            // Standard
            // 
            this.Standard.DataPropertyName = "Standard";
            this.Standard.HeaderText = "规格";
            this.Standard.Name = "Standard";
            this.Standard.ReadOnly = true;
            this.Standard.Width = 60;
            // 
            // type
            // 
            this.type.DataPropertyName = "type";
            this.type.HeaderText = "型号";
            this.type.Name = "type";
            this.type.Width = 60;
            // 
            // BarCode
            // 
            this.BarCode.HeaderText = "商品条码";
            this.BarCode.Name = "BarCode";
            this.BarCode.ReadOnly = true;
            // 
            // UnitsName
            // 
            this.UnitsName.HeaderText = "计量单位";
            this.UnitsName.Name = "UnitsName";
            this.UnitsName.ReadOnly = true;
            // 
            // Price
            // 
            this.Price.DataPropertyName = "Price";
            this.Price.HeaderText = "售价";
            this.Price.Name = "Price";
            this.Price.ReadOnly = true;
            this.Price.Visible = false;
            this.Price.Width = 80;
            // 
            // Total
            // 
            this.Total.DataPropertyName = "Total";
            this.Total.HeaderText = "销售金额";
            this.Total.Name = "Total";
            this.Total.ReadOnly = true;
            this.Total.Width = 80;
            // 
            // saleqty
            // 
            this.saleqty.HeaderText = "数量";
            this.saleqty.Name = "saleqty";
            this.saleqty.ReadOnly = true;
            // 
            // depositqty
            // 
            this.depositqty.HeaderText = "本次寄存数量";
            this.depositqty.Name = "depositqty";
            this.depositqty.Width = 120;
            // 
            // pickedupqty
            // 
            this.pickedupqty.HeaderText = "已取货数量";
            this.pickedupqty.Name = "pickedupqty";
            this.pickedupqty.Visible = false;
            // 
            // remainqty
            // 
            this.remainqty.DataPropertyName = "remainqty";
            this.remainqty.HeaderText = "可寄存数量";
            this.remainqty.Name = "remainqty";
            this.remainqty.ReadOnly = true;
            // 
            // depositedqty
            // 
            this.depositedqty.HeaderText = "已寄存数量";
            this.depositedqty.Name = "depositedqty";
            this.depositedqty.ReadOnly = true;
            // 
            // depositprice
            // 
            this.depositprice.HeaderText = "寄存金额";
            this.depositprice.Name = "depositprice";
            this.depositprice.ReadOnly = true;
            // 
            // DepositGoods
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(801, 521);
            this.ControlBox = false;
            this.Controls.Add(this.panelPos2);
            this.Controls.Add(this.panelPos1);
            this.KeyPreview = true;
            this.Name = "DepositGoods";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = " ";
            this.Load += new System.EventHandler(this.DepositGoods_Load);
            this.KeyDown += new KeyEventHandler(this.DepositGoods_KeyDown);
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.panelPos3.ResumeLayout(false);
            this.panelPos3.PerformLayout();
            this.panelPos6.ResumeLayout(false);
            this.panelPos6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DetailGrid)).EndInit();
            this.panelPos2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
