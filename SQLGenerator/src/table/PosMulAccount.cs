/*
 * Adds missing columns to PosMulAccount. It reads the table's empty result set to learn its
 * columns, then appends one ALTER TABLE per column that is absent. The table must already exist.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class PosMulAccount : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = @" SELECT * FROM PosMulAccount  LIMIT 0  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (!dt.Columns.Contains("yhType"))
            {
                // yhType is NOT NULL, so SQLite needs a default to add it. Existing rows read -1,
                // not 0.
                stringBuilder.Append(@" ALTER TABLE PosMulAccount ADD yhType INT NOT NULL DEFAULT(-1); ");
            }
            if (!dt.Columns.Contains("CouponCode"))
            {
                stringBuilder.Append(@" ALTER TABLE PosMulAccount ADD CouponCode varchar(200) NOT NULL DEFAULT(''); ");
            }
            if (!dt.Columns.Contains("VipTotal"))
            {
                // VipTotal is the only column here that allows NULL, yet existing rows still read
                // 0 through its default.
                stringBuilder.Append(@" ALTER TABLE PosMulAccount ADD VipTotal NUMERIC(24,10) DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("CentToMoney"))
            {
                stringBuilder.Append(@" ALTER TABLE PosMulAccount ADD CentToMoney NUMERIC(24,10) NOT NULL DEFAULT(0); ");
            }
        }

        #endregion
    }
}
