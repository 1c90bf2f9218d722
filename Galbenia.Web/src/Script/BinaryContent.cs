/*
 * Base handlers that write raw content straight to the response. ProcessRequest stores the context
 * before calling Initialize, so Request, Response and Session only work from then on. IsReusable
 * is false, so an instance's stored context is never shared between requests.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace Galbenia.Web.Script {
	/// <summary>
	/// 直接输出二进制或文本内容（图片、数据、文件）的处理程序基类：子类在 Initialize 中写回应，以 End 结束。
	/// </summary>
	public abstract class BinaryContent : IHttpHandler, IRequiresSessionState {
		private HttpContext context;

		public HttpRequest Request {
			get { return context.Request; }
		}

		public HttpResponse Response {
			get { return context.Response; }
		}

		public HttpSessionState Session {
			get { return context.Session; }
		}

		public virtual void Initialize() {
		}

		/// <summary>
		/// 结束输出。
		/// </summary>
		public void End() {
			// HttpResponse.End stops the request, so code after End in Initialize does not run.
			Response.End();
		}

		public void ProcessRequest(HttpContext context) {
			this.context = context;
			Initialize();
		}

		public bool IsReusable {
			get { return false; }
		}
	}

	/// <summary>
	/// 输出文件（下载）的处理程序基类。
	/// </summary>
	public abstract class FileContent : BinaryContent {
		/// <summary>
		/// 取会话中按分页器 ID 保存的分页数据源。
		/// </summary>
		protected IPagerDataSource GetPagerDataSource(string pagerId) {
			// A missing session, a missing key, and a value of another type all end in the same
			// exception.
			IPagerDataSource dataSource = Session == null ? null : Session[pagerId] as IPagerDataSource;
			if (dataSource == null) {
				throw new InvalidOperationException("找不到分页数据源：" + pagerId);
			}
			return dataSource;
		}
	}
}
