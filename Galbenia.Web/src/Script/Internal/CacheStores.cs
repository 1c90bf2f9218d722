/*
 * Two interchangeable DataTable caches keyed by session ID and item ID, one in process memory and
 * one as XML files on disk. Both offer Write, Read, Exists, Remove, Clear for one session, and
 * ClearAll. Both report debug timing through the base class, using a stopwatch that the caller
 * starts. Read returns null when nothing is cached.
 */
using System.Collections.Concurrent;
using System.Data;
using System.Diagnostics;
using System.IO;

namespace Galbenia.Web.Script.Internal {
	/// <summary>
	/// memcached 中的 DataTable 缓存。本框架片段中没有 memcached 客户端，表存在本进程的内存中（按会话 ID 和项 ID，存副本）。
	/// </summary>
	internal class MemcachedStore : CacheStoreBase {
		/// <summary>
		/// Static, so every instance shares one cache for the whole process; ConcurrentDictionary
		/// lets concurrent requests use it without a lock.
		/// </summary>
		private static readonly ConcurrentDictionary<string, DataTable> tables = new ConcurrentDictionary<string, DataTable>();

		public MemcachedStore(bool isDebugging)
			: base(isDebugging) {
		}

		private static string GetKey(string sessionID, string itemID) {
			return sessionID + "/" + itemID;
		}

		public bool Write(string sessionID, string itemID, DataTable table, Stopwatch watch) {
			// Stores a copy, so later changes to the caller's table do not reach the cache; Read
			// hands out copies for the same reason.
			tables[GetKey(sessionID, itemID)] = table.Copy();
			DebugInfo("写入 memcached：{0}，{1} 毫秒", DataTableCache.FormatCacheID(sessionID, itemID), watch.ElapsedMilliseconds);
			// Always returns true.
			return true;
		}

		public DataTable Read(string sessionID, string itemID, Stopwatch watch) {
			DataTable table;
			return tables.TryGetValue(GetKey(sessionID, itemID), out table) ? table.Copy() : null;
		}

		public bool Exists(string sessionID, string itemID) {
			return tables.ContainsKey(GetKey(sessionID, itemID));
		}

		public void Remove(string sessionID, string itemID) {
			DataTable table;
			tables.TryRemove(GetKey(sessionID, itemID), out table);
		}

		public void Clear(string sessionID) {
			// Keys enumerates a snapshot, so removing entries during the loop is allowed. The
			// trailing "/" keeps session "ab" from clearing entries of session "abc", and the item
			// ID is the rest of the key.
			foreach (string key in tables.Keys)
				if (key.StartsWith(sessionID + "/"))
					Remove(sessionID, key.Substring(sessionID.Length + 1));
		}

		public void ClearAll() {
			tables.Clear();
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
			// CreateDirectory does nothing when the folder exists, and it recreates the folder
			// after Clear or ClearAll.
			Directory.CreateDirectory(GetSessionPath(sessionID));
			// Writing the schema lets ReadXml into an empty DataTable rebuild the columns and
			// their types.
			table.WriteXml(GetFileName(sessionID, itemID), XmlWriteMode.WriteSchema);
			DebugInfo("写入文件缓存：{0}，{1} 毫秒", DataTableCache.FormatCacheID(sessionID, itemID), watch.ElapsedMilliseconds);
		}

		public DataTable Read(string sessionID, string itemID, Stopwatch watch) {
			// A missing file means a cache miss, not an error.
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
			// Deletes the session's folder with everything in it.
			if (Directory.Exists(GetSessionPath(sessionID)))
				Directory.Delete(GetSessionPath(sessionID), true);
		}

		public void ClearAll() {
			if (Directory.Exists(cacheFilePath))
				Directory.Delete(cacheFilePath, true);
		}
	}
}
