/*
 * Carries one table's sync data and its settings.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 一张表的同步数据：下载的数据、目标表、写入字段和匹配字段
    /// </summary>
    public class SyncModel
    {
        /// <summary>
        /// Dt is null until a caller assigns it.
        /// </summary>
        public DataTable Dt { get; set; }

        public string TableName { get; set; }

        /// <summary>
        /// 数据包名，分包下载时用
        /// </summary>
        public string PackName { get; set; }

        public string UpdateTime { get; set; }

        /// <summary>
        /// 本地列名 → 下载数据的列名
        /// </summary>
        public Dictionary<Object, Object> SyncFields { get; set; }

        /// <summary>
        /// Like SyncFields, this dictionary has object keys and values; neither dictionary is
        /// created here, so both are null until assigned.
        /// </summary>
        public Dictionary<Object, Object> SyncWhereFields { get; set; }
    }
}
