/*
 * Adds four int columns to PriceRule when its schema lacks them. The schema is read once through
 * an empty query, and each missing column yields one ALTER TABLE statement.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class PriceRule : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = @"SELECT * FROM PriceRule LIMIT 0";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (!dt.Columns.Contains("bid"))
            {
                // None of the four columns has a default, so existing rules read NULL for each.
                // Code using them has to handle NULL.
                stringBuilder.Append(@"  ALTER TABLE PriceRule ADD COLUMN bid int; ");
            }
            if (!dt.Columns.Contains("VipEnable"))
            {
                stringBuilder.Append(@" ALTER TABLE PriceRule  ADD column VipEnable  int; ");
            }
            if (!dt.Columns.Contains("BtypeEnable"))
            {
                stringBuilder.Append(@" ALTER TABLE PriceRule ADD column BtypeEnable int; ");
            }
            if (!dt.Columns.Contains("VBEnable"))
            {
                stringBuilder.Append(@" ALTER TABLE PriceRule ADD column VBEnable int; ");
            }
        }

        #endregion
    }
}
