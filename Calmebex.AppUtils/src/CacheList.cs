using System;
using System.Collections.Generic;
using Calmebex.Enums;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 按 CacheKey 缓存的值，到期后由取值函数重新取得
    /// </summary>
    public static class CacheList
    {
        private static readonly Dictionary<CacheKey, CacheValueField> caches = new Dictionary<CacheKey, CacheValueField>();

        /// <summary>
        /// 取缓存；没有或在 time 时已过期时调用 func 取值
        /// </summary>
        public static CacheValueField GetCache(CacheKey key, DateTime time, ExpiresFunction func)
        {
            lock (caches)
            {
                CacheValueField value;
                if (caches.TryGetValue(key, out value) && value.ExpiresTime > time)
                    return value;
            }
            return func();
        }

        /// <summary>
        /// 加入缓存，seconds 秒后过期
        /// </summary>
        public static void AddCache<T>(CacheKey key, int seconds, T value)
        {
            lock (caches)
            {
                caches[key] = new CacheValueField { Value = value, timeOut = seconds, ExpiresTime = DateTime.Now.AddSeconds(seconds) };
            }
        }

        public static void InvalidateAllCache()
        {
            lock (caches)
            {
                caches.Clear();
            }
        }
    }

    /// <summary>
    /// 一项配置数据的缓存：第一次读取或失效后由 GetConfigData 取得
    /// </summary>
    public class CacheUtils<T>
    {
        private static readonly List<CacheUtils<T>> all = new List<CacheUtils<T>>();
        private readonly GetConfigData getData;
        private CacheValueField cache;

        public CacheUtils(GetConfigData getData, string key)
        {
            this.getData = getData;
            Key = key;
            lock (all) all.Add(this);
        }

        public string Key { get; private set; }

        public T Data
        {
            get
            {
                if (Status != CacheStatus.Normal)
                    ResetData((T)getData());
                return (T)cache.Value;
            }
        }

        private CacheStatus Status { get; set; }

        public void ResetData(T data)
        {
            cache.Value = data;
            cache.ExpiresTime = DateTime.MaxValue;
            Status = CacheStatus.Normal;
        }

        public void InvalidateCache()
        {
            Status = CacheStatus.Expires;
        }

        /// <summary>
        /// 同类型的所有缓存失效
        /// </summary>
        public void InvalidateAllCache()
        {
            lock (all)
                foreach (CacheUtils<T> item in all)
                    item.InvalidateCache();
        }
    }
}
