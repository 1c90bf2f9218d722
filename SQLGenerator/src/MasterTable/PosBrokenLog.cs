/*
 * Appends a CREATE TABLE statement for PosBrokenLog to the builder only when sqlite_master lists
 * no table of that name, so a database that already has it gets nothing. The method itself runs
 * only the existence query; the DDL is appended as text and not executed here.
 */
using System;
using System.Text;

namespace SQLGenerator.MasterTable
{
    public class PosBrokenLog : IUpdateMasterTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='PosBrokenLog' ";
            var dt = db.ExecuteSQL(module);
            // count(1) always yields exactly one row, so Rows[0] is present; a count of 0 means
            // the table is absent.
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE PosBrokenLog  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" logid integer primary key autoincrement, ");
                stringBuilder.Append(" logcontent varchar(1000), ");
                stringBuilder.Append(" logtime varchar(30) ");
                stringBuilder.Append(" ); ");
            }
            

        }
    }
}
