/*
 * Reads promotion rules from the local database. One method returns the header row of a promoRule
 * by id; the other returns that rule's configured detail lines, joined with product names and
 * filtered by a search text. Each call opens and disposes its own DBHelper, so the two methods
 * share no state.
 */
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.Enums;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    public class BuyOverHandselGifShowService : IBuyOverHandselGifShowService
    {
        public DataRow GetPromoIndexData(string promoid)
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                string sql =
                    " SELECT ID AS promoid,BillCode,AccumulatedProfits,FullName,GiftsType,ifnull(accumulatedprofits,0) as accumulatedprofits FROM promoRule WHERE id=@promoid ";

                db.AddParameter("@promoid", promoid);

                DataTable dt = db.ExecuteSQL(sql);
                // Returns null when no rule has this id, so callers must check before reading
                // columns.
                if (dt == null || dt.Rows.Count == 0)
                    return null;

                return dt.Rows[0];
            }
        }

        public DataTable GetPromoDetailData(string promoid, string where)
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                string sql = @"SELECT

    id,
	a.BuyTotal,
	a.Pid,
	a.Qty,
	a.OtherTotal,
	b.UserCode,
	b.FullName
FROM

    PromoRule_Detail_PromotConfig a
LEFT JOIN ptype b ON a.Pid = b.Pid
WHERE
    PromoRuleID = @promoid and(FullName like @where or UserCode like @where or PyCode like @where or EntryCode like @where) ORDER BY buytotal";

                db.AddParameter("@promoid", promoid);
                // The same search text, wrapped in %, matches anywhere in the name or any of the
                // three codes. An empty text becomes "%%" and matches every non-null value.
                db.AddParameter("@where", "%" + where + "%");

                DataTable dt = db.ExecuteSQL(sql);

                return dt;
            }
        }
    }
}
