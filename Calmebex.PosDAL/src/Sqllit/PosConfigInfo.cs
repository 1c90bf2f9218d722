/*
 * Reads terminal setup from the store database: the config row, the grid column layout for a
 * terminal, and the payment accounts. Each method opens and disposes its own helper. Two of the
 * methods fall back to a second query when the first returns no rows.
 */
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    class PosConfigInfo : IPosConfigInfo
    {   
        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <returns></returns>
        DataRow IPosConfigInfo.GetRowData()
        {
            // Inner joins drop the config row when its KID has no stock row or its BID has no
            // BType row (before the first data download); the setup's own row is read then.
            string sql = @"SELECT
                                pos.*, s.KTypeID,s.STypeID,b.btypeid
                            FROM
                                PosConfigInfo pos
                            INNER JOIN stock s ON pos.KID = s.KID
                            INNER JOIN BType b ON pos.BID = b.bid
                            LIMIT 1";

            using (DBHelper _db = new DBHelper(Settings.DbConnectionString))
            {   
                DataTable dt = _db.ExecuteDataTable(sql);
                if (dt.Rows.Count == 0)
                    dt = _db.ExecuteDataTable("SELECT * FROM PosConfigInfo LIMIT 1");
                // Null when even the plain config table is empty, so callers must check before
                // reading fields.
                if (dt.Rows.Count == 1)
                {
                    return dt.Rows[0];
                }
                return null;
            }
        }
        public DataTable GetPosColumnConfig(int posid)
        {
            using (DBHelper _dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                string sql = "select * from PosColumnConfig where  PosID=@posid";
                _dbHelper.AddParameter("@posid", posid);
                DataTable dt = _dbHelper.ExecuteDataTable(sql);
                if (dt == null || dt.Rows.Count == 0)
                {
                    // Rows stored under PosID -1 serve as the default layout for a terminal that
                    // has no layout of its own; the result may still be empty.
                    dt = _dbHelper.ExecuteDataTable("select * from PosColumnConfig where  PosID=-1");
                }
                return dt;
            }
        }
        /// <summary>
        /// 获取pos机别的结算账户
        /// </summary>
        /// <returns></returns>
        public DataTable GetPosPayType()
        {
            using (DBHelper _dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                DataTable dt = _dbHelper.ExecuteDataTable("select * from PosPayType order by Priority");
                // Accounts come in Priority order, and an empty table is turned into null, so
                // callers test for null rather than for a zero row count.
                if (dt != null && dt.Rows.Count > 0) return dt;
                return null;
            }
        }
    }
}
