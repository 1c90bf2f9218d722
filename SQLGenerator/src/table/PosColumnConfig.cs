/*
 * Creates PosColumnConfig when sqlite_master shows it missing; an existing table yields no SQL.
 */
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    /// <summary>
    /// pos列配置保存表
    /// </summary>
    public class PosColumnConfig : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='PosColumnConfig'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE PosColumnConfig  ");
                stringBuilder.Append(" ( ");
                // ID is SQLite's autoincrement key, so rows are inserted without it.
                stringBuilder.Append(" ID  INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, ");
                stringBuilder.Append(" ETypeID varchar(50), ");
                stringBuilder.Append(" PosID INT, ");
                // ColumnName is the only NOT NULL column besides the key, so a row may omit
                // ETypeID, PosID and Display.
                stringBuilder.Append(" ColumnName VARCHAR(200) NOT NULL, ");
                stringBuilder.Append(" Display int ");
                stringBuilder.Append(" ); ");
            }
        }
    }
}
