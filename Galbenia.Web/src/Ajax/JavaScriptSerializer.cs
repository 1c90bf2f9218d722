/*
 * Serializes objects to JSON with Json.NET and parses JSON text into loose values. Each Serialize
 * call builds a fresh serializer and adds a date converter for the chosen format.
 * DeserializeObject walks the tokens itself through ReadValue, and Deserialize<T> then converts
 * that loose value to the target type with ConvertToType. Both paths turn off Json.NET's own date
 * parsing and read floats as decimal, so dates follow only this class's rules.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Galbenia.Web.Script;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Galbenia.Web.Ajax {
	/// <summary>
	/// JSON 序列化。日期按 UTC 毫秒数写出：JSON 格式为 "\/Date(ms)\/"，JavaScript 格式为 new Date(ms)
	/// （客户端 InvokeService.DateReplace 再把后者换回前者）。反序列化得到 HashObject、object[]、
	/// int/long/decimal、bool、string 和 DateTime（两种日期写法都认）。
	/// </summary>
	public class JavaScriptSerializer {
		public enum SerializationFormat {
			JSON,
			JavaScript
		}

		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		/// <summary>
		/// Matched after JSON unescaping turns \/ into /. An offset such as +0800 is accepted but
		/// ignored, so "/Date(1000+0800)/" gives one second after the epoch, in UTC.
		/// </summary>
		private static readonly Regex DateString = new Regex(@"^/Date\((-?\d+)(?:[+-]\d{4})?\)/$");

		public static JavaScriptSerializer CreateInstance() {
			return new JavaScriptSerializer();
		}

		internal static string SerializeInternal(object o) {
			return CreateInstance().Serialize(o);
		}

		public string Serialize(object obj) {
			return Serialize(obj, SerializationFormat.JSON);
		}

		public string Serialize(object obj, SerializationFormat format) {
			JsonSerializer serializer = CreateJsonSerializer();
			serializer.Converters.Add(new DateConverter(format));
			StringWriter sw = new StringWriter(CultureInfo.InvariantCulture);
			serializer.Serialize(sw, obj);
			return sw.ToString();
		}

		public T Deserialize<T>(string input) {
			return (T)ConvertToType(DeserializeObject(input), typeof(T));
		}

		public object DeserializeObject(string input) {
			using (JsonTextReader reader = new JsonTextReader(new StringReader(input))) {
				reader.DateParseHandling = DateParseHandling.None;
				reader.FloatParseHandling = FloatParseHandling.Decimal;
				// Empty input gives null rather than an error.
				if (!reader.Read())
					return null;
				object result = ReadValue(reader);
				// Any token after the first complete value, such as a second top-level object, is
				// rejected.
				if (reader.Read())
					throw new ArgumentException("JSON 末尾有多余的内容：" + reader.TokenType);
				return result;
			}
		}

		/// <summary>
		/// 把反序列化得到的值转换为目标类型（Web 方法的参数、Deserialize&lt;T&gt;）。
		/// </summary>
		internal object ConvertToType(object o, Type type) {
			if (o == null) {
				// A null value becomes the type's default: 0 for int, null for classes.
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			}
			if (type.IsInstanceOfType(o)) {
				return o;
			}
			JsonSerializer serializer = CreateJsonSerializer();
			// Other values make a round trip through a JToken using the same settings, such as a
			// parsed object into a typed class.
			return JToken.FromObject(o, serializer).ToObject(type, serializer);
		}

		private static JsonSerializer CreateJsonSerializer() {
			JsonSerializer serializer = new JsonSerializer();
			serializer.DateParseHandling = DateParseHandling.None;
			serializer.FloatParseHandling = FloatParseHandling.Decimal;
			return serializer;
		}

		private static object ReadValue(JsonReader reader) {
			switch (reader.TokenType) {
			case JsonToken.StartObject:
				HashObject obj = new HashObject();
				while (reader.Read() && reader.TokenType != JsonToken.EndObject) {
					string name = (string)reader.Value;
					// Moves from the property name to its value; a repeated name keeps the last
					// value.
					reader.Read();
					obj[name] = ReadValue(reader);
				}
				return obj;

			case JsonToken.StartArray:
				List<object> list = new List<object>();
				while (reader.Read() && reader.TokenType != JsonToken.EndArray) {
					list.Add(ReadValue(reader));
				}
				return list.ToArray();

			// Reads exactly one argument, the millisecond count, then the closing token, so new
			// Date(0) gives the epoch in UTC.
			case JsonToken.StartConstructor: // new Date(ms)
				if ((string)reader.Value != "Date")
					throw new ArgumentException("不支持的 JSON 构造：new " + reader.Value);
				reader.Read();
				DateTime date = Epoch.AddMilliseconds(Convert.ToDouble(reader.Value, CultureInfo.InvariantCulture));
				reader.Read();
				return date;

			case JsonToken.Integer:
				// Values inside int range come back as int, so 5 gives an int and 3000000000 a
				// long; any other integer value is converted to decimal.
				if (reader.Value is long) {
					long l = (long)reader.Value;
					if (l >= int.MinValue && l <= int.MaxValue)
						return (int)l;
					return l;
				}
				return Convert.ToDecimal(reader.Value, CultureInfo.InvariantCulture);

			case JsonToken.String:
				string s = (string)reader.Value;
				Match m = DateString.Match(s);
				if (m.Success)
					return Epoch.AddMilliseconds(long.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture));
				return s;

			case JsonToken.Float:
			case JsonToken.Boolean:
			case JsonToken.Null:
				return reader.Value;

			default:
				throw new ArgumentException("无效的 JSON：" + reader.TokenType);
			}
		}

		/// <summary>
		/// 日期写成自 1970-01-01 UTC 起的毫秒数；未指定时区的按本地时间算。
		/// </summary>
		private class DateConverter : JsonConverter {
			private readonly SerializationFormat format;

			public DateConverter(SerializationFormat format) {
				this.format = format;
			}

			public override bool CanConvert(Type objectType) {
				return objectType == typeof(DateTime) || objectType == typeof(DateTime?);
			}

			/// <summary>
			/// With reading off, the converter only affects output; incoming dates are handled by
			/// ReadValue.
			/// </summary>
			public override bool CanRead {
				get { return false; }
			}

			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
				// For example, midnight 1970-01-01 UTC is written as 0; fractions of a millisecond
				// are dropped by the cast.
				long ms = (long)(((DateTime)value).ToUniversalTime() - Epoch).TotalMilliseconds;
				// Written raw because new Date(...) is not valid JSON text, and the quoted form
				// must keep its \/ escapes as written.
				writer.WriteRawValue(format == SerializationFormat.JavaScript
					? "new Date(" + ms.ToString(CultureInfo.InvariantCulture) + ")"
					: "\"\\/Date(" + ms.ToString(CultureInfo.InvariantCulture) + ")\\/\"");
			}

			public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
				throw new NotSupportedException();
			}
		}
	}
}
