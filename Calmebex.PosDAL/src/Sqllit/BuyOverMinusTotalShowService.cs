/*
 * Reads a buy-over-cashback promotion for display from the local SQLite database:
 * GetPromoIndexData fetches the promoRule header by id, and GetPromoDetailData fetches its
 * spending tiers from PromoRule_Detail_PromotConfig. Each call opens and disposes its own
 * DBHelper, so the two are independent and can be called in either order.
 */
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using System.Data;
using System.Data.SqlClient;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 买满返现(折扣)数据类
    /// </summary>
    public class BuyOverMinusTotalShowService : IBuyOverMinusTotalShowService
    {
        /// <summary>
        /// 获取促销单
        /// </summary>
        /// <returns></returns>
        public System.Data.DataRow GetPromoIndexData(string promoid)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                // ifnull turns a missing ReachCondition or calculatestyle into 0, so callers read
                // 0 rather than DBNull for those two columns.
                string sql = " SELECT ID AS promoid,BillCode,AccumulatedProfits,FullName,ifnull(ReachCondition,0) as ReachCondition,ifnull(calculatestyle,0) as calculatestyle FROM promoRule WHERE id=@promoid ";
                dBHelper.AddParameter("@promoid", promoid);
                var dt = dBHelper.ExecuteSQL(sql);
                // A missing promotion yields null rather than an empty row.
                if (dt == null || dt.Rows.Count == 0)
                    return null;

                return dt.Rows[0];
            }
        }
        /// <summary>
        /// 获取促销单详情
        /// </summary>
        /// <returns></returns>
        public DataTable GetPromoDetailData(string promoid)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                // Tiers come back in ascending BuyTotal order, e.g. 100 then 200, each with its
                // OtherTotal; the table is returned as is and may be empty.
                string sql = "SELECT BuyTotal,OtherTotal FROM PromoRule_Detail_PromotConfig WHERE PromoRuleID=@promoid ORDER BY buytotal";

                dBHelper.AddParameter("@promoid", promoid);

                var dt = dBHelper.ExecuteSQL(sql);

                return dt;
            }
        }
    }
}
