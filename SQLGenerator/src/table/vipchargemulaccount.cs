/*
 * Creates vipchargemulaccount when it is absent from sqlite_master; an existing table receives no
 * further statements.
 */
using System;
using System.Text;

namespace SQLGenerator.table
{
    public class vipchargemulaccount : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='vipchargemulaccount'  ";
            var dt = db.ExecuteSQL(module);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE vipchargemulaccount  ");
                stringBuilder.Append(" ( ");
                // id is a plain int here rather than a key, so the database assigns no values to
                // it.
                stringBuilder.Append(" id int, ");
                stringBuilder.Append(" billnumberid int, ");
                stringBuilder.Append(" PayStyle int, ");
                stringBuilder.Append(" StyleName varchar(100), ");
                // numeric is declared with no precision, and SQLite gives it NUMERIC affinity
                // either way.
                stringBuilder.Append(" Money numeric, ");
                stringBuilder.Append(" ATypeID int ");
                stringBuilder.Append(" ); ");
            }
            

        }
    }
}
