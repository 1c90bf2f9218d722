/*
 * Holds one warehouse to choose from; kdeleted is an int flag, not a bool.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 服务器返回的仓库，供选择仓库
    /// </summary>
    public class StockInfo
    {
        public int ktypeid { get; set; }
        public string kusercode { get; set; }
        public string kfullname { get; set; }
        public int kdeleted { get; set; }
        public int sid { get; set; }
    }
}
