/*
 * Reads what a spend-and-reduce promotion screen shows: the rule header, with its numeric settings
 * already turned into display text, and the code and name of a single product. Each method opens
 * and disposes its own DBHelper on the main connection.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosModel;
using Calmebex.Enums;
using Calmebex.PosDAL;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.Sqllit;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 买满减总计促销方案显示
    /// </summary>
    public class EnoughMinusTotalShowService : IEnoughMinusTotalShowService
    {
        /// <summary>
        /// 获取促销信息
        /// </summary>
        /// <param name="promoid"></param>
        /// <returns></returns>
        public DataRow GetPromoIndexData(string promoid)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // The CASE expressions replace the CalculateStyle and ReachCondition codes 0, 1
                // and 2 with display labels under the same column names. Any other code comes back
                // as NULL, so the row holds text, not the stored numbers.
                string strSql = @" SELECT ID AS promoid,BillCode,FullName,
                                CASE CalculateStyle WHEN 0 THEN '按总计' WHEN 1 THEN '按商品分别计算' WHEN 2 THEN '按商品捆绑计算' END AS CalculateStyle,
                                CASE ReachCondition WHEN 0 THEN '达标让利' WHEN 1 THEN '超标让利' WHEN 2 THEN '整体让利' END AS ReachCondition
                                FROM promoRule WHERE id=@promoid ";
                dbHelper.AddParameter("@promoid", promoid);
                DataTable dt = dbHelper.ExecuteSQL(strSql);
                if (dt == null || dt.Rows.Count == 0)
                    return null;
                else
                    return dt.Rows[0];
            }
        }

        /// <summary>
        /// 获取指定商品编码商品信息
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public DataRow GetPtypeInfo(string pid)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                string strSql = @" SELECT usercode,fullname FROM ptype WHERE pid=@pid ";
                dbHelper.AddParameter("@pid", pid);
                // Only the first matching product row is returned. Whatever ExecuteFirstRowSQL
                // yields when pid matches nothing is passed straight to the caller.
                DataRow dr = dbHelper.ExecuteFirstRowSQL(strSql);
                return dr;
            }
        }
    }
}
