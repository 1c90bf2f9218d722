/*
 * Adds promotion type and monthly timing columns to PromoRule when they are absent. Each absent
 * column gets its own ALTER TABLE in the caller's builder.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class PromoRule : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = @"SELECT * FROM PromoRule LIMIT 0";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (!dt.Columns.Contains("PromoType"))
            {
                stringBuilder.Append(@"  ALTER TABLE PromoRule ADD column PromoType int; ");
            }
            // ToLower passes pricemonthday to Contains. DataColumnCollection name lookups fall
            // back to a case-insensitive match, so the lowered name still finds a column declared
            // as PriceMonthDay.
            if (!dt.Columns.Contains("PriceMonthDay".ToLower()))
            {
                stringBuilder.Append(@"  ALTER TABLE PromoRule ADD column PriceMonthDay int; ");
            }
            if (!dt.Columns.Contains("PriceMonthWeek".ToLower()))
            {
                // PriceMonthWeek is text of up to 10 characters, while the other added columns are
                // int.
                stringBuilder.Append(@"  ALTER TABLE PromoRule ADD column PriceMonthWeek varchar(10); ");
            }
            if (!dt.Columns.Contains("PriceMonthWeekType".ToLower()))
            {
                stringBuilder.Append(@"  ALTER TABLE PromoRule ADD column PriceMonthWeekType int; ");
            }
        }

        #endregion
    }
}
