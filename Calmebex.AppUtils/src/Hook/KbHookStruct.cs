using System.Runtime.InteropServices;

namespace Calmebex.AppUtils.Hook
{
    /// <summary>
    /// Fields are marshalled from native memory in this declared order, so reordering or resizing
    /// them changes what is read.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct KbHookStruct
    {
        /// <summary>
        /// 按键虚拟码
        /// </summary>
        public int vkCode;
        /// <summary>
        /// 硬件扫描码
        /// </summary>
        public int scanCode;
        /// <summary>
        /// 事件标记
        /// </summary>
        public int flags;
        /// <summary>
        /// 事件时间戳
        /// </summary>
        public int time;
        /// <summary>
        /// 信息相关的附加信息
        /// </summary>
        public int dwExtraInfo;
    }
}
