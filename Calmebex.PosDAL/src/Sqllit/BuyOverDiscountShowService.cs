/*
 * Reads one amount-discount promotion for display. GetPromoIndexData loads the rule's header
 * fields from promoRule, and GetPromoDetailData loads its discount tiers from
 * PromoRule_Detail_PromotConfig. Each method opens its own DBHelper on the main connection string
 * and disposes it on return, so the two calls share no connection.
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

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 满额折
    /// </summary>
    public class BuyOverDiscountShowService : IBuyOverDiscountShowService
    {
        /// <summary>
        /// 获取促销索引信息
        /// </summary>
        /// <param name="promoid"></param>
        /// <returns></returns>
        public DataRow GetPromoIndexData(string promoid)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                string strSql = @" SELECT ID AS promoid,BillCode,AccumulatedProfits,FullName,DoubleDiscount FROM promoRule WHERE id=@promoid ";
                dbHelper.AddParameter("@promoid", promoid);
                DataTable dt = dbHelper.ExecuteSQL(strSql);
                // A missing or empty result becomes null rather than an exception, so callers must
                // null-check the row.
                if (dt == null || dt.Rows.Count == 0)
                    return null;
                else
                    return dt.Rows[0];
            }
        }

        /// <summary>
        /// 获取促销方案折扣层级
        /// </summary>
        /// <param name="promoid"></param>
        /// <param name="totalmoney">总计</param>
        /// <returns></returns>
        public DataTable GetPromoDetailData(string promoid, decimal totalmoney)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // Tiers come back sorted by BuyTotal ascending, e.g. thresholds 100, 200 and 500
                // in that order.
                string strSql = "SELECT ID,BuyTotal,OtherTotal,DisCount FROM PromoRule_Detail_PromotConfig WHERE PromoRuleID=@promoid ORDER BY buytotal";
                dbHelper.AddParameter("@promoid", promoid);
                DataTable promodt = dbHelper.ExecuteSQL(strSql);
                // The added rowid column holds DBNull in every returned row.
                promodt.Columns.Add(new DataColumn("rowid"));    //解释：为方便后面程序处理，这里需要给表增加一个row列，用于DataGridView回传值定位光标处理
                return promodt;
            }
        }
    }
}
