using System;
using System.Windows.Forms;

namespace Calmebex.AppUtils.Hook
{
    /// <summary>
    /// 通用快捷键
    /// </summary>
    public class ShortKey
    {
        /// <summary>
        /// 按键
        /// </summary>
        private Calmebex.Enums.CommonKey _key;

        /// <summary>
        /// 功能键
        /// 默认没有
        /// </summary>
        private Keys _controlKey = Keys.None;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ShortKey() { }

        /// <summary>
        /// 快捷键
        /// </summary>
        public Calmebex.Enums.CommonKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// 功能键
        /// </summary>
        public Keys ControlKey
        {
            // Defaults to Keys.None, so a shortcut needs no modifier unless one is set.
            get { return _controlKey; }
            set { _controlKey = value; }
        }

        /// <summary>
        /// 快捷新，执行方法，快捷键按钮需要实现的方法
        /// </summary>
        public event EventHandler ExecuteEvent;
        /// <summary>
        /// 触发事件
        /// </summary>
        public void DoEvent()
        {
            // Nothing happens without subscribers. Otherwise handlers run synchronously on the
            // caller's thread, with this ShortKey as sender.
            if (ExecuteEvent != null)
                ExecuteEvent(this, new EventArgs());
        }
    }
}
