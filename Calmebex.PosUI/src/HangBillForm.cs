/*
 * Lists held bills so the cashier can take one back or delete it. Grid rows are added in the same
 * order as the bills list, so a row index maps straight to its BillIndex. A delete first removes
 * the bill from storage, then from the list, then rebuilds the grid so that mapping still holds.
 * Enter, a double-click or the take button sets SelectedBill and closes with OK. Del deletes the
 * selected bill, and Esc cancels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalneVio.Controls;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.Properties;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 挂单列表：取单（SelectedBill 返回选中的挂单）或删除挂单
    /// </summary>
    public class HangBillForm : SkinForm
    {
        private DataGridViewPos dgvBills;
        private ButtonPos btnOk;
        private ButtonPos btnDelete;
        private ButtonPos btnCancel;
        /// <summary>
        /// This is the caller's own list object, so deletions made here also show in the caller's
        /// list.
        /// </summary>
        private readonly IList<BillIndex> bills;

        /// <summary>
        /// 取出的挂单（取单后有值）
        /// </summary>
        public BillIndex SelectedBill { get; private set; }

        public HangBillForm(IList<BillIndex> hangBills)
        {
            InitializeComponent();
            bills = hangBills;
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            BindBills();
        }

        private void BindBills()
        {
            // Clearing first lets this method rebuild the grid after a deletion without
            // duplicating rows.
            dgvBills.Rows.Clear();
            foreach (BillIndex bill in bills)
            {
                dgvBills.Rows.Add(bill.BillCode, bill.BillTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    DigitUtils.ToQtyText(bill.TotalQty), DigitUtils.ToTotalText(bill.TotalInMoney), bill.BillDescription);
            }
            // With no bills nothing is selected, CurrentRow stays null, and both take and delete
            // return without doing anything.
            if (dgvBills.Rows.Count > 0)
            {
                dgvBills.Rows[0].Selected = true;
                ActiveControl = dgvBills;
            }
        }

        //取单
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvBills.CurrentRow == null) return;
            SelectedBill = bills[dgvBills.CurrentRow.Index];
            // Setting DialogResult on a modal form closes it; the caller then reads SelectedBill.
            DialogResult = DialogResult.OK;
        }

        //删除挂单
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvBills.CurrentRow == null) return;
            BillIndex bill = bills[dgvBills.CurrentRow.Index];
            if (ExtMessageBox.Show(string.Format("是否删除挂单【{0}】？", bill.BillCode), "系统提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            // The list entry is removed only after the storage delete succeeds, so a failure
            // leaves both the list and the grid unchanged.
            if (!PosSaleBillManager.DeleteBill(bill.PosBillNumberID))
            {
                ExtMessageBox.Show("删除挂单失败！", "系统提示");
                return;
            }
            bills.Remove(bill);
            BindBills();
        }

        /// <summary>
        /// ProcessCmdKey runs before the focused grid handles the key, so Enter, Delete and Escape
        /// act on the form rather than moving or deleting grid rows.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                btnOk_Click(null, null);
                return true;
            }
            if (keyData == Keys.Delete)
            {
                btnDelete_Click(null, null);
                return true;
            }
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitializeComponent()
        {
            dgvBills = new DataGridViewPos();
            btnOk = new ButtonPos();
            btnDelete = new ButtonPos();
            btnCancel = new ButtonPos();
            Label title = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvBills).BeginInit();
            SuspendLayout();

            title.AutoSize = true;
            title.Font = new Font("宋体", 18F, FontStyle.Bold);
            title.Location = new Point(300, 35);
            title.Text = "挂单列表";

            dgvBills.AllowUserToAddRows = false;
            dgvBills.AllowUserToDeleteRows = false;
            dgvBills.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvBills.BackgroundColor = Color.FromArgb(250, 250, 250);
            dgvBills.ColumnHeadersHeight = 30;
            dgvBills.IsSumColumns = false;
            dgvBills.Location = new Point(15, 75);
            dgvBills.MultiSelect = false;
            dgvBills.ReadOnly = true;
            dgvBills.RowHeadersVisible = false;
            dgvBills.RowTemplate.Height = 30;
            dgvBills.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvBills.Size = new Size(700, 320);
            dgvBills.Columns.Add("billcode", "交易号");
            dgvBills.Columns.Add("billtime", "挂单时间");
            dgvBills.Columns.Add("totalqty", "数量");
            dgvBills.Columns.Add("totalinmoney", "应收金额");
            dgvBills.Columns.Add("billdescription", "整单说明");
            dgvBills.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btnOk_Click(null, null); };

            btnCancel.BackgroundImage = Resources.button_b3b3b3;
            btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.Font = new Font("宋体", 18F);
            btnCancel.Location = new Point(90, 410);
            btnCancel.Size = new Size(135, 45);
            btnCancel.Text = "取  消";
            btnCancel.DialogResult = DialogResult.Cancel;

            btnDelete.BackgroundImage = Resources.button_b3b3b3;
            btnDelete.BackgroundImageLayout = ImageLayout.Stretch;
            btnDelete.FlatStyle = FlatStyle.Flat;
            btnDelete.FlatAppearance.BorderSize = 0;
            btnDelete.Font = new Font("宋体", 18F);
            btnDelete.Location = new Point(280, 410);
            btnDelete.Size = new Size(170, 45);
            btnDelete.Text = "删除<Del>";
            btnDelete.Click += btnDelete_Click;

            btnOk.BackgroundImage = Resources.button_23b659;
            btnOk.BackgroundImageLayout = ImageLayout.Stretch;
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.FlatAppearance.BorderSize = 0;
            btnOk.Font = new Font("宋体", 18F);
            btnOk.Location = new Point(505, 410);
            btnOk.Size = new Size(150, 45);
            btnOk.Text = "取  单";
            btnOk.Click += btnOk_Click;

            BackColor = Color.White;
            ClientSize = new Size(730, 470);
            Controls.AddRange(new Control[] { title, dgvBills, btnOk, btnDelete, btnCancel });
            CancelButton = btnCancel;
            ShowIcon = false;
            ShowInTaskbar = false;
            ShowTitle = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "挂单";
            ((System.ComponentModel.ISupportInitialize)dgvBills).EndInit();
            ResumeLayout(false);
        }
    }
}
