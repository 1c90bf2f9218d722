/*
 * Searches btype for wholesale members whose user code or full name contains the given text,
 * returning bid, text user code, btypeid and full name in a DataTable.
 */
using System.Data;
using System.Linq;
using Calmebex.PosDAL.Sqllit;
using Calmebex.DBUtility;
using Calmebex.AppUtils.Logging;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 批发会员
    /// </summary>
    public class BTypeService
    {
        /// <summary>
        /// 检索批发会员
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public DataTable Get(string code)
        {
            using (DBHelper helper = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                // Wrapping the code in % makes LIKE match it anywhere; an empty code becomes %%,
                // which matches every row.
                helper.AddParameter("@code", string.Format("%{0}%", code));
                return helper.ExecuteDataTable(@"select bid,cast(usercode as varchar) as usercode,btypeid,fullname 
                                             from btype
                                             where cast(usercode as varchar) like cast(@code as varchar) or fullname like @code");
            }
        }
    }
}
