namespace Calmebex.PosUI.NewPrint
{
    /// <summary>
    /// 明细字段（列名、明细数据里的键）
    /// </summary>
    public class DetailField : ReportField
    {
        /// <summary>
        /// This adds no members. Its dataField names the key that is looked up in each entry of the
        /// detail item list.
        /// </summary>
        public DetailField(string name, string dataField)
            : base(name, dataField)
        {
        }
    }

    /// <summary>
    /// 打印的单据：报表名、主字段、明细字段和明细数据，序列化成 JSON 交给打印机（Calmebex.Printer.BillPrint）排版
    /// </summary>
    public class BillData
    {
        public string reportName;           //报表名（打印配置文件名）
        public int reportNumber;            //报表编号，-1 为默认
        public MasterField[] masterFields;  //主字段
        public DetailField[] detailFields;  //明细字段
        public DetailData detailData;       //明细数据
    }
}
