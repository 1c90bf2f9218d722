using System.Web;

namespace Galbenia.Web.Handlers {
	internal static class ResourceHandler {
		/// <summary>
		/// 客户端是否接受 gzip 压缩的回应（Accept-Encoding 含 gzip）。
		/// </summary>
		/// <param name="context">当前请求</param>
		/// <param name="isDynamicContent">是否动态内容（不能缓存压缩结果）；这里只看请求头</param>
		internal static bool IsCompressionEnabled(HttpContext context, bool isDynamicContent) {
			string acceptEncoding = context.Request.Headers["Accept-Encoding"];
			return acceptEncoding != null && acceptEncoding.ToLowerInvariant().Contains("gzip");
		}
	}
}
