/*
 * Saves client UI settings as one JSON file per id, grouped by kind. FormConfig, MenuConfig,
 * GridConfig and CorrelativeActionConfig each keep one static store for their kind and pass it
 * their saves. CorrelativeActionConfig also registers a client cache under its key and invalidates
 * it after each save.
 */
using System;
using System.IO;
using System.Web;
using Galbenia.Web.Ajax;

namespace Galbenia.Web.Script.UI {
	/// <summary>
	/// 客户端保存的界面配置，存为 JSON 文件（UTF-8）：App_Data/UIConfig/&lt;kind&gt;/&lt;转义后的 id&gt;.json。
	/// </summary>
	public class UIConfigJsonFileStore {
		/// <summary>
		/// Used as-is as a directory name under App_Data/UIConfig, so it must be a valid path
		/// segment.
		/// </summary>
		private readonly string kind;

		public UIConfigJsonFileStore(string kind) {
			this.kind = kind;
		}

		/// <summary>保存 id 的配置，替换原有的。</summary>
		public void Save(string id, object data) {
			// Rebuilt on every save from the application root, so nothing is cached between calls.
			string dir = Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "UIConfig", kind);
			// File.WriteAllText does not create missing folders, so this comes first; it does
			// nothing when the folder already exists.
			Directory.CreateDirectory(dir);
			// Escaping keeps path characters out of the file name, e.g. id "a/b" becomes
			// "a%2Fb.json". WriteAllText overwrites any earlier file, so the last save wins.
			File.WriteAllText(Path.Combine(dir, Uri.EscapeDataString(id) + ".json"), JavaScriptSerializer.CreateInstance().Serialize(data));
		}
	}

	/// <summary>表单的配置。</summary>
	public static class FormConfig {
		/// <summary>
		/// One shared store instance per form kind, created with the class and used by every
		/// SaveData call.
		/// </summary>
		private static readonly UIConfigJsonFileStore store = new FormConfigJsonFileStore();

		public static void SaveData(string formId, HashObject data) {
			store.Save(formId, data);
		}
	}

	/// <summary>菜单的配置。</summary>
	public static class MenuConfig {
		private static readonly UIConfigJsonFileStore store = new MenuConfigJsonFileStore();

		public static void SaveData(string menuId, HashObject data) {
			store.Save(menuId, data);
		}
	}

	/// <summary>表格的配置（列标题、显示、宽度）。</summary>
	public static class GridConfig {
		private static readonly UIConfigJsonFileStore store = new UIConfigJsonFileStore("grid");

		public static void SaveData(string gridId, GridConfigData data) {
			store.Save(gridId, data);
		}
	}

	/// <summary>
	/// 相关操作的配置（整个应用一份），客户端缓存为“CorrelativeActionConfig”：保存后其版本加一。
	/// </summary>
	public static class CorrelativeActionConfig {
		/// <summary>
		/// The key is also passed to Save as the file id, so the data lands in
		/// correlativeAction/CorrelativeActionConfig.json.
		/// </summary>
		private const string CacheKey = "CorrelativeActionConfig";
		private static readonly UIConfigJsonFileStore store = new UIConfigJsonFileStore("correlativeAction");

		/// <summary>注册其客户端缓存（Settings 初始化时）。</summary>
		internal static void Register() {
			Settings.RegisterClientCacheProvider(CacheKey, new ClientCacheProvider());
		}

		public static void SaveData(HashObject data) {
			// The file is written before the cache is invalidated, so a client that reloads after
			// the version bump reads the new data.
			store.Save(CacheKey, data);
			Settings.InvalidateClientCache(CacheKey);
		}

		private class ClientCacheProvider : IClientCacheProvider {
		}
	}
}
