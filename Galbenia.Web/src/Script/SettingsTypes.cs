namespace Galbenia.Web.Script {
	/// <summary>水平对齐方式。</summary>
	public enum HAlign {
		Left,
		Center,
		Right
	}

	/// <summary>
	/// 页面引擎输出 HTML 所用的书写器（页面引擎不在本框架片段中；这里只有对齐方式的写法）。
	/// </summary>
	public class HtmlTextWriter {
		/// <summary>对齐方式写成 HTML/CSS 的值：left、center、right。</summary>
		public static string HAlignToString(HAlign align) {
			return align.ToString().ToLowerInvariant();
		}
	}

	/// <summary>
	/// 报表的初始化数据（客户端打开报表前取）。
	/// </summary>
	public interface IReportInit {
		object GetInitData(System.Web.SessionState.HttpSessionState session);
	}

	/// <summary>
	/// 为数据库分页数据源创建 DbHelper。
	/// </summary>
	public interface IDbHelperCreator {
		DbHelper CreateDbHelper(string connectionString);
	}

	/// <summary>
	/// 客户端缓存的数据提供者（按缓存名注册，见 Settings.RegisterClientCacheProvider）。
	/// </summary>
	public interface IClientCacheProvider {
	}
}
