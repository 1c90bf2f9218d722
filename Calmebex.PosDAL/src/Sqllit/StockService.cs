/*
 * Searches the stock records belonging to one sid for entries whose user code or full name
 * contains the given text.
 */
using System.Data;
using Calmebex.DBUtility;
using Calmebex.PosModel;
using Calmebex.AppUtils;

namespace Calmebex.PosDAL.Sqllit
{
    public class StockService
    {
        public DataTable Get(string code, string sid)
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@code", string.Format("%{0}%", code));
                db.AddParameter("@sid", sid);
                // The usercode is cast to text so LIKE can match inside it and it comes back as a
                // string; for example, code "12" matches usercode 3120.
                return db.ExecuteDataTable(@"select kid,cast(usercode as varchar) as usercode,ktypeid,fullname,stypeid,sid 
                                             from stock
                                             where (cast(usercode as varchar) like cast(@code as varchar) or fullname like @code) and sid =@sid");
            }
        }
    }
}
