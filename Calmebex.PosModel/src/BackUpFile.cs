/*
 * Describes one backup in four strings. The Serializable attribute allows the binary
 * serialization, so renaming a property can break reading BackUpInfo files written before.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 数据备份说明，以二进制序列化写在备份目录的 BackUpInfo 文件
    /// </summary>
    [Serializable]
    public class BackUpFile
    {
        public string backUpTime { get; set; }
        public string backUpType { get; set; }
        public string Operator { get; set; }
        public string PosInfoId { get; set; }
    }
}
