/*
 * Prepares numbers for export in two steps. Format rounds a value to decimalDigits fixed places,
 * or to at most decimalScale places, and divides percents by 100. GetCustomFormat then builds the
 * matching Excel number format for the resulting decimal. Empty values become empty strings, and
 * strings pass through unchanged.
 */
using System;
using Galbenia.Common;

namespace Galbenia.Web.UI.Report {
	internal class NumberFormatter : DataFormatter {
		private int decimalDigits;
		private int decimalScale;
		private bool displayThousandSeperator;
		private bool isPercent;

		public NumberFormatter(int decimalDigits, int decimalScale, bool displayThousandSeperator, bool isPercent) {
			this.decimalDigits = decimalDigits;
			this.decimalScale = decimalScale;
			this.displayThousandSeperator = displayThousandSeperator;
			this.isPercent = isPercent;
		}

		public override object Format(object value) {
			if (GetIsEmpty(value)) {
				return string.Empty;
			} else if (value.GetType() == typeof(string)) {
				return value;
			} else {
				// 要先取小数点位数，以使计算为最新小数位
				decimal d = Convert.ToDecimal(value);

				if (d != 0) {
					string format = null;
					if (decimalDigits > 0) {
						format = "0." + new string('0', decimalDigits);
					} else if (decimalScale > 0) {
						format = "0." + new string('#', decimalScale);
					}

					if (format != null) {
						// Rounding goes through text. For example, 1.23456 with decimalDigits 2
						// becomes "1.23" and is parsed back as 1.23.
						d = decimal.Parse(d.ToString(format));
					}
				}

				if (isPercent) {
					// Percent values arrive as whole percents, so 12.5 becomes 0.125, which the %
					// format displays as 12.5%.
					d /= (decimal)100;
				}

				return d;
			}
		}

		public override string GetCustomFormat(object value) {
			// Only decimals get a format; every other type returns null and keeps the cell's
			// default format.
			if (value == null || value.GetType() != typeof(decimal)) {
				return null;
			}

			decimal d = (decimal)value;
			string format = null;

			if (d != 0) {
				string seperator = displayThousandSeperator ? "0,0." : "0.";
				if (decimalDigits > 0) {
					format = seperator + new string('0', decimalDigits);
				} else if (decimalScale > 0 && HasDecimal(d)) {
					format = seperator + new string('#', decimalScale);
				}
			} else {
				format = "0";
			}

			if (isPercent) {
				if (format == null) {
					// A percent with no other format gets "#%".
					format = "#";
				}
				format += "%";
			}

			return format;
		}
		
		private bool HasDecimal(decimal d) {
			if (isPercent) {
				d *= (decimal)100; // 0.01%
			}

			string s = d.ToString();
			int i = s.IndexOf('.');
			int m = s.Length;

			// No point, or a point as the last character, means there is no fraction. Otherwise,
			// any nonzero digit after the point counts as one.
			if (i < 0 || i == m - 1) {
				return false;
			}

			for (int n = i + 1; n < m; n++) {
				if (s[n] != '0') {
					return true;
				}
			}

			return false;
		}
	}
}
