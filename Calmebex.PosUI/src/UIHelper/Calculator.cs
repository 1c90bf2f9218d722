/*
 * Retail-screen calculations on the RetailForm stored by NewCalculator, which must be called
 * before Sum or DoCaculatePreMoney. Sum merges duplicate goods rows and writes the merged
 * quantities and totals back into the grid rows that survive. It then removes the other rows,
 * renumbers the grid, recalculates the money and resets the rounding-off amount.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 零售界面的计算：合计（合并相同商品）、抹零
    /// </summary>
    static class Calculator
    {
        private static RetailForm Retail;

        /// <summary>
        /// 传入主窗体
        /// </summary>
        public static void NewCalculator(RetailForm retail)
        {
            Retail = retail;
        }

        /// <summary>
        /// 合计：把单据里相同的商品合并成一行（规则同保存时的 DataAssembly.SumGoodTable），
        /// 合并后数量为0的行去掉
        /// </summary>
        public static void Sum()
        {
            DataGridView dgv = Retail.dgvMain;
            // With fewer than two rows there is nothing to merge.
            if (dgv.Rows.Count < 2) return;
            DataTable dt = StringHelper.GetDgvToTable(dgv);
            // 记下每行在表格里的位置，合并后按位置写回表格，单元格里原来的数值类型不变
            dt.Columns.Add("__row", typeof(int));
            for (int i = 0; i < dt.Rows.Count; i++)
                dt.Rows[i]["__row"] = i;
            // The code reads __row from each returned row as the index of the grid row to keep and
            // overwrite.
            dt = DataAssembly.SumGoodTable(dt);

            bool[] keep = new bool[dgv.Rows.Count];
            foreach (DataRow dr in dt.Rows)
            {
                int index = (int)dr["__row"];
                keep[index] = true;
                DataGridViewRow row = dgv.Rows[index];
                row.Cells["qty"].Value = DigitUtils.ToQty(dr["qty"]);
                row.Cells["total"].Value = DigitUtils.ToTotal(dr["total"]);
                row.Cells["retailtotal"].Value = DigitUtils.ToTotal(dr["retailtotal"]);
                if (dr["serial"] != DBNull.Value)
                    row.Cells["serial"].Value = dr["serial"].ToString();
            }
            // Removing from the end keeps lower indices valid: with keep = [true, false, true,
            // false], row 3 is removed first and then row 1.
            for (int i = keep.Length - 1; i >= 0; i--)
            {
                if (!keep[i]) dgv.Rows.RemoveAt(i);
            }
            EditBillClass.UpdateMainFormGridRowIndex();
            EditBillClass.ReCalMoney(1);
            DoCaculatePreMoney();
        }

        /// <summary>
        /// 计算抹零金额 PreMoney。金额清零方式（PosConfigInfo.canclezeroway）在树里只有 None（不抹零），
        /// 所以抹零为0
        /// </summary>
        public static void DoCaculatePreMoney()
        {
            // Always zero here, formatted as a totals string.
            Retail.PreMoney = DigitUtils.ToTotalText(0m);
        }
    }
}
