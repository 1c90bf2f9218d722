/*
 * Reads the month-end settings row for a given year and month from PosMonthEndConfig and turns it
 * into a PosMonthEndConfig model through ModelHelper.CreateModel. Each call opens and disposes its
 * own DBHelper over Settings.DbConnectionString. What comes back when no row matches is decided by
 * CreateModel.
 */
using Calmebex.PosDAL.IDAL;
using Calmebex.DBUtility;
using System.Data;
using Calmebex.PosModel;
using Calmebex.AppUtils;

namespace Calmebex.PosDAL.Sqllit
{
   public class PosMonthEndConfigService:IPosMonthEndConfigService
    {
        #region 月结相关

        /// <summary>
        /// 获取月结设置
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public PosMonthEndConfig GetPosMonthEndConfig(int year, int month)
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                helper.AddParameter("@Year", year);
                helper.AddParameter("@Month", month);
                DataRow row = helper.ExecuteFirstRowSQL("SELECT Year,Month,EndDate,EndTime FROM PosMonthEndConfig WHERE Year=@Year AND Month=@Month");
                return ModelHelper.CreateModel<PosMonthEndConfig>(row);
            }
        }

        #endregion
    }
}
