using System;
using System.Windows.Forms;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 一次按键：键和修饰键（0 表示单键）。
    /// Used as the dictionary key of the registered hot keys, so two instances are equal when
    /// KeyCode and Modifier are; the display texts only describe the key.
    /// </summary>
    [Serializable]
    public class KeyDownField
    {
        public Keys KeyCode { get; set; }

        /// <summary>
        /// (int)Keys 修饰键
        /// </summary>
        public int Modifier { get; set; }

        /// <summary>
        /// 键的显示文字
        /// </summary>
        public string DisplayKey { get; set; }

        /// <summary>
        /// 组合键的显示文字，如 "Ctrl+1"
        /// </summary>
        public string AllDisplayKeys { get; set; }

        public override bool Equals(object obj)
        {
            KeyDownField other = obj as KeyDownField;
            if (other == null) return false;
            return KeyCode == other.KeyCode && Modifier == other.Modifier;
        }

        public override int GetHashCode()
        {
            return ((int)KeyCode * 397) ^ Modifier;
        }
    }
}
