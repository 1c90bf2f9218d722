/*
 * Looks up rounding and display settings for each digit type in a configuration table. The table
 * is read from the data service on first use and then cached for the process lifetime. GetConfig
 * finds the row whose ItemName equals the enum name, ignoring case. The two getters fall back to 2
 * digits and no padding, and FormattingData combines them.
 */
using System;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 小数位配置（下载的 DigitConfiguration 表）：ItemName 是 DigitType 的名称，DecimalDigit 是小数位数，
    /// NumberFormat 是 DigitShowType（0 不补零，1 补零）。没有配置的类型取 2 位小数、不补零。
    /// 配置在第一次使用时读入。
    /// </summary>
    internal static class DigitConfig
    {
        private static IDigitConfigService service = AbstractDALFactory<IDigitConfigService>.ChooseFactory();
        /// <summary>
        /// Never refreshed after the first load, so later configuration changes are not seen until
        /// the process restarts.
        /// </summary>
        private static DataTable config;

        private static DataRow GetConfig(DigitType type)
        {
            if (config == null)
                config = service.GetDigitConfig();
            // A table without an ItemName column is treated like a missing row, so the defaults
            // apply.
            if (!config.Columns.Contains("ItemName"))
                return null;
            foreach (DataRow row in config.Rows)
            {
                if (string.Equals(row["ItemName"].ToString(), type.ToString(), StringComparison.OrdinalIgnoreCase))
                    return row;
            }
            return null;
        }

        /// <summary>
        /// 小数位数
        /// </summary>
        internal static int GetRountDigit(DigitType type)
        {
            DataRow row = GetConfig(type);
            // A stored value that is not an integer makes Convert.ToInt32 throw.
            return row == null || row["DecimalDigit"] == DBNull.Value ? 2 : Convert.ToInt32(row["DecimalDigit"]);
        }

        /// <summary>
        /// 显示方式
        /// </summary>
        internal static DigitShowType GetShowType(DigitType type)
        {
            DataRow row = GetConfig(type);
            return row == null || row["NumberFormat"] == DBNull.Value ? DigitShowType.NoZero : (DigitShowType)Convert.ToInt32(row["NumberFormat"]);
        }

        /// <summary>
        /// 按小数位数四舍五入；补零显示的类型把小数补足到设定的位数
        /// </summary>
        internal static decimal FormattingData(decimal value, DigitType type)
        {
            int digit = GetRountDigit(type);
            value = NumberUtils.Round(value, digit);
            if (GetShowType(type) == DigitShowType.SuppleZero)
                value += new decimal(0, 0, 0, false, (byte)digit);
            return value;
        }
    }
}
