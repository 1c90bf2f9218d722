/*
 * Creates CouponBillCode_Seed when sqlite_master shows it missing; an existing table is left as it
 * is, even if its columns differ.
 */
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    public class CouponBillCode_Seed : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
           
                string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='CouponBillCode_Seed'  ";
                System.Data.DataTable dt = db.ExecuteSQL(sql);
                if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
                {
                    stringBuilder.Append(" CREATE TABLE CouponBillCode_Seed  ");
                    stringBuilder.Append(" ( ");
                    // NOT NULL on the first two columns means every insert into the new table must
                    // supply both.
                    stringBuilder.Append(" CouponBillDate varchar(100) NOT NULL, ");
                    stringBuilder.Append("Seed numeric(18, 0) NOT NULL, ");
                    // The separators inside the fragments are whitespace, so tabs and spaces work
                    // the same way in the generated SQL.
                    stringBuilder.Append(" FlowNoLen	INT");
                    stringBuilder.Append(" ); ");
                }
            
        }
    }
}
