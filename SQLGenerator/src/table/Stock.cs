/*
 * Creates the Stock table when sqlite_master reports none. It first logs the count it found. Only
 * a count of 0 appends the CREATE TABLE text.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using Calmebex.AppUtils.Logging;

namespace SQLGenerator.table
{
    public class Stock : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            // The query compares the name against two spellings, since SQLite string equality is
            // case-sensitive.
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='Stock' or name = 'stock'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            // Logs the raw count so the decision taken below can be seen in the log.
            Log.Debug("=======Stock========="+dt.Rows[0]["tableexists"]);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(@" CREATE TABLE Stock  ");
                stringBuilder.Append(@" ( ");
                stringBuilder.Append(@" KTypeID VARCHAR(100), ");
                stringBuilder.Append(@" KID   INT, ");
                stringBuilder.Append(@" UserCode VARCAHR(100), ");
                stringBuilder.Append(@" FullName VARCHAR(100),  ");
                stringBuilder.Append(@" STypeID  VARCHAR(100), ");
                stringBuilder.Append(@" SID INT ");
                stringBuilder.Append(@" ); ");
            }

        }

        #endregion
    }
}
