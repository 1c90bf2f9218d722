/*
 * Dialog listing sale bills matched by the typed bill code; picking one loads that bill with its
 * details into selectedBill. Query rebuilds a two-column table from DepositBillManager on each
 * call. Pick rejects bills that cannot be loaded or have no detail lines.
 */
using System.Collections.Generic;
using System.Data;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 寄存：选择要寄存商品的销售单（本机已完成的销售单，最近的在前）
    /// </summary>
    public class DepositBillSelector : ListSelectorForm
    {
        /// <summary>
        /// 选中的销售单（含明细）
        /// </summary>
        public BillIndex selectedBill;
        private TextBoxPos txtBillCode;

        public DepositBillSelector()
            : base("寄存销售单选择", 504)
        {
            txtBillCode = AddFilter("销售单号", 240);
            AddColumn("id", "id", false);
            AddColumn("BillCode", "销售单号");
        }

        protected override void Query()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id");
            dt.Columns.Add("BillCode");
            // Each pair fills a row in column order: the key goes to id and the value to BillCode.
            // The filter text is trimmed first.
            foreach (KeyValuePair<string, string> bill in DepositBillManager.GetSaleBillIds(txtBillCode.Text.Trim()))
                dt.Rows.Add(bill.Key, bill.Value);
            grid.DataSource = dt;
        }

        protected override bool Pick()
        {
            // The bill is loaded again by the code shown in the grid, not by the hidden id.
            selectedBill = DepositBillManager.GetSaleBill(grid.CurrentRow.Cells["BillCode"].Value.ToString());
            // A null bill and a bill with no detail lines get the same message, and selectedBill
            // keeps the rejected value.
            if (selectedBill == null || selectedBill.details.Count == 0)
            {
                ExtMessageBox.Show("该销售单没有可寄存的商品！");
                return false;
            }
            return true;
        }
    }
}
