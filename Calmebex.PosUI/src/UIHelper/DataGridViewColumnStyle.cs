/*
 * Saves one grid's column widths per user. The constructor builds a file path from the user code,
 * the owning form's name and the grid's name, then applies any saved widths. It then hooks
 * ColumnWidthChanged, so every width change rewrites the whole file as name=width lines in UTF-8.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Logging = Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 按操作员记住表格的列宽：创建时按上次保存的列宽设置，拖动列宽后保存
    /// （程序目录 ColumnStyle\操作员_窗体_表格.txt）
    /// </summary>
    public class DataGridViewColumnStyle
    {
        private readonly DataGridView grid;
        private readonly string fileName;

        public DataGridViewColumnStyle(DataGridView grid, string userCode)
        {
            this.grid = grid;
            // If the grid isn't on a form yet, the form part of the file name is empty, for
            // example "u1__dgvMain.txt".
            Form form = grid.FindForm();
            fileName = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ColumnStyle"),
                string.Format("{0}_{1}_{2}.txt", userCode, form == null ? string.Empty : form.Name, grid.Name));
            // Load runs before the handler is attached, so applying the saved widths doesn't write
            // the file again.
            Load();
            grid.ColumnWidthChanged -= Grid_ColumnWidthChanged;
            grid.ColumnWidthChanged += Grid_ColumnWidthChanged;
        }

        private void Load()
        {
            if (!File.Exists(fileName)) return;
            try
            {
                foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
                {
                    string[] parts = line.Split('=');
                    int width;
                    // Skipped: lines that don't split into exactly two parts, names of columns the
                    // grid doesn't have, and widths that are non-numeric or not positive. A file
                    // from an older column set therefore only affects matching columns.
                    if (parts.Length == 2 && grid.Columns.Contains(parts[0]) && int.TryParse(parts[1], out width) && width > 0)
                        grid.Columns[parts[0]].Width = width;
                }
            }
            catch (Exception ex)
            {
                Logging.Log.Error("读取列宽失败", ex);
            }
        }

        private void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                // Creates the ColumnStyle folder on the first save; if it already exists, this
                // does nothing.
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                StringBuilder sb = new StringBuilder();
                // Every column, hidden ones included, is written each time.
                foreach (DataGridViewColumn column in grid.Columns)
                    sb.AppendLine(column.Name + "=" + column.Width);
                File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                Logging.Log.Error("保存列宽失败", ex);
            }
        }
    }
}
