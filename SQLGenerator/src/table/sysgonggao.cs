using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    /// <summary>
    /// Creates the sysgonggao table when sqlite_master returns a count of 0. The name is tested in
    /// two spellings, and any match suppresses the CREATE TABLE statement.
    /// </summary>
    public class sysgonggao : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='sysgonggao' or name = 'SysGonggao' ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(@" CREATE TABLE sysgonggao  ");
                stringBuilder.Append(@" ( ");
                stringBuilder.Append(@" title varchar(50), ");
                stringBuilder.Append(@" content varchar(5000), ");
                stringBuilder.Append(@" sendtime datetime,");
                // FullName and content each allow 5000 characters, while title allows 50.
                stringBuilder.Append(@" FullName varchar(5000) ");
                stringBuilder.Append(@" ); ");
            }
        }

        #endregion
    }
}
