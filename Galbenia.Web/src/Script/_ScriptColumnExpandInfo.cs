/*
 * Copies a ColumnExpandInfo into public lowercase fields returned to the script side, and refuses
 * one without a Name. The three lists are assigned by reference, not copied.
 */
using System;
using System.Collections.Generic;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 返回给脚本端的列展开信息
    /// </summary>
    public sealed class _ScriptColumnExpandInfo
    {
        public string name;
        public IList<string> captions;
        public IList<string> dataFields;
        public IList<string> reportFields;

        internal _ScriptColumnExpandInfo(ColumnExpandInfo info)
        {
            if (string.IsNullOrEmpty(info.Name))
            {
                throw new ArgumentException("列展开的接口实现中要求提供 Name 值");
            }

            name = info.Name;
            captions = info.Captions;
            dataFields = info.DataFields;
            reportFields = info.ReportFields;
        }
    }
}
