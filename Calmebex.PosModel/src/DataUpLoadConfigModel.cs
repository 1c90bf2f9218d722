/*
 * Upload settings marked [Serializable] for binary storage; renaming or retyping a property can
 * stop settings saved earlier from loading.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 单据上传设置，以二进制序列化保存在 Data/DataUpLoadConfig
    /// </summary>
    [Serializable]
    public class DataUpLoadConfigModel
    {
        public bool AutoUpdate { get; set; }
        public int WaitMinutes { get; set; }
        public bool prompt { get; set; }
    }
}
