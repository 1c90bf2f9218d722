/*
 * Creates PosMonthEndConfig, keyed by posid, year and month, when sqlite_master reports no such
 * table. An existing table is left unchanged. The statement is only appended to the builder, not
 * run.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class PosMonthEndConfig : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            //检测是否有PosMonthEndConfig 表，若无则插入创建
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='PosMonthEndConfig'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(@" CREATE TABLE PosMonthEndConfig  ");
                stringBuilder.Append(@" ( ");
                stringBuilder.Append(@" posid int, ");
                stringBuilder.Append(@" year int, ");
                stringBuilder.Append(@" month int, ");
                // enddate and endtime are both declared datetime. SQLite has no separate date
                // type, so each stores whatever value is inserted, under numeric affinity.
                stringBuilder.Append(@" enddate datetime, ");
                stringBuilder.Append(@" endtime datetime ");
                stringBuilder.Append(@" ); ");

            }
        }

        #endregion
    }
}
