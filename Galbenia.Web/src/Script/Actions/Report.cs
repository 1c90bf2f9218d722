/*
 * Gets report initialization data by handing the current session to the configured IReportInit, if
 * one is set.
 */
using System.Web.SessionState;

namespace Galbenia.Web.Script.Actions {
	/// <summary>
	/// 报表。
	/// </summary>
	public static class Report {
		/// <summary>报表的初始化数据，由应用设置的 Settings.ReportInit 给出；没有设置时为 null。</summary>
		public static object GetInitData(HttpSessionState session) {
			IReportInit reportInit = Settings.ReportInit;
			return reportInit == null ? null : reportInit.GetInitData(session);
		}
	}
}
