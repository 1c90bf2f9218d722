/*
 * Checks SQLite's catalog for a table named SysGonggao and, only when it is absent, appends a
 * CREATE TABLE statement to the caller's builder; nothing is executed here.
 */
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    /// <summary>
    /// 更新表 SysGonggao 
    /// </summary>
    public class SysGonggao: IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            //创建 SysGonggao 表
            //获取表是否存在
            string strGetTableExistsSql = " select count(1) as tableexists from sqlite_master where type='table' and name='SysGonggao'  ";
            System.Data.DataTable dtTable = db.ExecuteSQL(strGetTableExistsSql);
            // count(1) always returns exactly one row, so Rows[0] exists, and 0 means the table is
            // missing.
            if (Convert.ToInt32(dtTable.Rows[0]["tableexists"]) == 0)   //如果表不存在
            {
                // Leading spaces and the closing semicolon let this statement sit after others in
                // the shared builder.
                stringBuilder.Append(" CREATE TABLE SysGonggao  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" title varchar(50), ");
                stringBuilder.Append(" content varchar(5000), ");
                stringBuilder.Append(" sendtime datetime,");
                stringBuilder.Append(" FullName varchar(5000) ");
                stringBuilder.Append(" ); ");
            }
        }
    }
}
