/*
 * Error type for XML serialization that carries a line and column, plus two attributes for the
 * serializer: one to skip a property and one giving its default value.
 */
using System;

namespace Galbenia.Serialization.Xml {
	/// <summary>
	/// XML 序列化/反序列化的错误，带出错的行号和列号（未知时为 0）。
	/// </summary>
	public class XmlSerializerException : Exception {
		public XmlSerializerException(string message, int lineNumber, int linePosition)
			: base(message) {
			LineNumber = lineNumber;
			LinePosition = linePosition;
		}

		/// <summary>
		/// Line and column stay 0 unless set afterwards; the message is the inner exception's.
		/// </summary>
		public XmlSerializerException(Exception innerException)
			: base(innerException.Message, innerException) {
		}

		public int LineNumber { get; set; }

		public int LinePosition { get; set; }

		public override string Message {
			// Every message, including the one ToString prints, ends with the position, for
			// example "bad value（行 3，列 7）".
			get { return string.Format("{0}（行 {1}，列 {2}）", base.Message, LineNumber, LinePosition); }
		}
	}

	/// <summary>
	/// 序列化时不写出该属性。
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class XmlIgnoreAttribute : Attribute {
	}

	/// <summary>
	/// 属性的默认值：等于默认值时不写出，没有写出时读回默认值。
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class DefaultValueAttribute : Attribute {
		private readonly object value;

		public DefaultValueAttribute(object value) {
			this.value = value;
		}

		public object Value {
			get { return value; }
		}
	}
}
