/*
 * Creates OtherBillCode_Seed when it does not exist; an existing table is not inspected further.
 */
using System;
using System.Text;

namespace SQLGenerator.table
{
    public class OtherBillCode_Seed : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='OtherBillCode_Seed'  ";
            var dt = db.ExecuteSQL(module);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE OtherBillCode_Seed  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" BillDate  varchar(100), ");
                // numeric(18,0) declares a whole-number seed, but SQLite applies NUMERIC affinity
                // and does not enforce the precision.
                stringBuilder.Append(" Seed  numeric(18,0), ");
                stringBuilder.Append(" BillType   int ");
                stringBuilder.Append(" ); ");
            }


        }
    }
}
