using System;

namespace Galbenia.Web.Ajax {
	/// <summary>
	/// 将类型标记为网页可调用的服务。
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
	public sealed class WebServiceAttribute : Attribute {
		/// <summary>
		/// 创建 <see cref="WebServiceAttribute"/> 类的新实例。
		/// </summary>
		public WebServiceAttribute() {
		}

		/// <summary>
		/// 创建 <see cref="WebServiceAttribute"/> 类的新实例。
		/// </summary>
		public WebServiceAttribute(bool enableSession) : this() {
			// Same as the default constructor, then sets the session flag.
			EnableSession = enableSession;
		}

		private bool enableSession;
		/// <summary>
		/// 获取或设置是否使用会话。
		/// </summary>
		public bool EnableSession {
			// Off by default, so a service has no session unless it asks for one.
			get { return enableSession; }
			set { enableSession = value; }
		}
	}
}
