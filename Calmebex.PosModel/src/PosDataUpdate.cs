/*
 * Describes one download package; UpdateDateTime is an unparsed string, and nothing here keeps
 * TableNameList and TableName consistent.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 一个要下载的数据包
    /// </summary>
    public class PosDataUpdate
    {
        public int ID { get; set; }
        public string UpdateDateTime { get; set; }

        /// <summary>
        /// 逗号分隔的表名
        /// </summary>
        public string TableNameList { get; set; }

        public string TableName { get; set; }
        public string PackName { get; set; }
        public string HttpWebRequestUrl { get; set; }
    }
}
