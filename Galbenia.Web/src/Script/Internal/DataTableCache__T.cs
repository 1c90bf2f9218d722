/*
 * Caches DataTables per session and item in two tiers: an optional memcached store checked first,
 * and a file store that always exists as the fallback. Each table's sort and row filter are kept
 * in the session under a "ti_" prefixed key. CacheStoreBase gives both stores a debug switch that
 * turns their trace calls into log output.
 */
using System;
using System.Collections.Generic;
using System.Web.SessionState;
using Galbenia.Logging;
using System.Diagnostics;
using System.Data;
using Galbenia.Web.Common;
using System.Web;

namespace Galbenia.Web.Script.Internal
{
    /// <summary>
    /// DataTable 缓存的信息
    /// </summary>
    [Serializable]
    public sealed class _DataTableInfo
    {
        //排序索引以及精简表格对象都只是用于当 DataTable 没有被刷新的排序过程
        public string Sort;
        public string RowFilter;
        public int ChunkCount; //分块数
    }

    internal sealed class DataTableCache
    {
        //将相关信息保存到Session上，名称作为前缀，
        //以便区分session变量为 ti_xxxxx
        private const string TableInfoPrefix = "ti_";
        /// <summary>
        /// 临时将性能测试混入其中
        /// </summary>
        private bool isDebugging;
        /// <summary>
        /// Null when memcached is turned off; the methods below check for null and then use the
        /// file store alone.
        /// </summary>
        private MemcachedStore memCache;
        private FileCacheStore fileCache;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="useMemCacheD">指示是否使用 MemCacheD</param>
        /// <param name="cacheFilePath">缓存文件保存的目录</param>
        /// <param name="isDebugging">是否调试模式</param>
        public DataTableCache(bool useMemCacheD, string cacheFilePath, bool isDebugging)
        {
            this.isDebugging = isDebugging;

            if (useMemCacheD)
            {
                this.memCache = new MemcachedStore(isDebugging);
            }
            // The file store is always created, so it serves whenever memcached is off or does not
            // have the item.
            this.fileCache = new FileCacheStore(cacheFilePath, isDebugging);
        }

        #region public methods

        public void Write(string sessionID, string itemID, DataTable table, Stopwatch watch)
        {
            //写入 memcache。如果成功，则不再写入 fileCache 了
            bool hasWritten = false;
            // A failed or skipped memcached write sends the table to disk instead, so each write
            // goes to one store only.
            if (this.memCache != null)
            {
                hasWritten = this.memCache.Write(sessionID, itemID, table, watch);
            }
            //没写入，则写入到磁盘上
            if (!hasWritten)
            {
                fileCache.Write(sessionID, itemID, table, watch);
            }
        }
        public DataTable Read(string sessionID, string itemID, Stopwatch watch)
        {
            // A memcached miss falls through to the file store; null comes back when neither store
            // has the item.
            DataTable dataTable = null;
            if (this.memCache != null)
            {
                dataTable = this.memCache.Read(sessionID, itemID, watch);
            }
            //memCache中没有，则从fileCache中找
            if (dataTable == null)
            {
                dataTable = this.fileCache.Read(sessionID, itemID, watch);
            }

            return dataTable;
        }
        public void Remove(string sessionID, string itemID)
        {
            // The item is removed from one store only: memcached when that store reports the item,
            // otherwise the file store. The session table info is then dropped as well, which
            // needs HttpContext.Current.
            if (this.memCache != null && this.memCache.Exists(sessionID, itemID))
            {
                this.memCache.Remove(sessionID, itemID);
            }
            else
            {
                this.fileCache.Remove(sessionID, itemID);
            }

            //删除对应的 _DataTableInfo 对象
            RemoveTableInfo(itemID);
        }
        /// <summary>
        /// Clears the session's entries from both stores, since a session may have items in either
        /// one.
        /// </summary>
        public void Clear(string sessionID)
        {
            if (this.memCache != null)
            {
                this.memCache.Clear(sessionID);
            }

            this.fileCache.Clear(sessionID);
        }
        /// <summary>
        /// Reports true if either store holds the item.
        /// </summary>
        public bool Exists(string sessionID, string itemID)
        {
            if (this.memCache != null && this.memCache.Exists(sessionID, itemID))
            {
                return true;
            }
            return this.fileCache.Exists(sessionID, itemID);
        }
        public void ClearAll()
        {
            if (this.memCache != null)
            {
                this.memCache.ClearAll();
            }
            this.fileCache.ClearAll();
        }

