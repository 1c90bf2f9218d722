/*
 * Reads a near-expiry goods discount promotion: GetPromoIndexData returns the promoRule header by
 * id, and GetPromoDetailData returns its discount rows.
 */
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using System.Data;
using System.Data.SqlClient;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 临期商品优惠数据类
    /// </summary>
    public class GoodsNearOutDateDiscountShowService : IGoodsNearOutDateDiscountShowService
    {
        /// <summary>
        /// 获取促销单
        /// </summary>
        /// <returns></returns>
        public DataRow GetPromoIndexData(string promoid)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {

                // Unlike the full-amount promotions, calculatestyle and reachcondition are
                // returned as the raw stored values, and pconfig is included.
                string sql = " SELECT ID AS promoid,BillCode,FullName,DoubleDiscount,pconfig,calculatestyle,reachcondition FROM promoRule WHERE id=@promoid";
                dBHelper.AddParameter("@promoid", promoid);
                var dt = dBHelper.ExecuteSQL(sql);
                // null when no promotion has this id.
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

                // Each row pairs a discount with an indatesnum value; rows are ordered by buyqty
                // even though that column is not selected.
                string sql = @" SELECT a.discount,a.indatesnum FROM PromoRule_Detail_PromotConfig a
                                WHERE PromoRuleID = @promoid ORDER BY buyqty";

                dBHelper.AddParameter("@promoid", promoid);

                var dt = dBHelper.ExecuteSQL(sql);

                return dt;
            }
        }
    }
}
