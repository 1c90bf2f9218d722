/*
 * Creates PosFlowNoConfig with the id, poscode, isdiy, FlowNoLen, splitsign and FlowNoStartVal
 * columns when the table is missing; an existing table is left alone.
 */
using System;
using System.Text;

namespace SQLGenerator.table
{
    public class PosFlowNoConfig : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='PosFlowNoConfig'  ";
            var dt = db.ExecuteSQL(module);
            // count(1) returns exactly one row; zero means the table must be created, and any
            // other value skips the block.
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE PosFlowNoConfig  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" id int identity(1,1), ");
                stringBuilder.Append(" poscode varchar(200), ");
                stringBuilder.Append(" isdiy int, ");
                stringBuilder.Append(" FlowNoLen int, ");
                stringBuilder.Append(" splitsign int, ");
                stringBuilder.Append(" FlowNoStartVal int ");
                stringBuilder.Append(" ); ");
            }
            

        }
    }
}
