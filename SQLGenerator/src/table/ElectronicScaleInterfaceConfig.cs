/*
 * Appends CREATE TABLE ElectronicScaleInterfaceConfig when the table is missing, and appends
 * nothing for an existing one. The statement is built with one Append per column. Each piece ends
 * in a comma except the last before the closing parenthesis, so adding a column means keeping that
 * comma rule or the generated statement will not parse.
 */
using System;
using System.Text;

namespace SQLGenerator.table
{
    public class ElectronicScaleInterfaceConfig : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='ElectronicScaleInterfaceConfig'  ";
            var dt = db.ExecuteSQL(module);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE ElectronicScaleInterfaceConfig  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" id int identity(1,1), ");
                stringBuilder.Append(" interfacecode varchar(25), ");
                stringBuilder.Append(" interfacename  varchar(50), ");
                stringBuilder.Append(" ElectronicScaleTypeID int, ");
                stringBuilder.Append(" EntryCodeFormatID int, ");
                stringBuilder.Append(" SendPrice  varchar(25), ");
                stringBuilder.Append(" QtyDigitLenth  int, ");
                stringBuilder.Append(" MoneyDigitLenth  int, ");
                stringBuilder.Append(" SendCode  int, ");
                stringBuilder.Append(" SendName  int, ");
                stringBuilder.Append(" Comment   varchar(256), ");
                stringBuilder.Append(" createdate   datetime, ");
                stringBuilder.Append(" updateTime   datetime, ");
                stringBuilder.Append(" ETypeID      varchar(50), ");
                // Last column: it has no trailing comma because the next Append closes the column
                // list.
                stringBuilder.Append(" UpdateE      varchar(50) ");

                stringBuilder.Append(" ); ");
            }
            

        }
    }
}
