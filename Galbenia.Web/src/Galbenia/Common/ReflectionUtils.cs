/*
 * Reflection and value helpers: reading a public member by case-insensitive name, classifying
 * simple types, fixed-format date text, and ordinal case-insensitive string comparison.
 */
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

		/// <summary>
		/// Wrapping the value lets FindProp tell a member that holds null apart from no member at
		/// all.
		/// </summary>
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
			// obj must not be null, or GetType throws.
			Type type = obj.GetType();
			PropertyInfo property = type.GetProperty(name, flags);
			// Indexers and write-only properties are skipped, and the search falls through to a
			// field of the same name.
			if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
				return new PropInfo(property.GetValue(obj, null));
			FieldInfo field = type.GetField(name, flags);
			return field != null ? new PropInfo(field.GetValue(obj)) : null;
		}

		/// <summary>
		/// 是否简单类型（基元类型、decimal、string、DateTime，或它们的可空类型）。
		/// underlyingType 总是给出可空类型的基础类型（其它类型就是它本身），枚举也一样。
		/// </summary>
		public static bool IsPrimitiveType(Type type, out Type underlyingType) {
			underlyingType = Nullable.GetUnderlyingType(type) ?? type;
			// Enums do not count as simple here: Nullable.GetUnderlyingType leaves an enum type as
			// it is, and IsPrimitive is false for enums.
			return underlyingType.IsPrimitive || underlyingType == typeof(decimal) || underlyingType == typeof(string) || underlyingType == typeof(DateTime);
		}
	}

	public static class DateUtils {
		/// <summary>日期时间写成 yyyy-MM-dd HH:mm:ss。</summary>
		public static string DateTimeToStr(object value) {
			// The cast throws for anything but a boxed DateTime; the invariant culture keeps the
			// separators fixed whatever the server culture.
			return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public static class StringUtils {
		public static bool EqualsIgnoreCase(string a, string b) {
			// Two nulls compare equal; null and "" do not.
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}
	}
}
