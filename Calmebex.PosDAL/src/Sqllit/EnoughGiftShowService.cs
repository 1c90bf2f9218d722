/*
 * Reads promotion data for the gift display: a promotion's header row, its gift tiers filtered by
 * a search text, and a product's code and name. Each method opens its own helper on the store
 * database, binds its values as parameters and disposes the helper when done. The methods share no
 * state, so they can be called in any order.
 */
using System.Data;
using Calmebex.DBUtility;
using Calmebex.AppUtils;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.Enums;

namespace Calmebex.PosDAL.Sqllit
{
    public class EnoughGiftShowService : IEnoughGiftShowService
    {
        #region IEnoughGiftShowService 成员

        public DataRow GetPromoIndexData(string promoid)
        {
            using (DBHelper _dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // CalculateStyle 0, 1 and 2 become the labels "by total", "per product" and "per
                // product bundle"; any other value yields NULL. A missing accumulatedprofits reads
                // as 0.
                string sql = @" SELECT ID AS promoid,BillCode,FullName,
                                CASE CalculateStyle WHEN 0 THEN '按总计' WHEN 1 THEN '按商品分别计算' WHEN 2 THEN '按商品捆绑计算' END AS CalculateStyle,
                                GiftsType, ifnull(accumulatedprofits,0) as accumulatedprofits
                                FROM promoRule WHERE id=@promoid ";
                _dbHelper.AddParameter("@promoid", promoid);
                DataTable dt = _dbHelper.ExecuteSQL(sql);
                // Returns null, not an empty row, when the id matches nothing.
                if (dt == null || dt.Rows.Count == 0) return null;
                return dt.Rows[0];
            }
        }

        public DataTable GetPromoDetailData(string promoid, string where)
        {
            using (DBHelper _dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                string sql = @" SELECT id,a.buyqty,a.pid as giftpid,a.OtherTotal,a.qty,p.usercode as giftusercode,p.fullname as giftfullname FROM PromoRule_Detail_PromotConfig a
                                LEFT JOIN ptype p on a.pid=p.pid
                                WHERE PromoRuleID = @promoid " + @"
AND (
	PyCode LIKE @where OR FullName LIKE @where OR UserCode LIKE @where) ORDER BY buyqty";

                _dbHelper.AddParameter("@promoid", promoid);
                // The search text is wrapped in % on both sides, so "ab" matches any of the three
                // columns containing ab.
                _dbHelper.AddParameter("@where", "%" + where + "%");

                DataTable dt = _dbHelper.ExecuteSQL(sql);
                return dt;
            }
        }

        public DataRow GetPtypeInfo(string pid)
        {
            using (DBHelper _dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                string sql = " SELECT usercode,fullname FROM ptype WHERE pid=@pid ";
                _dbHelper.AddParameter("@pid", pid);

                DataRow dr = _dbHelper.ExecuteFirstRowSQL(sql);
                return dr;
            }
        }

        #endregion
    }
}
