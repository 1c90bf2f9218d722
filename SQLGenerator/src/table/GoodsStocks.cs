/*
 * Creates GoodsStocks when the sqlite_master count for it is zero, and logs that count at debug
 * level before the check.
 */
using System;
using System.Text;
using Calmebex.AppUtils.Logging;

namespace SQLGenerator.table
{
    public class GoodsStocks : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, Calmebex.DBUtility.DBHelper db)
        {

            // Entries named goodsstocks in lowercase are also counted, so either spelling prevents
            // creation.
            string module = " select count(1) as tableexists from sqlite_master where type='table' and name='GoodsStocks' or name = 'goodsstocks'  ";
            var dt = db.ExecuteSQL(module);
            Log.Debug("=======GoodsStocks=========" + dt.Rows[0]["tableexists"]);
            // The count can exceed 1 here, and only exactly 0 leads to the CREATE statement.
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE GoodsStocks  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" PTypeID VARCHAR(50), ");
                stringBuilder.Append(" KTypeID VARCHAR(50), ");
                stringBuilder.Append(" PID   INT, ");
                stringBuilder.Append(" KID   INT, ");
                stringBuilder.Append(" avgcostprice  NUMERIC(24,10)");
                stringBuilder.Append(" ); ");
            }            

        }
    }
}
