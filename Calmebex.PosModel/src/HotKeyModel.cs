using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 一个功能键的设置，以二进制序列化保存在程序目录的 keys 文件
    /// </summary>
    [Serializable]
    public class HotKeyModel
    {
        /// <summary>
        /// 功能名称
        /// </summary>
        public string FullName { get; set; }

        public KeyDownField KeysDown { get; set; }

        public HotKeyModel()
        {
            KeysDown = new KeyDownField();
        }
    }
}
