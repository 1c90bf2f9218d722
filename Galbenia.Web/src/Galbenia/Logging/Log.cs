/*
 * Appends levelled log lines to a file per day under the application's base directory. Write
 * formats the line and any exception outside the lock and holds the lock only for the file append.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Galbenia.Logging {
	/// <summary>
	/// 日志：按天写到应用程序目录下 log/yyyy-MM-dd.log。
	/// </summary>
	public static class Log {
		private static readonly object sync = new object();

		public static void Error(string message, Exception ex) {
			Write("ERROR", message, ex);
		}

		public static void Info(string message) {
			Write("INFO", message, null);
		}

		public static void Warn(string message) {
			Write("WARN", message, null);
		}

		public static void WarnFormat(string format, params object[] args) {
			Warn(string.Format(format, args));
		}

		private static void Write(string level, string message, Exception ex) {
			try {
				string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
				// Created on every write, so the directory is remade if it is deleted while the
				// application runs.
				Directory.CreateDirectory(dir);
				StringBuilder sb = new StringBuilder();
				sb.AppendFormat("{0:yyyy-MM-dd HH:mm:ss,fff} [{1}] {2} {3}", DateTime.Now, Thread.CurrentThread.ManagedThreadId, level, message);
				if (ex != null)
					sb.AppendLine().Append(ex);
				// Keeps lines from different threads in this process from interleaving in the
				// file.
				lock (sync) {
					File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), sb.AppendLine().ToString(), Encoding.UTF8);
				}
			}
			catch {
				// 写日志失败不影响请求
			}
		}
	}
}
