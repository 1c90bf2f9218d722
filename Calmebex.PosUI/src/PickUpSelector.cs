/*
 * A selector that lists deposit bills matching a bill number or depositor filter. On pick it loads
 * the chosen bill with its details into selectedBill for the caller.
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
    /// 寄存取货：按单号或寄存人选择寄存单
    /// </summary>
    public class PickUpSelector : ListSelectorForm
    {
        /// <summary>
        /// 选中的寄存单（含明细）
        /// </summary>
        public DepositBillIndex selectedBill;
        private TextBoxPos txtFilter;

        public PickUpSelector()
            : base("寄存单选择", 504)
        {
            txtFilter = AddFilter("单号/寄存人", 200);
            AddColumn("id", "id", false);
            AddColumn("BillCode", "销售单号");
        }

        protected override void Query()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id");
            dt.Columns.Add("BillCode");
            // Each pair fills one row: the key goes to id and the value to BillCode.
            foreach (KeyValuePair<string, string> bill in DepositBillManager.GetBillIds(txtFilter.Text.Trim()))
                dt.Rows.Add(bill.Key, bill.Value);
            grid.DataSource = dt;
        }

        protected override bool Pick()
        {
            // The bill is loaded by the BillCode cell of the current row, not by id.
            selectedBill = DepositBillManager.GetBill(grid.CurrentRow.Cells["BillCode"].Value.ToString());
            // A missing bill or one with no details keeps the selector open. selectedBill still
            // holds that null or empty result.
            if (selectedBill == null || selectedBill.details.Count == 0)
            {
                ExtMessageBox.Show("该寄存单没有寄存商品！");
                return false;
            }
            return true;
        }
    }
}
