/*
 * Holds an ordered list of column names and hands them back one at a time for building SQL text.
 * The list can be loaded from a separator-joined string, from an array, or from the public members
 * of a type. StringJoin substitutes the column at a given index into a format string and returns
 * an empty string when the index is past the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Calmebex.PosDAL
{
    public class SqlStringJoin
    {
        private List<string> columnName;//列名
        private char separator;//列分隔符

        internal SqlStringJoin()
        {
        }

        internal SqlStringJoin(string columns, char separator)
        {

            // The separator is set before ColumnName because the ColumnName setter splits the text
            // with ColumnSeparator. In the other order the split would use the default '\0'
            // character, and "a,b" would stay one column.
            this.ColumnSeparator = separator;
            this.ColumnName = columns;
            
        }

        internal string ColumnName
        {
            get { return String.Join(ColumnSeparator.ToString(), columnName.ToArray()); }
            set { this.columnName = new List<string>(value.Split(this.ColumnSeparator)); }
        }

        internal string[] ColumnNameArry
        {
            get { return this.columnName.ToArray(); }
            set { this.columnName = new List<string>(value); }
        }

        internal char ColumnSeparator
        {
            get { return separator; }
            set { separator = value; }
        }

        /// <summary>
        /// Collects public property names first and then public field names, skipping a field whose
        /// name already appeared, and replaces any previous list. Reflection does not promise
        /// declaration order, so column positions can differ from the source order.
        /// </summary>
        internal void SetModelToColumns<T>(char separator)
        {
            this.ColumnSeparator = separator;
            List<string> name = new List<string>();
            Type t = typeof(T);
            PropertyInfo[] p = t.GetProperties();
            Int32 i = 0;
            //获取默认包含的属性
            for (; i < p.Length; i++)
            {
                PropertyInfo pIf = p[i];
                String n = pIf.Name.ToString();
                if (!name.Contains(n))
                {
                    name.Add(n);
                }
            }

            //获取默认包含的字段
            FieldInfo[] f = t.GetFields();
            i = 0;
            for (; i < f.Length; i++)
            {
                FieldInfo fIf = f[i];
                String n = fIf.Name.ToString();
                if (!name.Contains(n))
                {
                    name.Add(n);
                }
            }
            this.columnName = name;

        }

        internal String StringJoin(String joinString, Int32 index)
        {
            String s = GetColumnsName(index);
            if (s == String.Empty)
                return String.Empty;
            return String.Format(joinString, s);
        }

        internal String GetColumnsName(Int32 index)
        {
            if (this.columnName != null && this.columnName.Count > 0  && index + 1 <= this.columnName.Count)
                return columnName[index];
            return String.Empty;
        }

    }
}
