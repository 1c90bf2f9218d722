using System.Data;
using System.Diagnostics;
using System.IO;

namespace Galbenia.Web.Script.Internal {
	/// <summary>
	/// memcached 中的 DataTable 缓存。本框架片段中没有 memcached 客户端：写入总是不成功（DataTableCache 于是写到文件缓存），
	/// 读取和查找都找不到。
	/// </summary>
	internal class MemcachedStore : CacheStoreBase {
		public MemcachedStore(bool isDebugging)
			: base(isDebugging) {
		}

		public bool Write(string sessionID, string itemID, DataTable table, Stopwatch watch) {
			DebugWarn("没有 memcached 客户端，不写入：{0}", DataTableCache.FormatCacheID(sessionID, itemID));
			return false;
		}

		public DataTable Read(string sessionID, string itemID, Stopwatch watch) {
			return null;
		}

		public bool Exists(string sessionID, string itemID) {
			return false;
		}

		public void Remove(string sessionID, string itemID) {
		}

		public void Clear(string sessionID) {
		}

		public void ClearAll() {
		}
	}

	/// <summary>
	/// 文件中的 DataTable 缓存：&lt;cacheFilePath&gt;/&lt;会话 ID&gt;/&lt;项 ID&gt;.xml（连同表的架构）。
	/// </summary>
	internal class FileCacheStore : CacheStoreBase {
		private readonly string cacheFilePath;

		public FileCacheStore(string cacheFilePath, bool isDebugging)
			: base(isDebugging) {
			this.cacheFilePath = cacheFilePath;
		}

		private string GetSessionPath(string sessionID) {
			return Path.Combine(cacheFilePath, sessionID);
		}

		private string GetFileName(string sessionID, string itemID) {
			return Path.Combine(GetSessionPath(sessionID), itemID + ".xml");
		}

		public void Write(string sessionID, string itemID, DataTable table, Stopwatch watch) {
			Directory.CreateDirectory(GetSessionPath(sessionID));
			table.WriteXml(GetFileName(sessionID, itemID), XmlWriteMode.WriteSchema);
			DebugInfo("写入文件缓存：{0}，{1} 毫秒", DataTableCache.FormatCacheID(sessionID, itemID), watch.ElapsedMilliseconds);
		}

		public DataTable Read(string sessionID, string itemID, Stopwatch watch) {
			if (!Exists(sessionID, itemID))
				return null;
			DataTable table = new DataTable();
			table.ReadXml(GetFileName(sessionID, itemID));
			DebugInfo("读出文件缓存：{0}，{1} 毫秒", DataTableCache.FormatCacheID(sessionID, itemID), watch.ElapsedMilliseconds);
			return table;
		}

		public bool Exists(string sessionID, string itemID) {
			return File.Exists(GetFileName(sessionID, itemID));
		}

		public void Remove(string sessionID, string itemID) {
			File.Delete(GetFileName(sessionID, itemID));
		}

		public void Clear(string sessionID) {
			if (Directory.Exists(GetSessionPath(sessionID)))
				Directory.Delete(GetSessionPath(sessionID), true);
		}

		public void ClearAll() {
			if (Directory.Exists(cacheFilePath))
				Directory.Delete(cacheFilePath, true);
		}
	}
}
