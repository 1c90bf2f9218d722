/*
 * Creates Coupon_BackBill_Pos, keyed by an autoincrement id with BillnumberId as a plain column,
 * when sqlite_master shows no table of that name.
 */
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    public class Coupon_BackBill_Pos : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            
                string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='Coupon_BackBill_Pos'  ";
                System.Data.DataTable dt = db.ExecuteSQL(sql);
                // The decision is made when the SQL is generated, so the CREATE has no IF NOT
                // EXISTS guard and matches only the database state read here.
                if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
                {
                    stringBuilder.Append(" CREATE TABLE Coupon_BackBill_Pos  ");
                    stringBuilder.Append(" ( ");
                    stringBuilder.Append(" id  INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, ");
                    stringBuilder.Append(" BillnumberId	numeric(18,0), ");
                    // SQLite gives numeric(24,10) columns NUMERIC affinity and does not enforce
                    // the declared precision or scale.
                    stringBuilder.Append("qty	numeric(24,10), ");
                    stringBuilder.Append("price	numeric(24,10), ");
                    stringBuilder.Append(" total	numeric(24,10), ");
                    stringBuilder.Append(" comment	varchar(255), ");
                    stringBuilder.Append("CouponValue	numeric(24,10), ");
                    stringBuilder.Append(" Discount	numeric(24,10), ");
                    stringBuilder.Append(" CouponType	int, ");
                    stringBuilder.Append(" CouponCode	varchar(200), ");
                    stringBuilder.Append(" InvalidType	int");
                    stringBuilder.Append(" ); ");
                }
            
        }

    }
}
