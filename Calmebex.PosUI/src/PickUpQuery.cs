/*
 * A read-only query form over deposit bills. Query passes the trimmed goods, bill-number and
 * depositor filters to DepositBillManager. It flattens each returned bill into one grid row per
 * deposited item, with deposited, picked-up and outstanding quantities. The OK button is hidden,
 * so the form is only closed.
 */
using System.Data;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 寄存查询：按商品、单号、寄存人查本机的寄存单及其寄存、取货数量
    /// </summary>
    public class PickUpQuery : ListSelectorForm
    {
        private TextBoxPos txtGoods;
        private TextBoxPos txtBillCode;
        private TextBoxPos txtDepositPerson;

        public PickUpQuery()
            : base("寄存查询", 800)
        {
            txtGoods = AddFilter("商品", 140);
            txtBillCode = AddFilter("单号", 140);
            txtDepositPerson = AddFilter("寄存人", 110);
            AddColumn("BillCode", "销售单号");
            AddColumn("DepositPerson", "寄存人");
            AddColumn("DepositBillTime", "寄存时间");
            AddColumn("UserCode", "商品编号");
            AddColumn("FullName", "商品名称");
            AddColumn("depositedqty", "已寄存数量");
            AddColumn("pickedupqty", "已取货数量");
            AddColumn("remainqty", "未取货数量");
            btnOk.Visible = false;
            btnCancel.Text = "关  闭";
        }

        protected override void Query()
        {
            DataTable dt = new DataTable();
            // The table columns copy the grid column names, so the values in Rows.Add must follow
            // the AddColumn order in the constructor.
            foreach (DataGridViewColumn column in grid.Columns)
                dt.Columns.Add(column.Name);
            foreach (DepositBillIndex bill in DepositBillManager.QueryBills(txtGoods.Text.Trim(), txtBillCode.Text.Trim(), txtDepositPerson.Text.Trim()))
            {
                // A bill with three items gives three rows that repeat its code, depositor and
                // time. The outstanding quantity is recomputed as deposited minus picked up rather
                // than read from remainqty.
                foreach (DepositBillDetail detail in bill.details)
                    dt.Rows.Add(bill.BillCode, bill.DepositPerson, bill.DepositBillTime.ToString("yyyy-MM-dd HH:mm:ss"), detail.UserCode, detail.FullName,
                        DigitUtils.ToQty(detail.depositedqty), DigitUtils.ToQty(detail.pickedupqty), DigitUtils.ToQty(detail.depositedqty - detail.pickedupqty));
            }
            grid.DataSource = dt;
        }
    }
}
