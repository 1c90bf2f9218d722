/*
 * Caches one PagerInfo per pager in session state, built on first use from the data source the
 * page stored under the pager ID.
 */
using System;
using System.Web.SessionState;

namespace Galbenia.Web.Script {
	/// <summary>
	/// 页面在会话中保存的分页信息。
	/// </summary>
	internal static class Controller {
		private const string PagerInfoPrefix = "pi_";

		/// <summary>
		/// 取分页器的 PagerInfo（会话键 pi_&lt;pagerId&gt;）；第一次取时由会话中以 pagerId 保存的分页数据源建立。
		/// </summary>
		internal static PagerInfo GetPagerInfo(HttpSessionState session, string pagerId) {
			if (session == null)
				throw new InvalidOperationException("找不到 Session");
			PagerInfo pagerInfo = (PagerInfo)session[PagerInfoPrefix + pagerId];
			if (pagerInfo == null) {
				IPagerDataSource dataSource = session[pagerId] as IPagerDataSource;
				if (dataSource == null)
					throw new Exception("找不到分页数据源：" + pagerId);
				pagerInfo = new PagerInfo(session, pagerId, dataSource);
				// Stored so later calls reuse the same PagerInfo instead of building a new one.
				session[PagerInfoPrefix + pagerId] = pagerInfo;
			}
			return pagerInfo;
		}
	}
}
