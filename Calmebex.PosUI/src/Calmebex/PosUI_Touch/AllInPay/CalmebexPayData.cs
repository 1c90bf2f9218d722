using System.Collections.Generic;
using Newtonsoft.Json;


namespace Calmebex.PosUI_Touch.AllInPay
{
    /// <summary>
    /// 通联支付数据基类
    /// </summary>
    public class CalmebexPayData
    {
        /// <summary>
        /// Fields are held in a SortedDictionary so that ToJson emits keys in sorted order, ready
        /// for signing without a separate sort step.
        /// </summary>
        public CalmebexPayData() { }

        //采用排序的Dictionary的好处是方便对数据包进行签名，不用再签名之前再做一次排序
        private SortedDictionary<string, object> m_values = new SortedDictionary<string, object>();

        /**
        * 设置某个字段的值
        * @param key 字段名
        * @param value 字段值
        */
        public void SetValue(string key, object value)
        {
            // The indexer replaces an existing key instead of throwing, so setting a field twice
            // keeps the last value.
            m_values[key] = value;
        }

        /**
        * 根据字段名获取某个字段的值
        * @param key 字段名
        * @return key对应的字段值
        */
        public object GetValue(string key)
        {
            object o = null;
            m_values.TryGetValue(key, out o);
            return o;
        }

        /**
        * 判断某个字段是否已设置
        * @param key 字段名
        * @return 若字段key已被设置，则返加true，否则返回false
        */
        public bool IsSet(string key)
        {
            object o = null;
            m_values.TryGetValue(key, out o);
            // A field stored with a null value counts as not set, the same as a missing field.
            if (null != o)
                return true;
            else
                return false;
        }

        /**
        * @将数据转化为Json字符串
        * @return json字符串
        */
        public string ToJson()
        {
            string jsonStr = JsonConvert.SerializeObject(m_values);
            return jsonStr;
        }



    }
}
