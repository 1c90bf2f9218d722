/*
 * Appends a CREATE TABLE for BType when the POS SQLite database has no such table, and appends
 * nothing otherwise.
 */
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    public class BType : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

                // The count query returns exactly one row, holding 0 when sqlite_master lists no
                // table of that name, so Rows[0] is always present.
                string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='BType'  ";
                System.Data.DataTable dt = db.ExecuteSQL(sql);
                if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
                {
                    stringBuilder.Append(" CREATE TABLE BType  ");
                    stringBuilder.Append(" ( ");
                    stringBuilder.Append(" bid int, ");
                    stringBuilder.Append(" usercode varchar(100), ");
                    stringBuilder.Append(" fullname varchar(100), ");
                    stringBuilder.Append(" btypeid varchar(100) ");
                    stringBuilder.Append(" ); ");
                }
            
        }

    }
}