        public static string FormatCacheID(string sessionID, string itemID)
        {
            // For example, session "abc" and item "t1" give "SessionID=abc，ItemID=t1", with the
            // full-width comma written in the format string.
            return string.Format("SessionID={0}，ItemID={1}", sessionID, itemID);
        }

        #endregion

        #region TableInfo Manager

        private static _DataTableInfo DoGetTableInfo(string itemID, bool create)
        {
            // Item "grid1" maps to the session key "ti_grid1".
            string key = TableInfoPrefix + itemID;

            //Session 中有可能存放精简表格对象
            HttpSessionState session = HttpContext.Current.Session;
            // Without a current session, a lookup yields null; only creation demands a session,
            // and it throws when there is none.
            _DataTableInfo ti = session != null ? (_DataTableInfo)session[key] : null;
            if (ti == null && create)
            {
                if (session == null)
                {
                    throw new InvalidOperationException("找不到 Session");
                }
                ti = new _DataTableInfo();
                // The new info object is stored in the session at once, so later FindTableInfo
                // calls see it and callers can fill its fields by reference.
                session[key] = ti;
            }
            
            return ti;
        }

        internal static void RemoveTableInfo(HttpSessionState session, string itemID)
        {
            if (session != null)
            {
                session.Remove(TableInfoPrefix + itemID);
            }
        }
        /// <summary>
        /// Uses the current request's session; the overload above ignores a null session.
        /// </summary>
        private static void RemoveTableInfo(string itemID)
        {
            RemoveTableInfo(HttpContext.Current.Session, itemID);
        }

        /// <summary>
        /// Returns null when no info exists, without creating one.
        /// </summary>
        public static _DataTableInfo FindTableInfo(string itemID)
        {
            return DoGetTableInfo(itemID, false);
        }
        /// <summary>
        /// Creates and stores an empty info when none exists, and throws InvalidOperationException
        /// if there is no session.
        /// </summary>
        public static _DataTableInfo GetTableInfo(string itemID)
        {
            return DoGetTableInfo(itemID, true);
        }

        #endregion

        public static void InitCacheInfo(DataTable table)
        {
            HttpSessionState session = HttpContext.Current.Session;
            string itemID = table.TableName;
            // The table name serves as the item id, so unnamed tables and requests without a
            // session are skipped.
            if (session == null || string.IsNullOrEmpty(itemID))
            {
                return;
            }
            //得到当前 DataTable 的视图
            DataView dv = table.DefaultView;
            //是否为空
            bool HasSort = !string.IsNullOrEmpty(dv.Sort);
            bool HasFilter = !string.IsNullOrEmpty(dv.RowFilter);
            // Info is created or updated only when the default view has a sort or a row filter.
            // For example, Sort "Name ASC" with no filter stores Sort "Name ASC" and RowFilter "".
            // A table with neither leaves any earlier info unchanged.
            if (HasSort || HasFilter)
            {
                _DataTableInfo ti = GetTableInfo(itemID);
                ti.Sort = dv.Sort;
                ti.RowFilter = dv.RowFilter;
            }
        }
    }

    #region CacheStoreBase

    internal class CacheStoreBase
    {
        protected bool isDebugging;

        public CacheStoreBase(bool isDebugging)
        {
            this.isDebugging = isDebugging;
        }

        #region 特殊调试、测试追踪方法，不用时可删除

        private void DebugLog(bool isInfo, string format, params object[] args)
        {
            // With debugging off, trace calls return before any formatting is done.
            if (!isDebugging)
            {
                return;
            }

            string str = string.Format(format, args);
            // Info-level messages go to Log.Info and warnings go to Log.Warn.
            if (isInfo) Log.Info(str); else Log.Warn(str);
        }
        protected void DebugInfo(string format, params object[] args)
        {
            this.DebugLog(true, format, args);
        }
        protected void DebugWarn(string format, params object[] args)
        {
            this.DebugLog(false, format, args);
        }

        #endregion
    }

    #endregion
}
