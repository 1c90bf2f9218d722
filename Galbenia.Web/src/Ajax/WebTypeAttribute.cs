using System;

namespace Galbenia.Web.Ajax {
	/// <summary>
	/// 标记类型要导出到Web页使用的脚本。
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum | AttributeTargets.Interface)]
	public sealed class WebTypeAttribute : Attribute {
		/// <summary>
		/// 创建 <see cref="WebTypeAttribute"/> 类的新实例。
		/// </summary>
		public WebTypeAttribute() {
		}
	}
}
