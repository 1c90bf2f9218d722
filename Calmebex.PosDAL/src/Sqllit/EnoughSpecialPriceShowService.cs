/*
 * Reads a full-amount special-price promotion: the promoRule header by id and its threshold rows.
 * Each query uses a separate DBHelper.
 */
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using System.Data;
using System.Data.SqlClient;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 满额特价数据类
    /// </summary>
    public class EnoughSpecialPriceShowService : IEnoughSpecialPriceShowService
    {
        /// <summary>
        /// 获取促销单
        /// </summary>
        /// <returns></returns>
        public System.Data.DataRow GetPromoIndexData(string promoid)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                // The CASE expressions replace the numeric codes with labels, so the caller gets
                // text, not numbers. For example, CalculateStyle 1 becomes 按商品分别计算 and
                // ReachCondition 2 becomes 整体让利, while an unknown CalculateStyle becomes an empty
                // string.
                string sql = @" SELECT ID AS promoid,BillCode,FullName,DoubleDiscount,case when CalculateStyle =0 then '按总计' when CalculateStyle =1 then '按商品分别计算' else '' end as calculatestyle, case when ReachCondition=0 then '达标让利' when ReachCondition=1 then '超标让利' else '整体让利' end as reachcondition FROM promoRule WHERE id=@promoid";
                dBHelper.AddParameter("@promoid", promoid);
                var dt = dBHelper.ExecuteSQL(sql);

                // null signals that no promoRule row has this id.
                if (dt == null || dt.Rows.Count == 0)
                    return null;
                return dt.Rows[0];
            }
        }
        /// <summary>
        /// 获取促销单详情
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetPromoDetailData(string promoid, decimal totalmoney)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {

                // Rows are sorted by buytotal ascending, and the whole tier list is returned
                // rather than a single matching tier.
                string sql = "SELECT BuyTotal,OtherTotal,DisCount FROM PromoRule_Detail_PromotConfig WHERE PromoRuleID=@promoid ORDER BY buytotal";

                dBHelper.AddParameter("@promoid", promoid);
                var dt = dBHelper.ExecuteSQL(sql);
                return dt;
            }
        }
    }
}
