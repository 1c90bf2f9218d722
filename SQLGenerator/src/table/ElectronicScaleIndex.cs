/*
 * Creates the ElectronicScaleIndex table when sqlite_master reports none with that exact name. An
 * existing table is left as is, with no column checks, so later column changes in this text would
 * not reach databases that already have the table.
 */
using System;
using System.Text;

namespace SQLGenerator.table
{
    public class ElectronicScaleIndex : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='ElectronicScaleIndex'  ";
            var dt = db.ExecuteSQL(module);
            // The count query always returns one row, and any nonzero count skips creation.
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE ElectronicScaleIndex  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" interfaceid int, ");
                stringBuilder.Append(" comment varchar(256), ");
                stringBuilder.Append(" issend  bit, ");
                stringBuilder.Append(" createdate datetime, ");
                stringBuilder.Append(" lastsenddate datetime, ");
                stringBuilder.Append(" lastupdate  datetime ");
                stringBuilder.Append(" ); ");
            }
            

        }
    }
}
