/*
 * Supplies values from a string-keyed dictionary, matching the requested name to a key without
 * regard to case, and returns null when the dictionary is null or no key matches.
 */
using System;
using System.Collections.Generic;

namespace Calmebex.AppUtils
{
    internal class DictionaryValueProvider : IValueProvider
    {
        /// <summary>
        /// 字典数据
        /// </summary>
        public Dictionary<string, object> Data { get; private set; }

        public DictionaryValueProvider(Dictionary<string, object> dic)
        {
            Data = dic;
        }

        /// <summary>
        /// 获取字典里的值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object GetValue(string key)
        {
            if (Data == null)
                return null;
            string tKey = RetryGetKey(key);
            if (string.IsNullOrEmpty(tKey))
                return null;
            return Data[tKey];
        }

        /// <summary>
        /// 反尝试找出所有的key
        /// 忽略大小
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private string RetryGetKey(string key)
        {
            // Scans every key in turn, so when keys differ only by case the first one in
            // enumeration order wins; the empty string it returns tells GetValue that nothing
            // matched.
            foreach (var item in Data.Keys)
            {
                if (item.Equals(key, StringComparison.InvariantCultureIgnoreCase))
                    return item;
            }
            return string.Empty;
        }
    }
}
