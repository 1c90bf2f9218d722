/*
 * Plain data holders for a printable bill. ReportField pairs a display label with a data-field
 * key, MasterField adds one already formatted string value, and DetailData carries a row count
 * plus rows as string maps.
 */
using System.Collections.Generic;

namespace Calmebex.PosUI.NewPrint
{
    /// <summary>
    /// 单据的字段
    /// </summary>
    public class ReportField
    {
        public string name;             //字段名。
        public string dataField;        //实际字段。
        public ReportField(string name, string dataField)
        {
            this.name = name;
            this.dataField = dataField;
        }
    }

    /// <summary>
    /// 主字段
    /// </summary>
    public class MasterField : ReportField
    {
        public string value;            //字段的值
        public MasterField(string name, string dataField, string value)
            : base(name, dataField)
        {
            this.value = value;
        }
    }

    /// <summary>
    /// 明细数据。
    /// </summary>
    public class DetailData
    {
        public int itemCount;                                   //数据集条数。
        /// <summary>
        /// Each dictionary is one detail row, keyed the same way as the detail columns.
        /// </summary>
        public IList<IDictionary<string, string>> itemList;    //单据列表
    }

}
