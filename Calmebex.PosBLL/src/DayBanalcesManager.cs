using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using System;
using System.Data;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 日结管理
    /// </summary>
    public class DayBanalcesManager
    {

        private static IDayBanalces dayBanalces = AbstractDALFactory<IDayBanalces>.ChooseFactory();

        private static DateTime endOfDayCacheDate = DateTime.MinValue;
        private static DateTime maxBillCacheDate = DateTime.MinValue;

        /// <summary>
        /// 是否可日结
        /// </summary>
        /// <param name="now"></param>
        /// <returns></returns>
        public bool IsEndofDay(DateTime now)
        {
            return dayBanalces.IsEndOfDay(now);
        }
        /// <summary>
        /// 获取本次日结起始时间
        /// </summary>
        /// <param name="now"></param>
        /// <returns></returns>
        public DateTime GetEndOfDateTime(DateTime now)
        {
            return dayBanalces.GetEndOfDateTime(now);
        }

        /// <summary>
        /// 获取上次日结结束时间
        /// </summary>
        /// <param name="now"></param>
        /// <returns></returns>
        public DateTime GetLastOfDateTime(DateTime now)
        {
            return dayBanalces.GetLastOfDateTime(now);
        }

        /// <summary>
        /// 保存日结数据
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool InsertEndOfDay(DayBanalcesModel item)
        {
            return dayBanalces.InsertEndOfDay(item);
        }
        /// <summary>
        /// 上次 日结  与当前  系统活动票据是否  同一天产生
        /// </summary>
        /// <param name="excludeTime">排除现在时间</param>
        /// <param name="maxDate"></param>
        /// <returns>1是 0否</returns>
        public int GetLastDateIsOfDay(DateTime excludeTime, ref object maxDate)
        {
            return dayBanalces.GetLastDateIsOfDay(excludeTime, ref maxDate);
        }

        /// <summary>
        /// 当时是否在结账
        /// </summary>
        /// <returns></returns>
        public static bool GetIsEndOfDay(DateTime time)
        {
            // The cache lookup happens first; the result is stored for 43200 seconds (12 hours),
            // so a change in day-end status may not show until the entry expires.
            if (endOfDayCacheDate != time.Date)
            {
                AppUtils.CacheList.AddCache<bool>(CacheKey.日结, 43200, new DayBanalcesManager().IsEndofDay(time));
                endOfDayCacheDate = time.Date;
            }
            CacheValueField ret = Calmebex.AppUtils.CacheList.GetCache(CacheKey.日结, System.DateTime.Now, () =>
            {

                CacheValueField ret1 = default(CacheValueField);
                // The answer is computed for the date of the passed time; a call with another
                // date recomputes it.
                ret1.Value = new DayBanalcesManager().IsEndofDay(time);
                AppUtils.CacheList.AddCache<bool>(CacheKey.日结, 43200, (bool)ret1.Value);
                return ret1;//12小时失效
            });

            return (bool)ret.Value;

        }

        /// <summary>
        /// //当前票据  是最大票据的  票据表的  今日数据
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static bool MaxBillIsOfDay(DateTime time)
        {
            // The cached answer holds for the date it was worked out for; another date recomputes it.
            if (maxBillCacheDate != time.Date)
            {
                object maxDate = null;
                AppUtils.CacheList.AddCache<bool>(CacheKey.麦稍询每日刷新, 43200, new DayBanalcesManager().GetLastDateIsOfDay(time, ref maxDate) != 0);
                maxBillCacheDate = time.Date;
            }
            CacheValueField ret = Calmebex.AppUtils.CacheList.GetCache(CacheKey.麦稍询每日刷新, System.DateTime.Now, () =>
            {
                CacheValueField ret1 = default(CacheValueField);
                object o = null;
                // Any non-zero service result is taken as true, matching the 1 or 0 return of
                // GetLastDateIsOfDay. The maxDate output is discarded.
                ret1.Value = new DayBanalcesManager().GetLastDateIsOfDay(time, ref o) != 0;
                AppUtils.CacheList.AddCache<bool>(CacheKey.麦稍询每日刷新, 43200, (bool)ret1.Value);
                return ret1;//12小时失效
            });

            return (bool)ret.Value;

        }


        public DataTable GetDayBanalcesForTwo()
        {
            return dayBanalces.GetDayBanalcesForTwo();
        }


        public int DeleteMaxDayBanalces()
        {
            return dayBanalces.DeleteMaxDayBanalces();
        }

        /// <summary>
        /// 最大票据日结日期
        /// </summary>
        /// <returns></returns>
        public static DateTime GetMaxDayBanalcesDate()
        {
            // The maximum day-end date is cached for 12 hours; if a day-end is saved or deleted
            // through this class, the cached date stays as it was.
            CacheValueField ret = Calmebex.AppUtils.CacheList.GetCache(CacheKey.日结_最大
                , System.DateTime.Now, () =>
                {
                    CacheValueField ret1 = default(CacheValueField);
                    ret1.Value = dayBanalces.GetMaxDayBanalcesDate();
                    AppUtils.CacheList.AddCache<DateTime>(CacheKey.日结_最大, 43200, (DateTime)ret1.Value);
                    return ret1;//12小时失效
                });

            return (DateTime)ret.Value;

        }


    }
}
