/*
 * Holds one product's stock figures as returned data.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 服务器返回的商品库存
    /// </summary>
    public class GoodsStockInfo
    {
        public int ptypeid { get; set; }
        public string pusercode { get; set; }
        public string pfullname { get; set; }
        /// <summary>
        /// qty is nullable, so a missing quantity stays null instead of 0, and callers must handle
        /// null before doing arithmetic.
        /// </summary>
        public decimal? qty { get; set; }
        public string customitemid { get; set; }
        public string customitemfrom { get; set; }
        public int iscombined { get; set; }
    }
}
