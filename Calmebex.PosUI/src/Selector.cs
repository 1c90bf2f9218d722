/*
 * Shows a modal list of salesmen fetched by Employee().GetSaleManWithCondition using the trimmed
 * filter text, and returns the one the user confirms. The list is filled once when the dialog
 * opens and again on each query. Confirming by the OK button, by a double-click on a row, or by
 * Enter outside the filter box copies the grid's current row into SelectedSaleMan and sets
 * DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalneVio.Controls;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.Touch.VKeyBoard;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 业务员（导购员）选择列表：按编号或姓名查找本地的业务员，确定后由 SelectedSaleMan 返回
    /// </summary>
    public class Selector : SkinForm
    {
        /// <summary>
        /// 业务员
        /// </summary>
        public class SaleMan
        {
            public string saleeid { get; set; }
            public string usercode { get; set; }
            public string fullname { get; set; }
        }

        /// <summary>
        /// 商品批次（批号、有效期、生产日期）
        /// </summary>
        public class Goodsnumber
        {
            public string goodsnumber { get; set; }
            public string validdate { get; set; }
            public string producedate { get; set; }
        }

        /// <summary>
        /// Its columns are named saleeid, usercode and fullname, and with AutoGenerateColumns off
        /// they bind only those properties; btnOk_Click reads the cells by these names.
        /// </summary>
        private DataGridViewPos dgvSaleMan;
        private TextBoxPos txtFilter;
        private ButtonPos btnFilter;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;

        /// <summary>
        /// 选中的业务员（确定后有值）
        /// </summary>
        public SaleMan SelectedSaleMan { get; private set; }

        public Selector()
        {
            InitializeComponent();
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            UIHelper.UICtrl.InitOkCancelClickedBg(null, btnFilter);
            VkManager.Bind(this, new List<Control> { txtFilter });
            // Runs the query with the filter box's current text, which is empty at this point, so
            // the grid has content when the dialog first appears.
            btnFilter_Click(null, null);
        }

        //查询
        private void btnFilter_Click(object sender, EventArgs e)
        {
            // The new data source replaces the old rows. Selecting row 0 and focusing the grid
            // means a following Enter is routed to btnOk_Click, so the first match can be
            // confirmed at once.
            dgvSaleMan.DataSource = new Employee().GetSaleManWithCondition(txtFilter.Text.Trim());
            if (dgvSaleMan.Rows.Count > 0)
            {
                dgvSaleMan.Rows[0].Selected = true;
                ActiveControl = dgvSaleMan;
            }
        }

        //确定：取当前行
        private void btnOk_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgvSaleMan.CurrentRow;
            // An empty grid has no current row; nothing is set and the dialog stays open.
            if (row == null) return;
            SelectedSaleMan = new SaleMan
            {
                saleeid = row.Cells["saleeid"].Value.ToString(),
                usercode = row.Cells["usercode"].Value.ToString(),
                fullname = row.Cells["fullname"].Value.ToString()
            };
            // Setting DialogResult closes the modal dialog, and the caller then reads
            // SelectedSaleMan.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs before the focused control handles the key, so Enter never reaches the grid's own
        /// Enter handling. Escape closes without setting SelectedSaleMan.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            if (keyData == Keys.Enter)
            {
                // 查询框里回车查询，其他位置回车确定
                if (txtFilter.Focused) btnFilter_Click(null, null);
                else btnOk_Click(null, null);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitializeComponent()
        {
            dgvSaleMan = new DataGridViewPos();
            txtFilter = new TextBoxPos();
            btnFilter = new ButtonPos();
            btnOk = new ButtonPos();
            btnCancel = new ButtonPos();
            Label title = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvSaleMan).BeginInit();
            SuspendLayout();

            title.AutoSize = true;
            title.Font = new Font("宋体", 18F, FontStyle.Bold);
            title.Location = new Point(150, 35);
            title.Text = "业务员选择列表";

            txtFilter.Font = new Font("宋体", 18F);
            txtFilter.BorderStyle = BorderStyle.FixedSingle;
            txtFilter.Location = new Point(15, 80);
            txtFilter.Size = new Size(340, 35);
            txtFilter.WaterMarkText = "编号/姓名";
            txtFilter.TabIndex = 0;

            btnFilter.Font = new Font("宋体", 15F);
            btnFilter.Location = new Point(365, 78);
            btnFilter.Size = new Size(120, 38);
            btnFilter.Text = "查询";
            btnFilter.Click += btnFilter_Click;

            dgvSaleMan.AllowUserToAddRows = false;
            dgvSaleMan.AllowUserToDeleteRows = false;
            dgvSaleMan.AutoGenerateColumns = false;
            dgvSaleMan.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvSaleMan.BackgroundColor = Color.FromArgb(250, 250, 250);
            dgvSaleMan.ColumnHeadersHeight = 30;
            dgvSaleMan.IsSumColumns = false;
            dgvSaleMan.Location = new Point(15, 130);
            dgvSaleMan.MultiSelect = false;
            dgvSaleMan.ReadOnly = true;
            dgvSaleMan.RowHeadersVisible = false;
            dgvSaleMan.RowTemplate.Height = 30;
            dgvSaleMan.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSaleMan.Size = new Size(470, 280);
            dgvSaleMan.TabIndex = 1;
            dgvSaleMan.Columns.Add(new DataGridViewTextBoxColumn { Name = "saleeid", DataPropertyName = "saleeid", Visible = false });
            dgvSaleMan.Columns.Add(new DataGridViewTextBoxColumn { Name = "usercode", DataPropertyName = "usercode", HeaderText = "业务员编号" });
            dgvSaleMan.Columns.Add(new DataGridViewTextBoxColumn { Name = "fullname", DataPropertyName = "fullname", HeaderText = "业务员姓名" });
            dgvSaleMan.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btnOk_Click(null, null); };

            btnCancel.BackgroundImage = Resources.button_b3b3b3;
            btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.Font = new Font("宋体", 18F);
            btnCancel.Location = new Point(85, 425);
            btnCancel.Size = new Size(135, 45);
            btnCancel.Text = "取  消";
            btnCancel.DialogResult = DialogResult.Cancel;

            btnOk.BackgroundImage = Resources.button_23b659;
            btnOk.BackgroundImageLayout = ImageLayout.Stretch;
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.FlatAppearance.BorderSize = 0;
            btnOk.Font = new Font("宋体", 18F);
            btnOk.Location = new Point(280, 425);
            btnOk.Size = new Size(150, 45);
            btnOk.Text = "确  定";
            btnOk.Click += btnOk_Click;

            BackColor = Color.White;
            ClientSize = new Size(500, 485);
            Controls.AddRange(new Control[] { title, txtFilter, btnFilter, dgvSaleMan, btnOk, btnCancel });
            CancelButton = btnCancel;
            ShowIcon = false;
            ShowInTaskbar = false;
            ShowTitle = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "业务员";
            ((System.ComponentModel.ISupportInitialize)dgvSaleMan).EndInit();
            ResumeLayout(false);
        }
    }
}
