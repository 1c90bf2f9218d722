using System.Text;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 拼音码：汉字取拼音首字母（按GB2312一级汉字的区位），其他字符原样保留
    /// </summary>
    public static class PyCodeUtils
    {
        private static readonly int[] areaStarts = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
        private const string letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <param name="text">文字</param>
        /// <param name="toLower">是否小写</param>
        /// <param name="maxLength">最大长度，0 为不限</param>
        public static string GetPinyinCode(string text, bool toLower, int maxLength)
        {
            var sb = new StringBuilder();
            Encoding gb = Encoding.GetEncoding("GB2312");
            foreach (char c in text ?? "")
            {
                // Checked before each character, so the result is never longer than maxLength.
                if (maxLength > 0 && sb.Length >= maxLength) break;
                // ASCII characters are kept and upper-cased, so "a1" gives "A1".
                if (c < 0x80) { sb.Append(char.ToUpper(c)); continue; }
                byte[] b = gb.GetBytes(c.ToString());
                // Anything that encodes to fewer than two bytes is dropped.
                if (b.Length < 2) continue;
                int code = b[0] * 256 + b[1];
                // Each of the 23 letters owns the range from its start up to the next start. A
                // code before the first start or at or past the last start gets no letter.
                for (int i = areaStarts.Length - 2; i >= 0; i--)
                {
                    if (code >= areaStarts[i] && code < areaStarts[i + 1]) { sb.Append(letters[i]); break; }
                }
            }
            return toLower ? sb.ToString().ToLower() : sb.ToString();
        }
    }
}
