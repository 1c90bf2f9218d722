/*
 * Modal dialog that lists settled bills for the current user id in a grid. It opens on the latest
 * bill, can search by bill code, and steps to the previous or next bill from the selected row;
 * each query replaces the grid contents through BindBills. OK, a double-click or Enter outside the
 * search box stores the selected row's billcode in SelectedBillCode and closes with
 * DialogResult.OK. Escape or Cancel closes without a value. The search box is bound to the
 * on-screen keyboard.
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
    /// 交易查询：列出本收银员已结算的小票（先列最近一张），按单据号查找，上一单/下一单翻看，
    /// 确定后由 SelectedBillCode 返回选中的单据号
    /// </summary>
    public class TranQueryForm : SkinForm
    {
        private DataGridViewPos dgvBills;
        private TextBoxPos txtFilter;
        private ButtonPos btnFilter;
        private ButtonPos btnPre;
        private ButtonPos btnNext;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;
        /// <summary>
        /// Read once when the form is built; every query in this form uses this string.
        /// </summary>
        private readonly string eid = UserInfo.EID.ToString();

        /// <summary>
        /// 选中的单据号（确定后有值）
        /// </summary>
        public string SelectedBillCode { get; private set; }

        public TranQueryForm()
        {
            InitializeComponent();
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            UIHelper.UICtrl.InitOkCancelClickedBg(null, btnFilter);
            VkManager.Bind(this, new List<Control> { txtFilter });
            // Runs after InitializeComponent so that the grid columns already exist when rows are
            // added.
            BindBills(TranQueryManager.GetLastBillCode(eid));
        }

        /// <summary>
        /// A null table leaves the current rows as they are, while an empty one clears the grid.
        /// Queries without totalmoney or totalinmoney leave those cells empty. Values are added in
        /// column order: hidden id, code, total, receivable.
        /// </summary>
        private void BindBills(DataTable dt)
        {
            if (dt == null) return;
            dgvBills.Rows.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                dgvBills.Rows.Add(dr["posbillnumberid"], dr["billcode"],
                    dt.Columns.Contains("totalmoney") ? dr["totalmoney"] : null,
                    dt.Columns.Contains("totalinmoney") ? dr["totalinmoney"] : null);
            }
            if (dgvBills.Rows.Count > 0)
            {
                dgvBills.Rows[0].Selected = true;
                // Moving focus to the grid takes it out of the search box, so the next Enter
                // confirms instead of searching again.
                ActiveControl = dgvBills;
            }
        }

        //按单据号查找
        private void btnFilter_Click(object sender, EventArgs e)
        {
            // Only the trimmed code and the user id vary; the 0 and the two empty strings are
            // passed as they are.
            BindBills(TranQueryManager.GetBillCode(0, txtFilter.Text.Trim(), eid, string.Empty, string.Empty));
        }

        //上一单、下一单：以当前行为准
        private void MoveBill(bool next)
        {
            if (dgvBills.CurrentRow == null) return;
            // The hidden posbillnumberid, not the displayed code, is the reference for the
            // previous or next query.
            string id = dgvBills.CurrentRow.Cells["posbillnumberid"].Value.ToString();
            DataTable dt = next ? TranQueryManager.GetNextBillCode(id, eid) : TranQueryManager.GetPreBillCode(id, eid);
            // At either end the grid keeps its rows and only the window text shows the boundary; a
            // successful move restores the title.
            if (dt == null || dt.Rows.Count == 0)
            {
                Text = next ? "已经是最后一单" : "已经是第一单";
                return;
            }
            Text = "交易查询";
            BindBills(dt);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvBills.CurrentRow == null) return;
            SelectedBillCode = dgvBills.CurrentRow.Cells["billcode"].Value.ToString();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Keys are handled here before the focused control sees them, so Enter never reaches the
        /// text box or grid, and PageUp/PageDown never scroll the grid.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Enter:
                    // Enter in the search box searches; anywhere else it confirms the current row.
                    if (txtFilter.Focused) btnFilter_Click(null, null);
                    else btnOk_Click(null, null);
                    return true;
                case Keys.PageUp:
                    MoveBill(false);
                    return true;
                case Keys.PageDown:
                    MoveBill(true);
                    return true;
                case Keys.Escape:
                    Close();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Shared button factory: fixed height 45, flat with no border, and a stretched background
        /// image (null for the search button).
        /// </summary>
        private static ButtonPos NewButton(string text, Bitmap image, int x, int y, int width)
        {
            ButtonPos button = new ButtonPos();
            button.BackgroundImage = image;
            button.BackgroundImageLayout = ImageLayout.Stretch;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.Font = new Font("宋体", 16F);
            button.Location = new Point(x, y);
            button.Size = new Size(width, 45);
            button.Text = text;
            return button;
        }

        /// <summary>
        /// The column names added here are the ones that BindBills' value order and the cell
        /// lookups in MoveBill and btnOk_Click depend on.
        /// </summary>
        private void InitializeComponent()
        {
            dgvBills = new DataGridViewPos();
            txtFilter = new TextBoxPos();
            btnFilter = NewButton("查询", null, 475, 73, 110);
            btnPre = NewButton("上一单<PgUp>", Resources.button_b3b3b3, 15, 380, 165);
            btnNext = NewButton("下一单<PgDn>", Resources.button_b3b3b3, 190, 380, 165);
            btnCancel = NewButton("取  消", Resources.button_b3b3b3, 365, 380, 105);
            btnOk = NewButton("确  定", Resources.button_23b659, 480, 380, 105);
            Label title = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvBills).BeginInit();
            SuspendLayout();

            title.AutoSize = true;
            title.Font = new Font("宋体", 18F, FontStyle.Bold);
            title.Location = new Point(240, 35);
            title.Text = "交易查询";

            txtFilter.BorderStyle = BorderStyle.FixedSingle;
            txtFilter.Font = new Font("宋体", 18F);
            txtFilter.Location = new Point(15, 75);
            txtFilter.Size = new Size(450, 35);
            txtFilter.WaterMarkText = "单据号";

            dgvBills.AllowUserToAddRows = false;
            dgvBills.AllowUserToDeleteRows = false;
            dgvBills.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvBills.BackgroundColor = Color.FromArgb(250, 250, 250);
            dgvBills.ColumnHeadersHeight = 30;
            dgvBills.IsSumColumns = false;
            dgvBills.Location = new Point(15, 125);
            dgvBills.MultiSelect = false;
            dgvBills.ReadOnly = true;
            dgvBills.RowHeadersVisible = false;
            dgvBills.RowTemplate.Height = 30;
            dgvBills.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvBills.Size = new Size(570, 240);
            dgvBills.Columns.Add("posbillnumberid", "posbillnumberid");
            dgvBills.Columns["posbillnumberid"].Visible = false;
            dgvBills.Columns.Add("billcode", "交易号");
            dgvBills.Columns.Add("totalmoney", "合计");
            dgvBills.Columns.Add("totalinmoney", "应收");
            dgvBills.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btnOk_Click(null, null); };

            btnFilter.Click += btnFilter_Click;
            btnPre.Click += (s, e) => MoveBill(false);
            btnNext.Click += (s, e) => MoveBill(true);
            btnOk.Click += btnOk_Click;
            btnCancel.DialogResult = DialogResult.Cancel;

            BackColor = Color.White;
            ClientSize = new Size(600, 440);
            Controls.AddRange(new Control[] { title, txtFilter, btnFilter, dgvBills, btnPre, btnNext, btnOk, btnCancel });
            CancelButton = btnCancel;
            ShowIcon = false;
            ShowInTaskbar = false;
            ShowTitle = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "交易查询";
            ((System.ComponentModel.ISupportInitialize)dgvBills).EndInit();
            ResumeLayout(false);
        }
    }
}
