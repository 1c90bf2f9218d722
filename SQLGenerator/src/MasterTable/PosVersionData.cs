/*
 * Brings PosVersionData up to date: it adds the Posupdatetime column if it is missing and seeds a
 * posvernum row with value '0' when none exists.
 */
using System;
using System.Text;

namespace SQLGenerator.MasterTable
{
    class PosVersionData : IUpdateMasterTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            // LIMIT 0 returns no rows but still carries the column set, which is all the Contains
            // check needs.
            string module = " SELECT * FROM PosVersionData LIMIT 0 ";
            var dt = db.ExecuteSQL(module);

            if (!dt.Columns.Contains("Posupdatetime"))
            {
                stringBuilder.Append(" ALTER TABLE PosVersionData ADD Posupdatetime varchar(1000) NULL; ");
            }

            var initSql = "SELECT SubValue FROM PosVersionData WHERE SubName = 'posvernum' LIMIT 1";
            // A null first row means there is no posvernum entry; an existing entry is left
            // untouched, whatever its value.
            var row = db.ExecuteFirstRowSQL(initSql);
            if (row == null)
            {
                stringBuilder.Append("INSERT into PosVersionData(subname,subvalue) VALUES('posvernum','0');");
            }


        }
    }
}
