/*
 * Works out the business date a bill is booked under, using the month-end configuration stored for
 * the bill date's year and month.
 */
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.Enums;
using Calmebex.PosDAL.Sqllit;
using System;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 俱乐部月结配置业务逻辑
    /// </summary>
    public static class PosMonthEndConfigManager
    {
        private static IPosMonthEndConfigService Service = AbstractDALFactory<IPosMonthEndConfigService>.ChooseFactory();

        
        /// <summary>
        /// 获取会员月结配置信息
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public static PosMonthEndConfig GetPosMonthEndConfig(int year,int month)
        {
            return Service.GetPosMonthEndConfig(year, month);
        }

        /// <summary>
        /// 取当前生效业务日期
        /// </summary>
        /// <param name="billDate">预业务日期</param>
        /// <returns></returns>
        public static DateTime GetBuisnessDate(DateTime billDate,out bool isNoneConfig)
        {
            isNoneConfig = false;
            // With month-end disabled the given date is returned unchanged; otherwise the result
            // is based on the current time, not on billDate.
            if (!PosConfigInfo.EnableMonthEnd)
                return billDate;
            var config = GetPosMonthEndConfig(billDate.Year, billDate.Month);
            if (config == null) {
                //无配置信息
                //取当前时间为业务日期
                isNoneConfig = true;
                return DateTime.Now;
            }             
            // Once that month's end time has passed, the bill moves to the first of the next month
            // at 00:00:01; for a December billDate, AddMonths rolls into January of the next year.
            if (config.endtime < DateTime.Now)
                return new DateTime(billDate.Year, billDate.Month, 1, 0, 0, 1).AddMonths(1);
            return DateTime.Now;            
        }
    }
}
