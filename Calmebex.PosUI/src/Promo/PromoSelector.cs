/*
 * Shows a modal list of promotion schemes, one grid row per row of the DataTable passed in, and
 * lets the cashier pick one. Each grid row keeps its source DataRow in Tag. OK, Enter or a
 * double-click copies the current row's DataRow to SelectedPromo and closes with DialogResult.OK.
 * Escape or Cancel closes with DialogResult.Cancel and leaves SelectedPromo null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.UIHelper;
using ZalneVio.Controls;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销方案列表：选择当前单据要执行的促销方案
    /// </summary>
    public class PromoSelector : SkinForm
    {
        private HotKey hotKey = new HotKey();
        private DataGridViewPos dgvPromo;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;

        public PromoSelector(DataTable promoList)
        {
            InitializeComponent();
            foreach (DataRow promo in promoList.Rows)
            {
                // Rows.Add() returns the new row's index, which is used to fetch that row and fill
                // its cells by column name; the names must match the columns built in
                // InitializeComponent.
                DataGridViewRow row = this.dgvPromo.Rows[this.dgvPromo.Rows.Add()];
                row.Cells["billcode"].Value = promo["billcode"];
                row.Cells["fullname"].Value = promo["fullname"];
                row.Cells["promostyle"].Value = PromoHelper.GetPromoStyleName(promo);
                row.Tag = promo;
            }
            hotKey.FormObj = this;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Enter, () => { this.btnOk_Click(null, null); });
            hotKey.RegisterHotKey(Keys.Escape, () => { this.btnCancel_Click(null, null); });
            UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
        }

        /// <summary>
        /// 选中的促销方案
        /// </summary>
        public DataRow SelectedPromo { get; private set; }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With an empty list there is no current row, so the dialog stays open and
            // SelectedPromo stays null.
            if (this.dgvPromo.CurrentRow == null) return;
            SelectedPromo = (DataRow)this.dgvPromo.CurrentRow.Tag;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.dgvPromo = new DataGridViewPos();
            this.btnOk = new ButtonPos();
            this.btnCancel = new ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPromo)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPromo
            // 
            this.dgvPromo.AllowUserToAddRows = false;
            this.dgvPromo.AllowUserToDeleteRows = false;
            this.dgvPromo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPromo.BackgroundColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dgvPromo.ColumnHeadersHeight = 30;
            this.dgvPromo.Columns.Add(new DataGridViewTextBoxColumn() { Name = "billcode", HeaderText = "促销编号", SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvPromo.Columns.Add(new DataGridViewTextBoxColumn() { Name = "fullname", HeaderText = "促销名称", SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvPromo.Columns.Add(new DataGridViewTextBoxColumn() { Name = "promostyle", HeaderText = "促销方式", SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvPromo.IsSumColumns = false;
            this.dgvPromo.Location = new System.Drawing.Point(6, 36);
            this.dgvPromo.MultiSelect = false;
            this.dgvPromo.ReadOnly = true;
            this.dgvPromo.RowHeadersVisible = false;
            this.dgvPromo.RowTemplate.Height = 30;
            this.dgvPromo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvPromo.Size = new System.Drawing.Size(560, 280);
            this.dgvPromo.CellDoubleClick += delegate { this.btnOk_Click(null, null); };
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnOk.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("宋体", 18F);
            this.btnOk.Location = new System.Drawing.Point(416, 326);
            this.btnOk.Size = new System.Drawing.Size(150, 45);
            this.btnOk.Text = "确  定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 18F);
            this.btnCancel.Location = new System.Drawing.Point(240, 326);
            this.btnCancel.Size = new System.Drawing.Size(135, 45);
            this.btnCancel.Text = "取  消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // PromoSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(572, 380);
            this.Controls.Add(this.dgvPromo);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "促销方案";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPromo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
