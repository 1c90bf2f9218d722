/*
 * Creates ElectronicScaleType with the TypeID, usercode, fullname and comment columns when
 * sqlite_master shows no such table; otherwise it appends nothing.
 */
using System;
using System.Text;

namespace SQLGenerator.table
{
    public class ElectronicScaleType : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='ElectronicScaleType'  ";
            var dt = db.ExecuteSQL(module);
            // The query compares the name against an exact string literal, and any existing table
            // of that name, whatever its columns, prevents creation.
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE ElectronicScaleType  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" TypeID int identity(1,1), ");
                stringBuilder.Append(" usercode varchar(25), ");
                stringBuilder.Append(" fullname  varchar(100), ");
                stringBuilder.Append(" comment  varchar(256) ");
                stringBuilder.Append(" ); ");
            }
            

        }
    }
}
