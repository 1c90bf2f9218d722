using LitJson;
using Newtonsoft.Json;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// JSON 转换
    /// </summary>
    public static class JsonUtils<T>
    {
        public static T FromJson(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// 对象转成 JSON 文本，作为请求参数的值
        /// </summary>
        public static JsonData ToJson(T value)
        {
            // The value is serialised by Json.NET and wrapped as one JSON string value, not built
            // into a LitJson object tree.
            return new JsonData(JsonConvert.SerializeObject(value));
        }
    }
}
