using Calmebex.Enums;
using System.Collections.Generic;

namespace Calmebex.AppUtils.Hook
{
    /// <summary>
    /// 快捷键管理中心
    /// </summary>
    public class ShortCenter
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ShortCenter() { _keys = new List<ShortKey>(); }

        #region 单例
        /// <summary>
        /// 单例实例
        /// </summary>
        static ShortCenter _instance = new ShortCenter();

        /// <summary>
        /// 类静态方法
        /// 返回快捷键中心对象
        /// </summary>
        public static ShortCenter Instance
        {
            // One shared instance is created when the class loads, yet the public constructor
            // still allows separate registries.
            get { return _instance; }
        }
        #endregion

        /// <summary>
        /// 列表集合
        /// </summary>
        List<ShortKey> _keys;
        /// <summary>
        /// 注册的快捷键名称列表
        /// </summary>
        public List<ShortKey> Keys
        {
            get { return _keys; }
            // The setter replaces the whole list, so keys held only in the old list are no longer
            // reachable through Instance.
            set { _keys = value; }
        }
    }
}
