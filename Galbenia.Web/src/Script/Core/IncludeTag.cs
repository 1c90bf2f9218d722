namespace Galbenia.Web.Script.Core {
	/// <summary>
	/// 包含标签。
	/// </summary>
	public class IncludeTag : Tag {
		private string url;

		/// <summary>
		/// 执行标签。
		/// </summary>
		/// <param name="writer">输出脚本的 Writer 对象。</param>
		public override void DoTag(HtmlTextWriter writer) {
			// Url has no default, so a tag without it fails here before any script runs.
			if(url == null) {
				throw new MissingAttributeException("Url");
			}
			context.RunScript(url, writer);
		}

		/// <summary>
		/// 获取或设置包含的脚本 URL。
		/// </summary>
		public string Url {
			get { return url; }
			set { url = value; }
		}
	}
}
