/*
 * Reads a bind-goods gift promotion. GetPromoIndexData returns the rule's code and name from
 * promoRule, and GetPromoDetailData returns its configured product lines, joined with the product
 * table for display codes and names. Each call uses its own short-lived DBHelper, so the two reads
 * are independent and can be made in either order.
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
    /// 买满赠捆绑（B2）
    /// </summary>
    public class EnoughBindGoodsService : IEnoughBindGoodsService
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
                string strSql = @" SELECT ID AS promoid,BillCode,FullName FROM promoRule WHERE id=@promoid ";
                dbHelper.AddParameter("@promoid", promoid);
                DataTable dt = dbHelper.ExecuteSQL(strSql);
                // An id that matches no rule gives null instead of an empty row.
                if (dt == null || dt.Rows.Count == 0)
                    return null;
                else
                    return dt.Rows[0];
            }
        }

        /// <summary>
        /// 获取促销配置
        /// </summary>
        /// <param name="promoid"></param>
        /// <returns></returns>
        public DataTable GetPromoDetailData(string promoid)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // Both joins are LEFT JOINs against ptype, once for Pid and once for BindPid. A
                // configured line therefore still appears when either product is absent from
                // ptype, with that product's code and name columns null. Rows come back grouped by
                // Pid.
                string strSql = @" SELECT a.Pid,b.UserCode,b.FullName AS pfullname,a.buyqty,a.OtherTotal,a.qty,a.BindPid,c.UserCode AS bindusercode,c.FullName AS bindfullname
                                FROM PromoRule_Detail_PromotConfig a
                                LEFT JOIN ptype b ON a.Pid=b.Pid 
                                LEFT JOIN ptype c ON a.BindPid=c.Pid 
                                WHERE PromoRuleID = @promoid
                                ORDER BY a.Pid";
                dbHelper.AddParameter("@promoid", promoid);
                DataTable dt = dbHelper.ExecuteSQL(strSql);
                return dt;
            }
        }
    }
}
