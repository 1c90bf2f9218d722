/*
 * Writes numbers in Chinese uppercase numerals, either as a money amount in yuan, jiao and fen or
 * as a plain number with a decimal point. Format rounds first, then splits off the sign, the
 * integer part and the fraction digits. ToUpper spells the integer part in groups of four digits.
 */
using System;
using System.Text;

namespace Galbenia.Common {
	/// <summary>
	/// 数字大写方式。
	/// </summary>
	public enum NumberUpperCaseKind {
		None = 0,
		/// <summary>金额大写：壹佰贰拾叁元肆角伍分</summary>
		Money = 1,
		/// <summary>数字大写：壹佰贰拾叁点肆伍</summary>
		Number = 2
	}

	/// <summary>
	/// 把数字写成中文大写。
	/// </summary>
	public class NumberUpperCaseFormatter : DataFormatter {
		private const string Digits = "零壹贰叁肆伍陆柒捌玖";
		private static readonly string[] Units = { "", "拾", "佰", "仟" };
		private static readonly string[] Groups = { "", "万", "亿", "万亿" };

		private readonly int decimalDigits;
		private readonly NumberUpperCaseKind kind;

		public NumberUpperCaseFormatter(int decimalDigits, NumberUpperCaseKind kind) {
			this.decimalDigits = decimalDigits;
			this.kind = kind;
		}

		public override object Format(object value) {
			if (GetIsEmpty(value))
				return string.Empty;

			decimal d = Convert.ToDecimal(value);
			// Money always uses two decimals; otherwise the configured count is used, with
			// negative counts treated as 0.
			int digits = kind == NumberUpperCaseKind.Money ? 2 : Math.Max(decimalDigits, 0);
			d = Math.Round(d, digits, MidpointRounding.AwayFromZero);
			string sign = d < 0 ? "负" : string.Empty;
			d = Math.Abs(d);
			decimal integer = decimal.Truncate(d);
			// Formats the fractional part as "0.xx" and drops the leading "0." to keep only the
			// digits. At least one digit is produced so the indexing below stays valid; with 0
			// decimals the later Substring(0, 0) discards it.
			string fraction = (d - integer).ToString("0." + new string('0', Math.Max(digits, 1))).Substring(2);

			if (kind == NumberUpperCaseKind.Money) {
				int jiao = fraction[0] - '0', fen = fraction[1] - '0';
				StringBuilder sb = new StringBuilder(sign);
				// The integer part and 元 are written when the integer is non-zero or the amount is
				// whole. So 0 gives 零元整, 0.5 gives 伍角 with no 元, and 123.45 gives 壹佰贰拾叁元肆角伍分.
				if (integer > 0 || (jiao == 0 && fen == 0))
					sb.Append(ToUpper(integer)).Append('元');
				if (jiao == 0 && fen == 0)
					return sb.Append('整').ToString();
				if (jiao > 0)
					sb.Append(Digits[jiao]).Append('角');
				else if (integer > 0)
					sb.Append('零');
				if (fen > 0)
					sb.Append(Digits[fen]).Append('分');
				return sb.ToString();
			}

			string result = sign + ToUpper(integer);
			// Trailing zeros are dropped: 1.50 with 2 decimals reads 壹点伍, and 2.00 gets no 点 part
			// at all.
			fraction = fraction.Substring(0, digits).TrimEnd('0');
			if (fraction.Length > 0) {
				StringBuilder sb = new StringBuilder(result).Append('点');
				foreach (char c in fraction)
					sb.Append(Digits[c - '0']);
				result = sb.ToString();
			}
			return result;
		}

		/// <summary>整数部分，如 10005 → 壹万零伍。</summary>
		private static string ToUpper(decimal integer) {
			string s = integer.ToString("0");
			if (s == "0")
				return "零";
			StringBuilder sb = new StringBuilder();
			bool zero = false, groupHasDigit = false;
			for (int i = 0; i < s.Length; i++) {
				int d = s[i] - '0';
				int pos = s.Length - 1 - i;
				// A zero is only remembered here; a single 零 is written before the next non-zero
				// digit, and never at the start.
				if (d == 0) {
					zero = true;
				}
				else {
					if (zero && sb.Length > 0)
						sb.Append('零');
					zero = false;
					groupHasDigit = true;
					sb.Append(Digits[d]).Append(Units[pos % 4]);
				}
				// At the end of each four-digit group the group unit is added only if the group
				// held a non-zero digit, so 100000000 gives 壹亿 with no 万. Groups beyond 亿 all use
				// 万亿.
				if (pos % 4 == 0) {
					if (groupHasDigit && pos > 0)
						sb.Append(Groups[Math.Min(pos / 4, Groups.Length - 1)]);
					groupHasDigit = false;
				}
			}
			return sb.ToString();
		}
	}
}
