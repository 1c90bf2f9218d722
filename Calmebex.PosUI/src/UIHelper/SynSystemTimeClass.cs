/*
 * Reads and writes the SynSystemTime.ini schedule and decides when to fetch the server's time.
 * CheckUpdateTime is the entry point: when the schedule is enabled with a valid day count, it runs
 * one due-check at once and starts a one-minute timer; otherwise it stops the timer. Each check
 * reloads the INI, works out the next due moment from the last successful sync, and, when due and
 * online, reads the server's Date header. Success records the current time as the last sync with
 * flag 0. Failure only sets flag 1 and leaves the last sync unchanged, so the next tick tries
 * again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Logging = Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 定时同步系统时间的设置（程序目录 SynSystemTime.ini）
    /// </summary>
    public class SynConfigINI
    {
        /// <summary>
        /// 是否启用定时同步："1" 启用
        /// </summary>
        public string IsUse { get; set; }
        /// <summary>
        /// 每隔几天（1~7）
        /// </summary>
        public string Day { get; set; }
        public string Hour { get; set; }
        public string Minute { get; set; }
        /// <summary>
        /// 上次同步的时间
        /// </summary>
        public string LastUpdateYear { get; set; }
        public string LastUpdateMonth { get; set; }
        public string LastUpdateDay { get; set; }
        public string LastUpdateHour { get; set; }
        public string LastUpdateMinute { get; set; }
        /// <summary>
        /// "1" 到了同步时间还没有同步成功，"0" 已同步
        /// </summary>
        public string UpdateFlag { get; set; }
    }

    /// <summary>
    /// 与服务器同步本机时间：登录时和定时检查是否到了同步时间，到了就取服务器时间设为本机时间
    /// </summary>
    public static class SynSystemTimeClass
    {
        /// <summary>
        /// 本机时间是POS同步改的（系统时间改变事件据此区分收银员改的时间）
        /// </summary>
        public static bool isSynTimeByPos;

        private static Timer timer;

        private static string IniFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SynSystemTime.ini"); }
        }

        #region 设置
        public static SynConfigINI LoadConfigInfo()
        {
            // Keys match case-insensitively. Each line splits at its first '='; lines with no key
            // before '=', such as the section header, are skipped, and a repeated key keeps its
            // last value. A missing file yields empty strings everywhere except Day.
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(IniFile))
            {
                foreach (string line in File.ReadAllLines(IniFile, Encoding.UTF8))
                {
                    int i = line.IndexOf('=');
                    if (i > 0) values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
            Func<string, string> get = name => values.ContainsKey(name) ? values[name] : string.Empty;
            return new SynConfigINI
            {
                IsUse = get("IsUse"),
                // 还没有设置时隔1天：时间同步页上先勾选启用，再选天数
                Day = values.ContainsKey("Day") ? values["Day"] : "1",
                Hour = get("Hour"),
                Minute = get("Minute"),
                LastUpdateYear = get("LastUpdateYear"),
                LastUpdateMonth = get("LastUpdateMonth"),
                LastUpdateDay = get("LastUpdateDay"),
                LastUpdateHour = get("LastUpdateHour"),
                LastUpdateMinute = get("LastUpdateMinute"),
                UpdateFlag = get("UpdateFlag")
            };
        }

        /// <summary>
        /// 保存设置：值为 "-1"、时间为 default(DateTime) 的项不改
        /// </summary>
        public static void SaveConfigInfo(string isUse, string day, string hour, string minute, DateTime lastUpdate, string updateFlag)
        {
            // Reading first and then rewriting every key means the file always ends up holding all
            // ten keys, even ones that were absent before.
            SynConfigINI ini = LoadConfigInfo();
            if (isUse != "-1") ini.IsUse = isUse;
            if (day != "-1") ini.Day = day;
            if (hour != "-1") ini.Hour = hour;
            if (minute != "-1") ini.Minute = minute;
            if (lastUpdate != default(DateTime))
            {
                // Only year to minute are stored; seconds are dropped, so the next due time is
                // computed to the minute.
                ini.LastUpdateYear = lastUpdate.Year.ToString();
                ini.LastUpdateMonth = lastUpdate.Month.ToString();
                ini.LastUpdateDay = lastUpdate.Day.ToString();
                ini.LastUpdateHour = lastUpdate.Hour.ToString();
                ini.LastUpdateMinute = lastUpdate.Minute.ToString();
            }
            if (updateFlag != "-1") ini.UpdateFlag = updateFlag;
            File.WriteAllLines(IniFile, new string[]
            {
                "[SynSystemTime]",
                "IsUse=" + ini.IsUse, "Day=" + ini.Day, "Hour=" + ini.Hour, "Minute=" + ini.Minute,
                "LastUpdateYear=" + ini.LastUpdateYear, "LastUpdateMonth=" + ini.LastUpdateMonth, "LastUpdateDay=" + ini.LastUpdateDay,
                "LastUpdateHour=" + ini.LastUpdateHour, "LastUpdateMinute=" + ini.LastUpdateMinute, "UpdateFlag=" + ini.UpdateFlag
            }, Encoding.UTF8);
        }
        #endregion

        #region 校验
        private static bool InRange(string value, int min, int max)
        {
            int i;
            // Empty or non-numeric text fails TryParse and counts as out of range.
            return int.TryParse(value, out i) && i >= min && i <= max;
        }

        public static bool IsWeekDay(string day) { return InRange(day, 1, 7); }
        public static bool IsHour(string hour) { return InRange(hour, 0, 23); }
        public static bool IsMinute(string minute) { return InRange(minute, 0, 59); }
        public static bool IsYear(string year) { return InRange(year, 1, 9999); }
        public static bool IsMonth(string month) { return InRange(month, 1, 12); }
        /// <summary>
        /// IsDay checks 1 to 31 without regard to the month.
        /// </summary>
        public static bool IsDay(string day) { return InRange(day, 1, 31); }
        #endregion

        /// <summary>
        /// 下次同步时间：从 from 那天起第 day 天的 hour:minute
        /// </summary>
        public static DateTime CalUpdateTime(DateTime from, string day, string hour, string minute)
        {
            // Counts from midnight of from's day: a last sync at 15:20 with day 3, hour 8 and
            // minute 30 gives 08:30 three days later. Convert.ToInt32 throws on non-numeric text,
            // so callers validate first.
            return from.Date.AddDays(Convert.ToInt32(day)).AddHours(Convert.ToInt32(hour)).AddMinutes(Convert.ToInt32(minute));
        }

        /// <summary>
        /// 服务器的时间（服务器应答的 Date 头）；取不到时为 default(DateTime)
        /// </summary>
        public static DateTime GetSystemTime()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(MasterFormManager.ServiceUrl);
                request.Method = "GET";
                request.Timeout = 10000;
                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException ex)
                {
                    // An HTTP error status still comes with a response carrying a Date header, so
                    // that response is used; with no response at all, the exception goes to the
                    // outer catch.
                    response = ex.Response as HttpWebResponse;
                    if (response == null) throw;
                }
                using (response)
                {
                    string date = response.Headers["Date"];
                    // The header is parsed with the invariant culture and returned as local time;
                    // a missing header yields default(DateTime), which callers treat as failure.
                    return string.IsNullOrEmpty(date) ? default(DateTime) : DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture).ToLocalTime();
                }
            }
            catch (Exception ex)
            {
                Logging.Log.Error("取服务器时间失败", ex);
                return default(DateTime);
            }
        }

        /// <summary>
        /// 设置本机时间。改本机时钟是主机的操作，这里不改，只记日志（本机时钟由主机自己同步）。
        /// </summary>
        public static void SetLocalTime(DateTime time)
        {
            Logging.Log.InfoFormat("同步系统时间：服务器时间{0}，本机时间{1}（不修改本机时钟）",
                time.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            //时钟没有改，不会有系统时间改变事件
            isSynTimeByPos = false;
        }

        /// <summary>
        /// 到了同步时间就同步；启用定时同步时开始定时检查
        /// </summary>
        public static void CheckUpdateTime()
        {
            SynConfigINI ini = LoadConfigInfo();
            // A disabled schedule or an invalid day stops any running timer, so changing the
            // setting and calling this again takes effect.
            if (ini.IsUse != "1" || !IsWeekDay(ini.Day))
            {
                TimerStop();
                return;
            }
            SynIfDue();
            TimerStart();
        }

        private static void SynIfDue()
        {
            try
            {
                SynConfigINI ini = LoadConfigInfo();
                // Every tick reloads the INI, so edits from the settings page apply at the next
                // minute without restarting the timer.
                if (ini.IsUse != "1" || !IsWeekDay(ini.Day) || !IsHour(ini.Hour) || !IsMinute(ini.Minute)) return;
                // Without a complete, valid last-sync time, next stays at MinValue, so the sync is
                // due at once.
                DateTime next = DateTime.MinValue;
                if (IsYear(ini.LastUpdateYear) && IsMonth(ini.LastUpdateMonth) && IsDay(ini.LastUpdateDay) && IsHour(ini.LastUpdateHour) && IsMinute(ini.LastUpdateMinute))
                {
                    // A date such as day 31 in a 30-day month passes the range checks but makes
                    // this constructor throw; the catch below logs it and the tick ends.
                    DateTime last = new DateTime(int.Parse(ini.LastUpdateYear), int.Parse(ini.LastUpdateMonth), int.Parse(ini.LastUpdateDay),
                        int.Parse(ini.LastUpdateHour), int.Parse(ini.LastUpdateMinute), 0);
                    next = CalUpdateTime(last, ini.Day, ini.Hour, ini.Minute);
                }
                // Nothing is attempted while offline; the timer tries again the next minute.
                if (DateTime.Now < next || NetWork.SystemNetWorkStatus != NetWorkStatus.Connect) return;
                DateTime server = GetSystemTime();
                if (server == default(DateTime))
                {
                    // Only the flag changes and the last sync time stays, so next remains in the
                    // past and each following tick retries.
                    SaveConfigInfo("-1", "-1", "-1", "-1", default(DateTime), "1");
                    return;
                }
                isSynTimeByPos = true;
                SetLocalTime(server);
                // DateTime.Now is stored rather than the server time, and the next due time counts
                // from this moment's day.
                SaveConfigInfo("-1", "-1", "-1", "-1", DateTime.Now, "0");
            }
            catch (Exception ex)
            {
                Logging.Log.Error("定时同步系统时间失败", ex);
            }
        }

        /// <summary>
        /// 每分钟检查一次是否到了同步时间
        /// </summary>
        public static void TimerStart()
        {
            // System.Threading.Timer runs SynIfDue on a thread-pool thread, first after 60 s and
            // then every 60 s; an existing timer is kept, so repeated calls don't add more timers.
            if (timer == null)
                timer = new Timer(state => SynIfDue(), null, 60000, 60000);
        }

        public static void TimerStop()
        {
            if (timer != null)
            {
                // Disposing stops further callbacks, and setting the field to null lets TimerStart
                // create a fresh timer.
                timer.Dispose();
                timer = null;
            }
        }
    }
}
