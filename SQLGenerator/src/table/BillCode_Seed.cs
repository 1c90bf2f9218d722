/*
 * Adds the IsDiy and FlowNoLen columns to BillCode_Seed, each only if it is missing, using one
 * zero-row query for both checks.
 */
using System;
using System.Text;

namespace SQLGenerator.table
{
    public class BillCode_Seed : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " SELECT * FROM BillCode_Seed  LIMIT 0  ";

            var dt = db.ExecuteSQL(module);


            if (!dt.Columns.Contains("IsDiy"))
            {
                // Adding a NOT NULL column to a table that may already hold rows needs a default,
                // so existing rows get 0.
                stringBuilder.Append(" ALTER table BillCode_Seed add COLUMN IsDiy INT NOT NULL DEFAULT(0); ");
            }


            if (!dt.Columns.Contains("FlowNoLen"))
            {
                stringBuilder.Append(" ALTER table BillCode_Seed add COLUMN FlowNoLen INT; ");
            }

        }
    }
}
