/*
 * Hands each request to the handler that AjaxHandler.CreateHandler builds from it. If building
 * throws, it returns a one-off handler that writes that exception as the response instead.
 * Handlers are not pooled, so releasing one does nothing.
 */
using System;
using System.Web;

namespace Galbenia.Web.Ajax {
	/// <summary>
	/// *.ajax 的处理程序工厂（web.config：&lt;add verb="*" path="*.ajax" type="Galbenia.Web.Ajax.AjaxHandlerFactory, Galbenia.Web"/&gt;）。
	/// 找不到服务或方法时，和调用出错一样回送错误 JSON（JSON 调用为 HTTP 500 加 jsonerror 头）。
	/// </summary>
	public class AjaxHandlerFactory : IHttpHandlerFactory {
		public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated) {
			try {
				return AjaxHandler.CreateHandler(context);
			}
			catch (Exception ex) {
				return new ErrorHandler(ex);
			}
		}

		public void ReleaseHandler(IHttpHandler handler) {
		}

		private class ErrorHandler : IHttpHandler {
			private readonly Exception exception;

			public ErrorHandler(Exception exception) {
				this.exception = exception;
			}

			public void ProcessRequest(HttpContext context) {
				AjaxHandler.WriteExceptionJsonString(context, exception);
			}

			public bool IsReusable {
				get { return false; }
			}
		}
	}
}
