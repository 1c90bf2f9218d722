/*
 * Base for resource kinds: each fixes its Content-Type and transforms the loaded content stream in
 * Process; compression is allowed unless a subclass overrides CompressionEnabled.
 */
using System.IO;
using System.Web;

namespace Galbenia.Web.Handlers {
	/// <summary>
	/// 一类资源（脚本、样式表）：回应的 Content-Type，以及读入后对内容的处理。
	/// </summary>
	internal abstract class ResourceType {
		private readonly string contentType;

		internal ResourceType(string contentType) {
			this.contentType = contentType;
		}

		internal string ContentType {
			get { return contentType; }
		}

		/// <summary>该类资源是否可以压缩。</summary>
		internal virtual bool CompressionEnabled {
			get { return true; }
		}

		internal abstract MemoryStream Process(HttpContext context, string url, MemoryStream content);
	}
}
