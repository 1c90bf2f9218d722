/*
 * Appends a CREATE TABLE statement for POSPtypeShortCutConfig to the caller's builder, but only
 * when SQLite's catalog has no table of that name. The method adds text only and runs none of it.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class POSPtypeShortCutConfig : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            //检测是否有POSPtypeShortCutConfig 表，若无则插入创建
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='POSPtypeShortCutConfig'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            // count(1) always returns exactly one row, so Rows[0] is present. A count of 1 means
            // the table already exists and nothing is appended.
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(@" CREATE TABLE POSPtypeShortCutConfig  ");
                stringBuilder.Append(@" ( ");
                stringBuilder.Append(@"   id int, ");
                stringBuilder.Append(@"   pid int, ");
                stringBuilder.Append(@"   shortcut varchar(100) ");
                stringBuilder.Append(@" ); ");
            }
        }

        #endregion
    }
}
