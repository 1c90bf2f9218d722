/*
 * Returns every row and column of POSPtypeShortCutConfig, the supermarket shortcut-item settings,
 * from the local database.
 */
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 商品快捷数据类
    /// </summary>
    public class PtypeShortCutService : IPtypeShortCutService
    {
        /// <summary>
        /// 获取商超快捷项配置
        /// </summary>
        /// <returns></returns>
        public DataTable GetPtypeShortCutConfig()
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                StringBuilder strSql = new StringBuilder();

                // There is no filter or ORDER BY, so the caller gets the table as stored.
                strSql.Append(" select * from POSPtypeShortCutConfig ");

                var income = dBHelper.ExecuteDataTable(strSql.ToString());

                return income;
            }
        }
    }
}
