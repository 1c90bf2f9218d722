using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// DataRow、DataTable、表格与实体之间的转换，以及二进制文件的读写
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// 行转字典（小写列名 → 值；调用方一律按小写列名取值，如 "calculatestyle"、"billcode"）
        /// </summary>
        public static Dictionary<string, object> ConvertDataRow2Dic(this DataRow row)
        {
            var dic = new Dictionary<string, object>();
            foreach (DataColumn col in row.Table.Columns)
                dic[col.ColumnName.ToLower()] = row[col];
            return dic;
        }

        /// <summary>
        /// 名值表转字典：SubName/SubValue 两列（没有时取第一、二列）
        /// </summary>
        public static IDictionary<string, object> DataTableToDictionary(this DataTable table)
        {
            // Keys compare ignoring case. A repeated name keeps the value from its last row.
            var dic = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // Without SubName and SubValue columns, positions 0 and 1 are used, so the table needs
            // at least two columns.
            int key = table.Columns.Contains("SubName") ? table.Columns.IndexOf("SubName") : 0;
            int value = table.Columns.Contains("SubValue") ? table.Columns.IndexOf("SubValue") : 1;
            foreach (DataRow row in table.Rows)
                dic[Convert.ToString(row[key])] = row[value];
            return dic;
        }

        /// <summary>
        /// 表转实体集合；空表返回 null
        /// </summary>
        public static List<T> DataTableToModel<T>(this DataTable table) where T : class, new()
        {
            return ModelHelper.CreateModelCollection<T>(table);
        }

        /// <summary>
        /// 用行的值填充实体的属性
        /// </summary>
        public static void ConvertProperties<T>(this DataRow row, T model)
        {
            var provider = new DataRowValueProvider(row);
            // Uses the runtime type of model rather than T, so a derived instance gets its own
            // properties bound as well.
            foreach (PropertyInfo p in model.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                new PropertyBinder(p).BindValue(model, provider.GetValue(p.Name));
        }

        /// <summary>
        /// 用行的值填充实体的字段和属性
        /// </summary>
        public static void ConvertFields(this DataRow row, object model)
        {
            var provider = new DataRowValueProvider(row);
            foreach (FieldInfo f in model.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                new FieldInfoBinder(f).BindValue(model, provider.GetValue(f.Name));
            // Properties are bound after fields.
            row.ConvertProperties(model);
        }

        /// <summary>
        /// 实体集合转表，每个公共属性一列
        /// </summary>
        public static DataTable ConvertToDataTable<T>(this List<T> list)
        {
            var table = new DataTable(typeof(T).Name);
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo p in props)
                table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            // A null list still gives a table with every column and no rows.
            if (list == null) return table;
            foreach (T item in list)
            {
                DataRow row = table.NewRow();
                foreach (PropertyInfo p in props)
                    row[p.Name] = p.GetValue(item, null) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// 表格的数据行转表（列名为表格列的 Name）
        /// </summary>
        public static DataTable GetDgvToTable(DataGridView dgv)
        {
            var table = new DataTable();
            foreach (DataGridViewColumn col in dgv.Columns)
                table.Columns.Add(col.Name);
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // The placeholder row at the bottom of an editable grid is skipped.
                if (row.IsNewRow) continue;
                DataRow dr = table.NewRow();
                foreach (DataGridViewColumn col in dgv.Columns)
                    dr[col.Name] = row.Cells[col.Index].Value ?? DBNull.Value;
                table.Rows.Add(dr);
            }
            return table;
        }

        /// <summary>
        /// 表格的数据行转字典集合（列名为表格列的 Name）
        /// </summary>
        public static IList<Dictionary<string, object>> ConvertDGVData2List(DataGridView dgv)
        {
            var list = new List<Dictionary<string, object>>();
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.IsNewRow) continue;
                var dic = new Dictionary<string, object>();
                foreach (DataGridViewColumn col in dgv.Columns)
                    dic[col.Name] = row.Cells[col.Index].Value;
                list.Add(dic);
            }
            return list;
        }

        /// <summary>
        /// 对象以二进制写入文件（相对路径在程序目录下）
        /// </summary>
        public static void ToBinary<T>(T obj, string fileName)
        {
            // FileMode.Create overwrites an existing file.
            using (var fs = new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName), FileMode.Create))
                new BinaryFormatter().Serialize(fs, obj);
        }

        /// <summary>
        /// 从二进制文件读出对象（相对路径在程序目录下）
        /// </summary>
        public static T FromBinary<T>(string fileName)
        {
            // Throws when the file does not exist. The cast throws when the stored object is not a
            // T.
            using (var fs = new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName), FileMode.Open, FileAccess.Read))
                return (T)new BinaryFormatter().Deserialize(fs);
        }
    }
}
