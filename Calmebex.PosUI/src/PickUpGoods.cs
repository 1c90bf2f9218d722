/*
 * A pick-up form for a deposit bill. The grid shows each deposited item with its deposited,
 * picked-up and remaining quantities, and only the current pick-up column can be edited. Pick
 * validates every entry, adds the quantities to the bill's details and saves the bill. If the save
 * fails it takes the quantities back off; if it succeeds it queues an upload of pending deposit
 * bills. Table rows are matched to depositBill.details by position, so their order must stay the
 * same.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 寄存取货：录入各寄存商品本次取货的数量，累加到已取货数量后保存寄存单并上传
    /// </summary>
    public class PickUpGoods : ListSelectorForm
    {
        private DepositBillIndex depositBill;
        /// <summary>
        /// Row i of this table is always detail i of depositBill.
        /// </summary>
        private DataTable table = new DataTable();

        public PickUpGoods(DepositBillIndex index)
            : base("寄存取货", 800)
        {
            depositBill = index;
            lblTitle.Text = "寄存取货  " + index.BillCode;
            grid.ReadOnly = false;
            AddColumn("UserCode", "商品编号");
            AddColumn("FullName", "商品名称");
            AddColumn("Standard", "规格");
            AddColumn("depositedqty", "已寄存数量");
            AddColumn("pickedupqty", "已取货数量");
            AddColumn("remainqty", "可取货数量");
            // Only this column is editable; every other column shows stored figures.
            AddColumn("pickupqty", "本次取货数量").ReadOnly = false;
            grid.EditMode = DataGridViewEditMode.EditOnEnter;

            foreach (string column in new string[] { "UserCode", "FullName", "Standard", "depositedqty", "pickedupqty", "remainqty", "pickupqty" })
                table.Columns.Add(column);
            // The remaining quantity is deposited minus picked up. The pick-up cell starts blank,
            // which Pick treats as zero.
            foreach (DepositBillDetail detail in depositBill.details)
                table.Rows.Add(detail.UserCode, detail.FullName, detail.Standard, DigitUtils.ToQty(detail.depositedqty),
                    DigitUtils.ToQty(detail.pickedupqty), DigitUtils.ToQty(detail.depositedqty - detail.pickedupqty), "");
            grid.DataSource = table;
        }

        protected override bool Pick()
        {
            // Rows left blank keep the default 0, so their detail is unchanged by AddPickUp.
            decimal[] qtys = new decimal[table.Rows.Count];
            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string num = Convert.ToString(table.Rows[i]["pickupqty"]).Trim();
                    if (num == "") continue;
                    // 行号从1开始，与收银员看到的一致
                    AppUtil.CheckError(!decimal.TryParse(num, out qtys[i]) || qtys[i] < 0, string.Format("第{0}行商品本次取货数量格式不正确！", i + 1));
                    DepositBillDetail detail = depositBill.details[i];
                    // For example, with 5 deposited and 2 already picked up, any entry above 3 is
                    // rejected.
                    AppUtil.CheckError(qtys[i] > detail.depositedqty - detail.pickedupqty, string.Format("第{0}行商品本次取货数量大于可取货数量！", i + 1));
                }
            }
            catch (Exception ex)
            {
                ExtMessageBox.Show(ex.Message);
                return false;
            }
            // If every row is zero or blank, nothing is saved.
            if (Array.TrueForAll(qtys, qty => qty == 0))
            {
                ExtMessageBox.Show("没有录入本次取货数量！");
                return false;
            }

            // Quantities are added to the details before SaveBill because the save writes the
            // updated bill.
            AddPickUp(qtys, 1);
            if (!DepositBillManager.SaveBill(depositBill))
            {
                // 没保存时退回原数量，可再次确定
                AddPickUp(qtys, -1);
                ExtMessageBox.Show("寄存取货保存失败！");
                return false;
            }
            ExtMessageBox.Show("寄存取货成功！");

            //上传未上传的寄存单
            this.BeginInvoke(new MethodInvoker(delegate
            {
                string errorbill;
                PosSaleBillManager.UpLoadDepositBill(out errorbill);
            }));
            return true;
        }

        /// <summary>
        /// sign is 1 to apply the quantities and -1 to undo them. For example, 2 picked up plus 3
        /// gives 5 with 0 remaining, and -1 brings it back to 2.
        /// </summary>
        private void AddPickUp(decimal[] qtys, int sign)
        {
            for (int i = 0; i < qtys.Length; i++)
            {
                DepositBillDetail detail = depositBill.details[i];
                detail.pickedupqty += sign * qtys[i];
                detail.remainqty = detail.depositedqty - detail.pickedupqty;
            }
        }
    }
}
