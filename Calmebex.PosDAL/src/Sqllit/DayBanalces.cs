/*
 * Records and queries end-of-day closings in the DayBanalces table, where each closing is one row
 * and OfDay holds its local date and time as text. Reads compare through SQLite date() and
 * datetime(), and a day counts as closed when any row's OfDay falls on it. Each method opens and
 * disposes its own DBHelper, and ToDateTime maps an empty max() result to DateTime.MinValue.
 * Undoing a closing removes the latest row by OfDay, with ID breaking ties, which is the same
 * order GetDayBanalcesForTwo lists.
 */
using System;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 日结：DayBanalces 表每次日结一行，OfDay 记日结的时间
    /// </summary>
    public class DayBanalces : IDayBanalces
    {
        /// <summary>
        /// 上次日结结束时间：该日之前最近一次日结的时间，没有时为 MinValue
        /// </summary>
        public DateTime GetLastOfDateTime(DateTime now)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@day", now.ToString("yyyy-MM-dd"));
                // Only days before now's date count. With closings on day 3 at 22:00 and day 5 at
                // 21:30, a call for day 5 returns day 3 at 22:00, while a call for day 3 with no
                // earlier rows gives MinValue.
                DataRow row = db.ExecuteFirstRowSQL("SELECT max(datetime(OfDay)) AS ofday FROM DayBanalces WHERE date(OfDay)<date(@day)");
                return ToDateTime(row);
            }
        }

        /// <summary>
        /// 本次日结起始时间：该日零点
        /// </summary>
        public DateTime GetEndOfDateTime(DateTime now)
        {
            return now.Date;
        }

        /// <summary>
        /// 该日的日结记录
        /// </summary>
        public DataTable GetEndofDay(DateTime now)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@day", now.ToString("yyyy-MM-dd"));
                return db.ExecuteDataTable("SELECT ID,OfDay FROM DayBanalces WHERE date(OfDay)=date(@day)");
            }
        }

        /// <summary>
        /// 该日是否已日结
        /// </summary>
        public bool IsEndOfDay(DateTime now)
        {
            return GetEndofDay(now).Rows.Count > 0;
        }

        /// <summary>
        /// 记一次日结，时间取当前时间
        /// </summary>
        public bool InsertEndOfDay(DayBanalcesModel item)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // OfDay is taken from the clock at the moment of the insert.
                db.AddParameter("@ofday", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                return db.ExecuteNonQuerySQL("INSERT INTO DayBanalces(OfDay) VALUES(@ofday)") > 0;
            }
        }

        /// <summary>
        /// 除 excludeTime 当天外最近有票据或出入款的日期（由 maxDate 带回）是否已日结：1是 0否；没有这样的日期时为 1
        /// </summary>
        public int GetLastDateIsOfDay(DateTime excludeTime, ref object maxDate)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@day", excludeTime.ToString("yyyy-MM-dd"));
                // Takes the latest day other than excludeTime's with a sale bill or a cash entry,
                // plus the latest closing day. The outer max skips a side with no rows, since that
                // side's max is NULL.
                DataRow row = db.ExecuteFirstRowSQL(@"SELECT max(bdate) AS maxdate,
                        (SELECT max(date(OfDay)) FROM DayBanalces) AS maxofday
                    FROM ( SELECT max(date(billtime)) AS bdate FROM PosSaleBillIndex WHERE date(billtime)<>date(@day)
                           UNION ALL
                           SELECT max(date(DateTime)) AS bdate FROM PosCashDetail WHERE date(DateTime)<>date(@day) )");
                // When there is no activity on any other day there is nothing to close, so this
                // reports 1 and leaves maxDate unchanged.
                if (row == null || row["maxdate"] == DBNull.Value)
                    return 1;
                maxDate = Convert.ToDateTime(row["maxdate"]);
                if (row["maxofday"] == DBNull.Value)
                    return 0;
                // Both values are yyyy-MM-dd text from date(), so ordinal order is date order: a
                // latest closing on or after the activity day gives 1, and an earlier one gives 0.
                // The closing day is not limited to other days, so a closing on excludeTime's day
                // also counts.
                return string.CompareOrdinal(row["maxofday"].ToString(), row["maxdate"].ToString()) >= 0 ? 1 : 0;
            }
        }

        /// <summary>
        /// 最近两次日结
        /// </summary>
        public DataTable GetDayBanalcesForTwo()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                return db.ExecuteDataTable("SELECT ID,OfDay FROM DayBanalces ORDER BY datetime(OfDay) DESC,ID DESC LIMIT 2");
            }
        }

        /// <summary>
        /// 删除最近一次日结
        /// </summary>
        public int DeleteMaxDayBanalces()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // The subquery yields one ID, so at most one row is deleted; the count returned is
                // 0 on an empty table.
                return db.ExecuteNonQuerySQL("DELETE FROM DayBanalces WHERE ID=(SELECT ID FROM DayBanalces ORDER BY datetime(OfDay) DESC,ID DESC LIMIT 1)");
            }
        }

        /// <summary>
        /// 最近一次日结的时间，没有时为 MinValue
        /// </summary>
        public DateTime GetMaxDayBanalcesDate()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                return ToDateTime(db.ExecuteFirstRowSQL("SELECT max(datetime(OfDay)) AS ofday FROM DayBanalces"));
            }
        }

        private static DateTime ToDateTime(DataRow row)
        {
            if (row == null || row["ofday"] == DBNull.Value)
                return DateTime.MinValue;
            return Convert.ToDateTime(row["ofday"]);
        }
    }
}
