/*
 * Either creates ElectronicScalePtype with its full column set or, if the table already exists,
 * appends an ALTER for each of UnitsName and plucode that it lacks. Both branches end in the same
 * column set, so a new column must go into the CREATE text and also into a guarded ALTER in the
 * else branch.
 */
using System;
using System.Text;

namespace SQLGenerator.table
{
    public class ElectronicScalePtype : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='ElectronicScalePtype'  ";
            var dt = db.ExecuteSQL(module);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE ElectronicScalePtype  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" interfaceid int, ");
                stringBuilder.Append(" pid  int, ");
                stringBuilder.Append(" price  numeric(24,10), ");
                stringBuilder.Append(" PriceType  varchar(50), ");
                stringBuilder.Append(" Comment   varchar(256), ");
                stringBuilder.Append(" plucode   int, ");
                stringBuilder.Append(" UnitsName   VARCHAR (50) NULL ");
                stringBuilder.Append(" ); ");
            }
            else
            {
                // The column list comes from a full select of the table, and only d.Columns is
                // read.
                var d = db.ExecuteDataTable("select * from ElectronicScalePtype");
                // UnitsName is added here for tables created before the column existed.
                if (!d.Columns.Contains("UnitsName"))
                {
                    stringBuilder.Append(" ALTER TABLE ElectronicScalePtype ADD UnitsName VARCHAR (50) NULL; ");
                }
                // This is checked independently of UnitsName, so a table missing both gets two
                // ALTERs, with UnitsName first.
                if (!d.Columns.Contains("plucode"))
                {
                    stringBuilder.Append(" ALTER TABLE ElectronicScalePtype ADD plucode int NULL; ");
                }
            }
            

        }
    }
}
