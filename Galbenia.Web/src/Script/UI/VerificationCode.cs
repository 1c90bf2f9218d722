/*
 * Stores the code of each verification-code id under its own session key, overwriting the previous
 * one.
 */
using System.Web.SessionState;

namespace Galbenia.Web.Script.UI {
	/// <summary>
	/// 验证码：图片处理程序生成的号码按验证码 ID 存在会话中，供提交时比对。
	/// </summary>
	public static class VerificationCode {
		internal const string SessionKeyPrefix = "VerificationCode_";

		public static void SetLastValue(HttpSessionState session, string id, string code) {
			session[SessionKeyPrefix + id] = code;
		}
	}
}
