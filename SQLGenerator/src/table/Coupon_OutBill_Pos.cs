/*
 * Creates Coupon_OutBill_Pos when sqlite_master shows it missing, using the same column set as
 * Coupon_BackBill_Pos plus outdate and invalidDate.
 */
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    public class Coupon_OutBill_Pos : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            
                string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='Coupon_OutBill_Pos'  ";
                System.Data.DataTable dt = db.ExecuteSQL(sql);
                // Only a missing table produces SQL; an existing table with fewer columns gets
                // nothing, since this class has no ALTER branch.
                if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
                {
                    stringBuilder.Append(" CREATE TABLE Coupon_OutBill_Pos  ");
                    stringBuilder.Append(" ( ");
                    stringBuilder.Append(" id   INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, ");
                    stringBuilder.Append(" BillnumberId	numeric(18,0), ");
                    stringBuilder.Append("qty	numeric(24,10), ");
                    stringBuilder.Append("price	numeric(24,10), ");
                    stringBuilder.Append(" total	numeric(24,10), ");
                    // outdate and invalidDate are varchar(50) text, so any ordering on them is
                    // textual.
                    stringBuilder.Append(" outdate	varchar(50), ");
                    stringBuilder.Append(" invalidDate	varchar(50), ");
                    stringBuilder.Append(" comment	varchar(255), ");
                    stringBuilder.Append("CouponValue	numeric(24,10), ");
                    stringBuilder.Append(" Discount	numeric(24,10), ");
                    stringBuilder.Append(" CouponType	int, ");
                    stringBuilder.Append(" CouponCode	varchar(200), ");
                    // Any column added before this line needs its own trailing comma, or the
                    // CREATE fails to parse.
                    stringBuilder.Append(" InvalidType	int");
                    stringBuilder.Append(" ); ");
                }

        }
    }
}
