/*
 * Uses the same existence check as GoodsStocks: it counts sqlite_master entries named POSPayType
 * or pospaytype, logs the count, and appends a CREATE TABLE only when the count is zero.
 */
using System;
using System.Text;
using Calmebex.AppUtils.Logging;

namespace SQLGenerator.table
{
    public class POSPayType : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='POSPayType' or name = 'pospaytype'  ";
            var dt = db.ExecuteSQL(module);
            Log.Debug("=======POSPayType=========" + dt.Rows[0]["tableexists"]);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append("  CREATE TABLE POSPayType  ");
                stringBuilder.Append(" ( ");
                // The \t escapes put tab characters into the SQL, which SQLite treats as
                // whitespace, so the column is ID with type INT.
                stringBuilder.Append("   ID\tINT\t, ");
                stringBuilder.Append("   UserCode  varchar(200) , ");
                stringBuilder.Append("   FullName  varchar(200) , ");
                stringBuilder.Append("   Priority INT,  ");
                stringBuilder.Append("   Shortcutkey varchar(200) , ");
                stringBuilder.Append("   AtypeProject varchar(200), ");
                // This is the final column, so there is no comma before the closing parenthesis
                // appended next.
                stringBuilder.Append("   IsDown INT ");
                stringBuilder.Append(" ); ");
            }            

        }
    }
}
