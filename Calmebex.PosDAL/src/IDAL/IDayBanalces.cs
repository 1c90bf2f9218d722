/*
 * Answers end-of-day questions against a reference time. It gives the last and current day
 * boundaries, says whether the day is closed, and inserts, lists or deletes closing records.
 */
using System;
using System.Data;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    public interface IDayBanalces
    {
        DateTime GetLastOfDateTime(DateTime now);
        DateTime GetEndOfDateTime(DateTime now);
        DataTable GetEndofDay(DateTime now);
        bool IsEndOfDay(DateTime now);
        bool InsertEndOfDay(DayBanalcesModel item);
        /// <summary>
        /// Returns a count and passes the latest date back through maxDate, which is ref, so the
        /// caller must declare it first.
        /// </summary>
        int GetLastDateIsOfDay(DateTime excludeTime, ref object maxDate);
        DataTable GetDayBanalcesForTwo();
        int DeleteMaxDayBanalces();
        DateTime GetMaxDayBanalcesDate();
    }
}
