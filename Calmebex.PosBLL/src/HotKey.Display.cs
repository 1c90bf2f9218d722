/*
 * Builds the display text of a key combination from its modifier flags and its key code.
 */
namespace Calmebex.PosBLL
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// 热键的显示文字
    /// </summary>
    public partial class HotKey
    {
        /// <summary>
        /// 键的显示文字：修饰键在前，用“+”连接，Control 显示为 Ctrl；主键盘数字键 D0-D9 显示为 0-9，
        /// 其它键用其 Keys 名称（如 F5、NumPad1）。例：Ctrl+1
        /// </summary>
        private string GetDisplayKey(Keys key)
        {
            List<string> names = new List<string>();
            if ((key & Keys.Control) == Keys.Control) names.Add(GetControlName("Control"));
            if ((key & Keys.Alt) == Keys.Alt) names.Add("Alt");
            if ((key & Keys.Shift) == Keys.Shift) names.Add("Shift");

            // Masks off the modifier bits, so a modifier-only combination such as Alt alone yields
            // just "Alt".
            Keys code = key & Keys.KeyCode;
            // Top-row digits are shown by their offset from D0, so D7 gives "7"; Keys.None adds
            // nothing.
            if (code >= Keys.D0 && code <= Keys.D9)
                names.Add(((int)(code - Keys.D0)).ToString());
            else if (code != Keys.None)
                names.Add(code.ToString());
            return string.Join("+", names.ToArray());
        }
    }
}
