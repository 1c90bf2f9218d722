/*
 * JSON objects as string-keyed dictionaries and lists of them, with typed reads and copying.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Galbenia.Web.Script {
	/// <summary>
	/// 名称/值对象，JSON 对象反序列化的结果。
	/// </summary>
	public interface IHashObject : IDictionary<string, object> {
		T GetValue<T>(string key);

		/// <summary>把各项复制到 target（同名的覆盖）。</summary>
		void CopyTo(IDictionary<string, object> target);
	}

	public class HashObject : Dictionary<string, object>, IHashObject {
		/// <summary>
		/// 取值；没有该键或值为 null 时返回默认值。
		/// </summary>
		public T GetValue<T>(string key) {
			object value;
			// A direct cast, not a conversion: reading a boxed int as long throws
			// InvalidCastException.
			return TryGetValue(key, out value) && value != null ? (T)value : default(T);
		}

		public void CopyTo(IDictionary<string, object> target) {
			foreach (KeyValuePair<string, object> item in this)
				target[item.Key] = item.Value;
		}

		/// <summary>
		/// 把值转换为简单类型（JSON 的数字、字符串等转为属性的类型）。
		/// </summary>
		protected static object ChangeType(object value, Type type) {
			// The invariant culture keeps the decimal separator fixed, so "1.5" parses the same on
			// every server.
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}

	public interface IHashObjectList : IList<IHashObject> {
	}

	public class HashObjectList : List<IHashObject>, IHashObjectList {
	}
}
