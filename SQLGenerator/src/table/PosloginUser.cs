/*
 * Adds MaxPre and saleminvalue to PosloginUser when the table's empty result set lacks them. Each
 * missing column yields one appended ALTER TABLE.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class PosloginUser : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = @"SELECT * FROM PosloginUser LIMIT 0";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (!dt.Columns.Contains("MaxPre"))
            {
                // Both columns allow NULL but default to 0, so existing users read 0 after the
                // change.
                stringBuilder.Append(" ALTER TABLE PosloginUser ADD MaxPre numeric(24, 10)  NULL DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("saleminvalue"))
            {
                stringBuilder.Append(" ALTER TABLE PosloginUser ADD saleminvalue numeric(24, 10)  NULL DEFAULT(0); ");
            }
        }

        #endregion
    }
}
