/*
 * Reads all rows of the DigitConfiguration table, which holds quantity and amount format settings,
 * on a connection that is disposed before returning.
 */
using System.Linq;
using System.Data;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using Calmebex.AppUtils;
using System.Data.Common;
namespace Calmebex.PosDAL.Sqllit
{
    public class DigitConfigService : IDigitConfigService
    {
        #region 数量或金额格式设置
        public DataTable GetDigitConfig()
        {
            using (DBUtility.DBHelper db = new DBUtility.DBHelper(Settings.DbConnectionString))
            {
                string sql = @" select * from DigitConfiguration ";
                DataTable data = db.ExecuteSQL(sql);
                // A null result and a zero-row result both become a new empty DataTable, so
                // callers can read Rows without a null check.
                if (data == null || data.Rows.Count == 0)
                    return new DataTable();
                else
                    return data;
            }
        }

        #endregion
    }
}
