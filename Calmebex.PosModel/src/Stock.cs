/*
 * Holds one warehouse row with a numeric kid, a string ktypeid, stypeid and sid; nothing checks
 * these ids against each other.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 仓库（Stock），从服务器下载后按属性名同步到本地表
    /// </summary>
    public class Stock
    {
        public int kid { get; set; }
        public string usercode { get; set; }
        public string fullname { get; set; }
        public string ktypeid { get; set; }
        public string stypeid { get; set; }
        public int sid { get; set; }
    }
}
