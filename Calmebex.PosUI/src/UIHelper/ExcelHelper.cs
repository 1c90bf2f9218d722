/*
 * Writes one or more DataGridViews into a single .xls workbook chosen through a save dialog, with
 * one sheet per grid. Each sheet gets a header row of the visible columns' header texts, then one
 * row per grid row holding each visible cell's displayed text. Hidden columns are skipped, so the
 * sheet's columns stay contiguous. The workbook is built in memory and written to the file only
 * after every grid is copied; a cancelled dialog writes nothing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 表格导出Excel（.xls）：每个表格一页，导出看得见的列和显示的内容
    /// </summary>
    public static class ExcelHelper
    {
        public static void SaveAs(DataGridView[] dgvs)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel文件(*.xls)|*.xls";
                dialog.FileName = DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                HSSFWorkbook workbook = new HSSFWorkbook();
                foreach (DataGridView dgv in dgvs)
                {
                    // Unnamed grids are named from the current sheet count; for example, the first
                    // unnamed grid in an empty workbook becomes Sheet1.
                    ISheet sheet = workbook.CreateSheet(string.IsNullOrEmpty(dgv.Name) ? "Sheet" + (workbook.NumberOfSheets + 1) : dgv.Name);
                    IRow header = sheet.CreateRow(0);
                    int col = 0;
                    foreach (DataGridViewColumn column in dgv.Columns)
                    {
                        if (column.Visible)
                            header.CreateCell(col++).SetCellValue(column.HeaderText);
                    }
                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        IRow row = sheet.CreateRow(i + 1);
                        col = 0;
                        foreach (DataGridViewColumn column in dgv.Columns)
                        {
                            if (!column.Visible)
                                continue;
                            // FormattedValue is the text the grid shows, and every cell is stored
                            // as a string, so numbers arrive in the sheet as text.
                            object value = dgv.Rows[i].Cells[column.Index].FormattedValue;
                            row.CreateCell(col++).SetCellValue(value == null ? string.Empty : value.ToString());
                        }
                    }
                }
                try
                {
                    // FileMode.Create replaces an existing file of the same name.
                    using (FileStream stream = new FileStream(dialog.FileName, FileMode.Create, FileAccess.Write))
                    {
                        workbook.Write(stream);
                    }
                    ExtMessageBox.Show("导出成功！", "系统提醒");
                }
                catch (Exception ex)
                {
                    ExtMessageBox.Show("导出失败：" + ex.Message, "系统提醒", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
    }
}
