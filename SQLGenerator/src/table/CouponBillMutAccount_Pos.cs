/*
 * Creates CouponBillMutAccount_Pos when sqlite_master shows it missing; an existing table yields
 * no SQL.
 */
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    public class CouponBillMutAccount_Pos : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
           
                string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='CouponBillMutAccount_Pos'  ";
                System.Data.DataTable dt = db.ExecuteSQL(sql);
                if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
                {
                    stringBuilder.Append(" CREATE TABLE CouponBillMutAccount_Pos  ");
                    stringBuilder.Append(" ( ");
                    // SQLite accepts AUTOINCREMENT only on an INTEGER PRIMARY KEY column, so id
                    // must keep exactly that type for the statement to run.
                    stringBuilder.Append(" id  INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, ");
                    stringBuilder.Append(" BillnumberId	numeric(18,0), ");
                    stringBuilder.Append(" StyleName	varchar(100), ");
                    stringBuilder.Append(" Money	numeric(24,10), ");
                    stringBuilder.Append(" PayStyle	int, ");
                    stringBuilder.Append(" ATypeID	int");
                    // The closing semicolon lets this CREATE run in one batch with the statements
                    // other table classes append.
                    stringBuilder.Append(" ); ");
                }
            
        }
    }
}
