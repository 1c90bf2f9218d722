using System;

namespace Galbenia.Web.Script {
	/// <summary>
	/// 发生于GSPX或网站配置文件操作时的错误。
	/// </summary>
	public class ScriptException : Exception {
		private Location location;

        /// <summary>
        /// 创建 <see cref="ScriptException"/>类的新实例。
        /// </summary>
	    public ScriptException(string message)
			: base(message) {
		}

        /// <summary>
        /// 创建 <see cref="ScriptException"/>类的新实例。
        /// </summary>
	    public ScriptException(Exception innerException)
			: base(innerException.Message, innerException) {
		}

        /// <summary>
        /// 创建 <see cref="ScriptException"/>类的新实例。
        /// </summary>
	    public ScriptException(string message, Exception innerException)
			: base(message, innerException) {
		}

		/// <summary>
		/// 获取或设置发生错误的位置。
		/// </summary>
		public Location Location {
			get { return location; }
			set { location = value; }
		}
		/// <summary>
		/// 获取该错误的信息。
		/// </summary>
		public override string Message {
			get { 
			    // XML parse errors append only the file info, with no separator, since their base
			    // message carries its own position; other errors append the full location after a
			    // space, and nothing when location is null.
			    return InnerException is System.Xml.XmlException
			        ? location == null ? base.Message : base.Message + location.FileInfo
			        : base.Message + (location != null ? " " + location.ToString() : null);
			}
		}
	}
}
