/*
 * Gives one client assembly name the DLL file name and full path the plugin's ClientBin folder
 * uses.
 */
using System.IO;

namespace Galbenia.Web.SilverlightPlugin {
	/// <summary>
	/// 打进 XAP 的一个客户端程序集（ClientBin 下的 DLL）：插件本身的，或其服务端代理的。
	/// </summary>
	sealed class PluginAssembly {
		public string Assembly { get; set; }

		public bool IsPlugin { get; set; }

		public string DllName {
			get { return Assembly + ".dll"; }
		}

		public string DllFilename {
			get { return Path.Combine(PluginManager.ClientBinPath, DllName); }
		}
	}
}
