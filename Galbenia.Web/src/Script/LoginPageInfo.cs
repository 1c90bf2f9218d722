/*
 * Decides whether a call may go ahead: any call that needs login is refused, and all others pass.
 */
using System.Web;

namespace Galbenia.Web.Script {
	/// <summary>
	/// 登录页信息。登录页属于页面引擎，不在本框架片段中，所以无法确认登录：要求登录的调用一律视为未登录。
	/// </summary>
	internal static class LoginPageInfo {
		internal static bool CheckHasLogin(HttpContext context, bool needLogin) {
			return !needLogin;
		}
	}
}
