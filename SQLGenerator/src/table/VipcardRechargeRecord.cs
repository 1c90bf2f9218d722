/*
 * Creates VipCardRechargeRecord when it is absent. The class name differs in case from the table
 * name, and the sqlite_master query and the CREATE statement both use the VipCardRechargeRecord
 * spelling. The query compares names with case sensitivity under SQLite's default collation.
 */
using System;
using System.Text;



namespace SQLGenerator.table
{
    public class VipcardRechargeRecord : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='VipCardRechargeRecord'  ";
            var dt = db.ExecuteSQL(module);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE VipCardRechargeRecord  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" PayStyle int, ");
                // The money columns use NUMERIC(24,10), which in SQLite gives NUMERIC affinity
                // rather than a fixed-point type.
                stringBuilder.Append(" ChargeMoney NUMERIC(24,10), ");
                stringBuilder.Append(" CheckOutMoney NUMERIC(24,10), ");
                stringBuilder.Append(" PreMoney NUMERIC(24,10), ");
                stringBuilder.Append(" VipCardCode varchar(50), ");
                stringBuilder.Append(" eid int, ");
                stringBuilder.Append(" ChargeTime datetime ");
                stringBuilder.Append(" ); ");
            }
        }
    }
}
