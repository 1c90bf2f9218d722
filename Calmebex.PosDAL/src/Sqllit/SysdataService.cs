/*
 * Returns every row of the sysdata table from the store database, opening and disposing a helper
 * on each call.
 */
using System.Linq;
using System.Data;
using Calmebex.DBUtility;
using Calmebex.AppUtils;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    class SysdataService : ISysdataService
    {
        #region ISysdataService 成员

        public DataTable GetData()
        {
            using (DBHelper _dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                string sql = "select * from sysdata";
                // No filter or ordering is applied.
                return _dbHelper.ExecuteDataTable(sql);
            }
        }
        #endregion
    }
}
