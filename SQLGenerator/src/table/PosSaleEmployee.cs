/*
 * Creates PosSaleEmployee when sqlite_master lists no table of that name. Every column allows
 * NULL. When the table already exists, nothing is appended.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class PosSaleEmployee : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            //检测是否有PosSaleEmployee 表，若无则插入创建
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='PosSaleEmployee'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(@"  CREATE TABLE PosSaleEmployee  ");
                stringBuilder.Append(@" ( ");
                // This string is not verbatim, so the \t sequences become tab characters, which
                // SQLite treats as ordinary whitespace between tokens.
                stringBuilder.Append("   EID\t\t INT\t\t NULL, ");
                stringBuilder.Append(@"   Etypeid  varchar(50) NULL, ");
                stringBuilder.Append(@"   FullName varchar(50) NULL, ");
                // COLLATE NOCASE makes comparisons on UserCode ignore ASCII letter case, so a
                // lookup by code matches whether the code was typed in upper or lower case.
                stringBuilder.Append(@"   UserCode varchar(50) NULL COLLATE NOCASE ");
                stringBuilder.Append(@" ); ");
            }

        }

        #endregion
    }
}
