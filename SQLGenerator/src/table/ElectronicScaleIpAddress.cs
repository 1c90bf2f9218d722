/*
 * Creates ElectronicScaleIpAddress when it is absent from sqlite_master; an existing table is left
 * unchanged.
 */
using System;
using System.Text;

namespace SQLGenerator.table
{
    public class ElectronicScaleIpAddress : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='ElectronicScaleIpAddress'  ";
            var dt = db.ExecuteSQL(module);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE ElectronicScaleIpAddress  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" interfaceid int, ");
                // varchar(16) is a declared size only, since SQLite stores text of any length in
                // the column.
                stringBuilder.Append(" ipaddress varchar(16), ");
                stringBuilder.Append(" Comment   varchar(256) ");
                stringBuilder.Append(" ); ");
            }
            

        }
    }
}
