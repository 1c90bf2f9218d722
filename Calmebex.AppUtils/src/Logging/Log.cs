using System;
using System.IO;
using System.Text;

namespace Calmebex.AppUtils.Logging
{
    /// <summary>
    /// 日志：按天写到程序目录下 log\yyyy-MM-dd.log
    /// </summary>
    public static class Log
    {
        private static readonly object sync = new object();

        public static void Error(object message) { Write("ERROR", message, null); }
        public static void Error(string message, Exception ex) { Write("ERROR", message, ex); }
        /// <summary>
        /// A format string that does not match args throws here, before Write's catch, so the
        /// caller sees that exception.
        /// </summary>
        public static void ErrorFormat(string format, params object[] args) { Write("ERROR", string.Format(format, args), null); }
        public static void Debug(object message) { Write("DEBUG", message, null); }
        public static void DebugFormat(string format, params object[] args) { Write("DEBUG", string.Format(format, args), null); }
        public static void Info(object message) { Write("INFO", message, null); }
        public static void Info(string message, Exception ex) { Write("INFO", message, ex); }
        public static void InfoFormat(string format, params object[] args) { Write("INFO", string.Format(format, args), null); }

        private static void Write(string level, object message, Exception ex)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                Directory.CreateDirectory(dir);
                var sb = new StringBuilder();
                // Each line holds the local time to the millisecond, the managed thread id, the
                // level and the message text.
                sb.AppendFormat("{0:yyyy-MM-dd HH:mm:ss,fff} [{1}] {2} {3}", DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, level, message);
                if (ex != null) sb.Append(Environment.NewLine).Append(ex);
                // The lock keeps appends from different threads to the same daily file from
                // interleaving.
                lock (sync)
                {
                    // The date in the file name is read from the clock again here, separately from
                    // the timestamp inside the line.
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), sb.AppendLine().ToString(), Encoding.UTF8);
                }
            }
            catch
            {
                //写日志失败不影响程序
            }
        }
    }
}
