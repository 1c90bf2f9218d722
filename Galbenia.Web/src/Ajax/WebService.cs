using System.Web;
using System.Web.SessionState;

namespace Galbenia.Web.Ajax {
	/// <summary>
	/// 使用会话的 Web 服务的基类（子类是 [WebService]，其 [WebMethod] 可读写会话）。
	/// </summary>
	[WebService(EnableSession = true)]
	public abstract class WebService {
		protected HttpSessionState Session {
			get { return HttpContext.Current.Session; }
		}
	}
}
