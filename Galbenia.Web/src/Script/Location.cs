/*
 * A position in a script or site configuration file, formatted for error messages.
 */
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
			// For example, new Location("a.gspx", 3, 7) gives "（文件：a.gspx，行 3，列 7）".
			return string.Format("（文件：{0}，行 {1}，列 {2}）", fileName, line, column);
		}
	}
}
