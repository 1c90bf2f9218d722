/*
 * Report cell formatters: each turns a raw value into the value to output and may supply a cell
 * format string. DataFormatter provides the shared empty test, and every formatter here uses it to
 * map null, DBNull and "" to an empty string.
 */
using System;
using System.Collections.Generic;

namespace Galbenia.Common {
	/// <summary>
	/// 报表数据格式化：Format 把值转换为输出值，GetCustomFormat 给出单元格的自定义格式（没有时为 null）。
	/// </summary>
	public interface IDataFormatter {
		object Format(object value);

		string GetCustomFormat(object value);
	}

	public abstract class DataFormatter : IDataFormatter {
		public abstract object Format(object value);

		public virtual string GetCustomFormat(object value) {
			return null;
		}

		/// <summary>null、DBNull 和空字符串算空值。</summary>
		protected static bool GetIsEmpty(object value) {
			return value == null || value is DBNull || (value is string && ((string)value).Length == 0);
		}
	}

	/// <summary>
	/// 日期或日期时间列。
	/// </summary>
	public class DateTimeFormatter : DataFormatter {
		private readonly bool isDate;

		public DateTimeFormatter(bool isDate) {
			this.isDate = isDate;
		}

		public override object Format(object value) {
			// Non-empty values pass through unchanged; the date and date-time cases differ only in
			// the custom format.
			return GetIsEmpty(value) ? string.Empty : value;
		}

		public override string GetCustomFormat(object value) {
			// Values of any other type, date strings included, get no custom format.
			if (!(value is DateTime))
				return null;
			return isDate ? "yyyy-mm-dd" : "yyyy-mm-dd hh:mm:ss";
		}
	}

	/// <summary>
	/// 按“值:文字;值:文字”替换显示的列，如 "0:否;1:是"；没有对应文字时显示原值。
	/// </summary>
	public class ReplaceTextFormatter : DataFormatter {
		private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

		public ReplaceTextFormatter(string replaceText) {
			// Items without a colon or with an empty key are skipped. The text after the first
			// colon is kept whole, and a repeated key keeps its last text.
			foreach (string item in replaceText.Split(';')) {
				int i = item.IndexOf(':');
				if (i > 0)
					texts[item.Substring(0, i)] = item.Substring(i + 1);
			}
		}

		public override object Format(object value) {
			if (GetIsEmpty(value))
				return string.Empty;
			// Values are matched by their string form, so both the int 1 and the string "1" hit
			// the key "1".
			string key = Convert.ToString(value);
			string text;
			return texts.TryGetValue(key, out text) ? text : key;
		}
	}
}
