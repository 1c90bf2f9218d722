/*
 * Modal picker for a free item of a goods record. The constructor binds the grid to
 * PtypeManager.GetFreeItems for the given id and source. Enter, a double-click and 确定 all go
 * through btnOk_Click, which copies the current row's id and fullname into returnvalue and closes
 * with OK. Escape and 取消 close with Cancel and leave returnvalue empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.UIHelper;
using ZalneVio.Controls;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 自由项选择：自由项管理的商品加入零售单时选择自由项
    /// </summary>
    public class FreeCustomItemSelector : SkinForm
    {
        /// <summary>
        /// 选中的自由项：itemid，itemname
        /// </summary>
        public Dictionary<string, object> returnvalue = new Dictionary<string, object>();
        private HotKey hotKey = new HotKey();
        private DataGridViewPos dgvItem;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;

        public FreeCustomItemSelector(int customitemid, int customitemfrom)
        {
            InitializeComponent();
            // Because AutoGenerateColumns is false, only usercode and fullname are shown, while id
            // still lives on the bound row.
            this.dgvItem.DataSource = PtypeManager.GetFreeItems(customitemid, customitemfrom);
            hotKey.FormObj = this;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Enter, () => { this.btnOk_Click(null, null); });
            hotKey.RegisterHotKey(Keys.Escape, () => { this.btnCancel_Click(null, null); });
            UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no current row, for example an empty list, nothing is returned and the dialog
            // stays open.
            if (this.dgvItem.CurrentRow == null) return;
            // This cast needs the grid source to be a DataTable or DataView.
            DataRowView item = (DataRowView)this.dgvItem.CurrentRow.DataBoundItem;
            returnvalue["itemid"] = item["id"];
            returnvalue["itemname"] = item["fullname"];
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.dgvItem = new DataGridViewPos();
            this.btnOk = new ButtonPos();
            this.btnCancel = new ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvItem
            // 
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AutoGenerateColumns = false;
            this.dgvItem.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvItem.BackgroundColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dgvItem.ColumnHeadersHeight = 30;
            this.dgvItem.Columns.Add(new DataGridViewTextBoxColumn() { Name = "usercode", DataPropertyName = "usercode", HeaderText = "编号" });
            this.dgvItem.Columns.Add(new DataGridViewTextBoxColumn() { Name = "fullname", DataPropertyName = "fullname", HeaderText = "自由项" });
            this.dgvItem.IsSumColumns = false;
            this.dgvItem.Location = new System.Drawing.Point(6, 36);
            this.dgvItem.MultiSelect = false;
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowTemplate.Height = 30;
            this.dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.Size = new System.Drawing.Size(420, 260);
            this.dgvItem.CellDoubleClick += delegate { this.btnOk_Click(null, null); };
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnOk.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("宋体", 18F);
            this.btnOk.Location = new System.Drawing.Point(276, 306);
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
            this.btnCancel.Location = new System.Drawing.Point(100, 306);
            this.btnCancel.Size = new System.Drawing.Size(135, 45);
            this.btnCancel.Text = "取  消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FreeCustomItemSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(432, 360);
            this.Controls.Add(this.dgvItem);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "选择自由项";
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
