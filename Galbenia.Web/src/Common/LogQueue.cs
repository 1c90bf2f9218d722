/*
 * Holds call log items per request; GetLogItem returns null for every context, so callers must
 * treat a null item as nothing to record.
 */
using System.Web;

namespace Galbenia.Web.Common {
	/// <summary>
	/// 一次请求的调用日志项。
	/// </summary>
	internal class LogItem {
		/// <summary>业务方法本身的耗时（毫秒）。</summary>
		internal long BusinessElapsedMilliseconds { get; set; }
	}

	/// <summary>
	/// 调用日志队列。日志模块（数据库日志）不在本框架片段中，没有配置，所以不记录调用日志。
	/// </summary>
	internal static class LogQueue {
		internal static LogItem GetLogItem(HttpContext context) {
			return null;
		}
	}
}
