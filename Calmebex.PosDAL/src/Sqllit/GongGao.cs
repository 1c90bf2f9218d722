/*
 * Stores and reads system notices in the sysgonggao table through explicit ISysGongGao members, so
 * the methods can be called only through that interface, not on a GongGao variable.
 */
using System;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.Enums;
using Calmebex.PosDAL;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.Sqllit;
using Calmebex.PosModel;
namespace Calmebex.PosDAL.Sqllit
{
    public class GongGao : ISysGongGao
    {
        bool ISysGongGao.Insert(string title, string content, DateTime sendtime, string FullName)
        {
            string sql = "insert into sysgonggao (title,content,sendtime,FullName) VALUES(@title,@content,@sendtime,@FullName)";
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                dbHelper.AddParameter("@title",title);
                dbHelper.AddParameter("@content",content);
                dbHelper.AddParameter("@sendtime",sendtime);
                dbHelper.AddParameter("@FullName",FullName);
                // Success means exactly one inserted row; any other count returns false.
                return dbHelper.ExecuteNonQuerySQL(sql) == 1;
            }
        }

        DataTable ISysGongGao.GetTop5Day()
        {
            string sql = "select * from sysgonggao where sendtime>@time order by sendtime desc";
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // The cutoff is five days before the current local time. At noon on day 10, only
                // notices sent after noon on day 5 are returned, newest first. The query has no
                // row limit.
                dbHelper.AddParameter("@time",DateTime.Now.AddDays(-5));
                return dbHelper.ExecuteDataTable(sql);
            }
        }
    }
}
