/*
 * Creates DigitConfiguration when sqlite_master has no such table; the table starts empty because
 * no rows are inserted here, and an existing table is never altered.
 */
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    public class DigitConfiguration : IUpdateTable
    {
        /// <summary>
        /// Activator.CreateInstance uses this parameterless constructor when the scan creates the
        /// class.
        /// </summary>
        public DigitConfiguration()
        { 
        }
        /// <summary>
        /// 小数位、数量格式初始化
        /// </summary>
        /// <param name="stringBuilder"></param>
        /// <param name="db"></param>
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='DigitConfiguration'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE DigitConfiguration  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" ItemId int, ");
                // ItemName and DisplayName are declared varchar(20), which SQLite stores as TEXT
                // without enforcing the length.
                stringBuilder.Append(" ItemName varchar(20), ");
                stringBuilder.Append(" DisplayName varchar(20), ");
                stringBuilder.Append(" DecimalDigit int, ");
                stringBuilder.Append(" NumberFormat int ");
                stringBuilder.Append(" ); ");

            }


        }
    }
}
