/*
 * Creates vipchargeindex when sqlite_master has no table of that name; otherwise nothing is
 * appended.
 */
using System;
using System.Text;

namespace SQLGenerator.table
{
    public class vipchargeindex : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='vipchargeindex'  ";
            var dt = db.ExecuteSQL(module);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE vipchargeindex  ");
                stringBuilder.Append(" ( ");
                // integer primary key autoincrement makes billnumberid the rowid alias, so SQLite
                // assigns increasing ids and never reuses the id of a deleted row.
                stringBuilder.Append(" billnumberid integer  primary key autoincrement, ");
                stringBuilder.Append(" VipCardCode Varchar(100), ");
                stringBuilder.Append(" chargemoney numeric(24,10), ");
                stringBuilder.Append(" CheckOutMoney numeric(24,10), ");
                stringBuilder.Append(" PreMoney  numeric(24,10), ");
                stringBuilder.Append(" prefrenceMoney numeric(24,10), ");
                stringBuilder.Append("  billdate datetime, ");
                stringBuilder.Append("  billtime datetime, ");
                stringBuilder.Append("  EID  int, ");
                // This is the last column, and the comma must be left off because the closing
                // parenthesis follows.
                stringBuilder.Append("  ChangeMoney NUMERIC(24,10)");
                stringBuilder.Append(" ); ");
            }
            

        }
    }
}
