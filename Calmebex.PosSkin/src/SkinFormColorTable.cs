/*
 * Supplies the fixed colours SkinForm paints with: one for the caption fill and border, one for
 * the caption text. Both are static, so every instance returns the same values.
 */
using System.Drawing;

namespace Calmebex.PosSkin
{
    /// <summary>
    /// 皮肤配色：标题栏底色与标题栏上的文字颜色
    /// </summary>
    public class SkinFormColorTable
    {
        private static readonly Color _captionActive = Color.FromArgb(70, 153, 229);
        private static readonly Color _fore = Color.White;

        /// <summary>
        /// 活动窗体标题栏的颜色
        /// </summary>
        public Color CaptionActive
        {
            get { return _captionActive; }
        }

        /// <summary>
        /// 标题栏上的文字颜色
        /// </summary>
        public Color Fore
        {
            get { return _fore; }
        }
    }
}
