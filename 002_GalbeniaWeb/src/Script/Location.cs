namespace Galbenia.Web.Script {
	/// <summary>
	/// 脚本（GSPX 或网站配置文件）中的位置：文件、行、列。
	/// </summary>
	public class Location {
		private readonly string fileName;
		private readonly int line;
		private readonly int column;

		public Location(string fileName, int line, int column) {
			this.fileName = fileName;
			this.line = line;
			this.column = column;
		}

		/// <summary>文件部分，如“（文件：a.gspx）”。</summary>
		public string FileInfo {
			get { return "（文件：" + fileName + "）"; }
		}

		public override string ToString() {
			return string.Format("（文件：{0}，行 {1}，列 {2}）", fileName, line, column);
		}
	}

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
