/*
 * Creates Coupon_BillIndex_Pos when sqlite_master shows it missing; an existing table is never
 * altered, so added columns reach only newly created tables.
 */
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    public class Coupon_BillIndex_Pos : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

                string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='Coupon_BillIndex_Pos'  ";
                System.Data.DataTable dt = db.ExecuteSQL(sql);
                if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
                {
                    stringBuilder.Append(" CREATE TABLE Coupon_BillIndex_Pos  ");
                    stringBuilder.Append(" ( ");
                    // Here the bill id itself is the autoincrement key, whereas Coupon_OutBill_Pos
                    // and Coupon_BackBill_Pos hold BillnumberId as a plain numeric(18,0) column.
                    stringBuilder.Append(" BillnumberId	INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, ");
                    // Dates and times are stored as text, and SQLite does not enforce the varchar
                    // length.
                    stringBuilder.Append(" billdate	varchar(100), ");
                    stringBuilder.Append(" BillTime	varchar(100), ");
                    stringBuilder.Append(" billcode varchar(100), ");
                    stringBuilder.Append(" billtype	int, ");
                    stringBuilder.Append(" bid	varchar(50), ");
                    stringBuilder.Append(" kid	varchar(50), ");
                    stringBuilder.Append(" comment	varchar(255), ");
                    stringBuilder.Append(" totalinmoney	numeric(24,10), ");
                    stringBuilder.Append(" ChangeMoney	numeric(24,10), ");
                    stringBuilder.Append(" PrefrenceMoney	numeric(24,10), ");
                    stringBuilder.Append(" PreMoney	numeric(24,10), ");
                    stringBuilder.Append(" eid	int, ");
                    // The last column has no trailing comma because the closing parenthesis
                    // follows.
                    stringBuilder.Append(" posid	int ");
                    stringBuilder.Append(" ); ");
                }

        }
    }
}
