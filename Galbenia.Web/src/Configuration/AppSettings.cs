/*
 * Reads framework settings from the appSettings section of the configuration file and turns
 * missing or malformed values into defaults; also declares a configuration element keyed by name.
 */
using System.Configuration;

namespace Galbenia.Web.Configuration {
	/// <summary>
	/// 读 web.config 的 appSettings；没有配置的键取类型的默认值。
	/// </summary>
	internal static class AppSettings {
		internal static string GetString(string key) {
			return ConfigurationManager.AppSettings[key];
		}

		internal static bool GetBool(string key) {
			bool value;
			// A missing key, or text that bool.TryParse rejects such as "1" or "yes", gives false;
			// "true" in any letter case gives true.
			return bool.TryParse(GetString(key), out value) && value;
		}

		internal static int GetInt(string key) {
			int value;
			// Missing or non-numeric text gives 0, so a configured 0 cannot be told apart from an
			// absent key.
			return int.TryParse(GetString(key), out value) ? value : 0;
		}
	}

	/// <summary>
	/// 框架的应用程序设置。本框架片段中没有框架自己的配置节，这些设置从 appSettings 读，如 Galbenia.EnableCompression。
	/// </summary>
	internal sealed class GalbeniaWebSection {
		internal static readonly GalbeniaWebSection ApplicationSettings = new GalbeniaWebSection();

		/// <summary>是否压缩程序集中的资源（gzip）。</summary>
		internal bool EnableCompression {
			// Read from configuration on every access, never cached.
			get { return AppSettings.GetBool("Galbenia.EnableCompression"); }
		}
	}

	/// <summary>
	/// 路径配置项，按名称区分。
	/// </summary>
	public sealed class PathInfo : ConfigurationElement {
		[ConfigurationProperty("name", IsRequired = true, IsKey = true)]
		public string Name {
			get { return (string)base["name"]; }
			set { base["name"] = value; }
		}
	}
}
