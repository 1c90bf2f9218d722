/*
 * Adds Bindpid and indatesnum to PromoRule_Detail_PromotConfig when the table's column list lacks
 * them. Each one becomes its own appended ALTER TABLE.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class PromoRule_Detail_PromotConfig : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = @"SELECT * FROM PromoRule_Detail_PromotConfig LIMIT 0";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (!dt.Columns.Contains("Bindpid"))
            {
                stringBuilder.Append(@"  ALTER TABLE PromoRule_Detail_PromotConfig ADD column Bindpid int; ");
            }
            // The name passed here is already lowercase, so ToLower leaves it unchanged.
            if (!dt.Columns.Contains("indatesnum".ToLower()))
            {
                stringBuilder.Append(@"  ALTER TABLE PromoRule_Detail_PromotConfig ADD column indatesnum int; ");
            }
            
        }

        #endregion
    }
}
