/*
 * Small shared helpers: the text encoding, a resource version tag, conditional disposal, and the
 * rule for which exceptions get logged.
 */
using System;
using System.Text;
using System.Web;
using Galbenia.Logging;

namespace Galbenia.Web.Common {
	internal static class InternalUtils {
		/// <summary>读写框架自己的文本文件（脚本、样式、图表数据文件）所用的编码。</summary>
		internal static readonly Encoding DefaultEncoding = Encoding.UTF8;

		/// <summary>
		/// 内容的版本标记（按修改时间，精确到秒），放在资源的 URL 中使客户端在内容改变后重新下载。
		/// </summary>
		internal static int GetVersionTag(DateTime lastModifiedTime) {
			// Whole seconds are reduced modulo int.MaxValue so the cast cannot overflow; two times
			// within the same second give the same tag.
			return (int)(lastModifiedTime.Ticks / TimeSpan.TicksPerSecond % int.MaxValue);
		}

		internal static void CheckDispose(object o) {
			IDisposable disposable = o as IDisposable;
			// Null and non-disposable objects are ignored.
			if (disposable != null)
				disposable.Dispose();
		}

		/// <summary>
		/// 直接抛出的 System.Exception 是给用户看的提示，不记日志；其它异常是程序错误，要记。
		/// </summary>
		internal static bool NeedLog(Exception ex) {
			// Compares the exact type, so any subclass of Exception, even a custom one, is logged.
			return ex.GetType() != typeof(Exception);
		}

		internal static void LogError(string message, Exception ex, HttpRequest request) {
			Log.Error(string.Format("{0}：{1} {2}", message, request.HttpMethod, request.RawUrl), ex);
		}
	}
}
