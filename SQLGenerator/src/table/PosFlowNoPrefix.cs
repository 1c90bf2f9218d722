/*
 * Appends CREATE TABLE PosFlowNoPrefix when no table of that name exists and nothing otherwise, so
 * the generated text for this table is empty on a database that already has it.
 */
using System;
using System.Text;

namespace SQLGenerator.table
{
    public class PosFlowNoPrefix : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='PosFlowNoPrefix'  ";
            var dt = db.ExecuteSQL(module);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE PosFlowNoPrefix  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" id int identity(1,1), ");
                stringBuilder.Append(" FlowNoConfigID varchar(200), ");
                stringBuilder.Append(" PrefixCode int, ");
                stringBuilder.Append(" PrefixType int, ");
                stringBuilder.Append(" PrefixLen int, ");
                // PrefixVal is text with a declared length of 20, and PrefixLen is a separate int
                // column that no constraint here ties to it.
                stringBuilder.Append(" PrefixVal varchar(20), ");
                stringBuilder.Append(" IsEnabled int ");
                stringBuilder.Append(" ); ");
            }
            

        }
    }
}
