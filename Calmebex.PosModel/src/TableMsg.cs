namespace Calmebex.PosModel
{
    /// <summary>
    /// 要下载的一张表
    /// </summary>
    public class TableMsg
    {
        /// <summary>
        /// 服务器上的表名
        /// </summary>
        public string CacheKey { get; set; }

        /// <summary>
        /// 本地表名，决定用哪个模型转换
        /// </summary>
        public string tableName { get; set; }

        public string TableSize { get; set; }
    }
}
