using System;
using System.Reflection;

namespace Galbenia.Common {
	/// <summary>
	/// 对象的一个属性或字段的值。
	/// </summary>
	public class PropInfo {
		private readonly object value;

		internal PropInfo(object value) {
			this.value = value;
		}

		public object Value {
			get { return value; }
		}
	}

	public static class ReflectionUtils {
		/// <summary>
		/// 按名称（不分大小写）找对象的公共属性或字段，找不到返回 null。
		/// </summary>
		public static PropInfo FindProp(object obj, string name) {
			const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
			Type type = obj.GetType();
			PropertyInfo property = type.GetProperty(name, flags);
			if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
				return new PropInfo(property.GetValue(obj, null));
			FieldInfo field = type.GetField(name, flags);
			return field != null ? new PropInfo(field.GetValue(obj)) : null;
		}
	}

	public static class StringUtils {
		public static bool EqualsIgnoreCase(string a, string b) {
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}
	}
}
