/*
 * Creates PType_EntryCode with the ptypeid, EntryCode and UnitsID columns when sqlite_master lists
 * no such table.
 */
using System;
using System.Text;

namespace SQLGenerator.table
{
    public class PType_EntryCode : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='PType_EntryCode'  ";
            var dt = db.ExecuteSQL(module);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                // This piece has no trailing space, but the next Append starts with one, so the
                // SQL still reads CREATE TABLE PType_EntryCode ( .
                stringBuilder.Append(" CREATE TABLE PType_EntryCode");        
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" ptypeid varchar(100), ");
                stringBuilder.Append(" EntryCode VARCHAR(100), ");
                stringBuilder.Append(" UnitsID INT ");
                stringBuilder.Append(" ); ");
            }
            

        }
    }
}
