/*
 * Unlike the other generators, this one removes a table: it appends DROP TABLE for the table named
 * like the class whenever sqlite_master still lists it.
 */
using System;
using System.Text;

namespace SQLGenerator.table
{
    public class _posclearbill_old_20170214 : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='_posclearbill_old_20170214'  ";
            var dt = db.ExecuteSQL(module);
            // The test is greater than zero, so nothing is appended once the table is gone.
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) > 0)
            {
                stringBuilder.Append(" DROP TABLE _posclearbill_old_20170214;  ");
            }


        }
    }
}
