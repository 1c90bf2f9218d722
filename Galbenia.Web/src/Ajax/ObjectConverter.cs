/*
 * Turns a deserialized value into a requested type in two ways: an interface for pluggable
 * converters, and a static helper that passes the work to JavaScriptSerializer.ConvertToType.
 */
using System;

namespace Galbenia.Web.Ajax {
	/// <summary>
	/// 把反序列化得到的值（HashObject、object[]、数字、字符串……）转换为指定类型。
	/// </summary>
	public interface IObjectConverter {
		object ConvertObjectToType(object o, Type type);
	}
}

namespace Galbenia.Web.Ajax.Serialization {
	public static class ObjectConverter {
		public static object ConvertObjectToType(object o, Type type, JavaScriptSerializer serializer) {
			return serializer.ConvertToType(o, type);
		}
	}
}
