using System.Collections.Generic;

namespace Galbenia.Web.Script {
	/// <summary>
	/// 名称/值对象，JSON 对象反序列化的结果。
	/// </summary>
	public interface IHashObject : IDictionary<string, object> {
		T GetValue<T>(string key);
	}

	public class HashObject : Dictionary<string, object>, IHashObject {
		/// <summary>
		/// 取值；没有该键或值为 null 时返回默认值。
		/// </summary>
		public T GetValue<T>(string key) {
			object value;
			return TryGetValue(key, out value) && value != null ? (T)value : default(T);
		}
	}

	public interface IHashObjectList : IList<IHashObject> {
	}

	public class HashObjectList : List<IHashObject>, IHashObjectList {
	}
}
