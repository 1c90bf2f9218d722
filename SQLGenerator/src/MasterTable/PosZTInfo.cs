/*
 * Adds the nullable IsNewUpdate column to PosZTInfo when it is absent, reading the column list
 * from an empty result set.
 */
using System;
using System.Text;

namespace SQLGenerator.MasterTable
{
    public class PosZTInfo : IUpdateMasterTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " SELECT * FROM PosZTInfo LIMIT 0 ";

            var dt = db.ExecuteSQL(module);

            if (!dt.Columns.Contains("IsNewUpdate"))
            {
                stringBuilder.Append(" ALTER TABLE PosZTInfo ADD IsNewUpdate INT NULL; ");
            }


        }
    }
}
