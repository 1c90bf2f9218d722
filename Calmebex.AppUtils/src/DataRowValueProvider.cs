/*
 * Supplies cell values from one DataRow by column name. It returns null when the row or its table
 * is missing, when no column has that name, or when the cell holds DBNull, so binders see database
 * nulls as plain null.
 */
using System;
using System.Linq;
using System.Data;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// DataRow Value提供器
    /// </summary>
    internal class DataRowValueProvider : IValueProvider
    {
        /// <summary>
        /// Row数据
        /// </summary>
        public DataRow Data { get; private set; }

        public DataRowValueProvider(DataRow row)
        {
            Data = row;
        }

        /// <summary>
        /// 获取字典里的值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object GetValue(string key)
        {
            if (Data == null || Data.Table == null)
                return null;
            if (Data.Table.Columns.Contains(key))
                return Data[key] == DBNull.Value ? null : Data[key];
            return null;
        }
    }
}
