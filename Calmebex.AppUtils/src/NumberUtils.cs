using System;

namespace Calmebex.AppUtils
{
    public static class NumberUtils
    {
        /// <summary>
        /// 四舍五入到 digits 位小数
        /// </summary>
        public static decimal Round(decimal value, int digits)
        {
            // Midpoints round away from zero: 2.345 at 2 digits gives 2.35, and -2.345 gives
            // -2.35.
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }
    }
}
