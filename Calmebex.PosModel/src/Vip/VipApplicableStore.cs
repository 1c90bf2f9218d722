/*
 * Holds one store that a membership card can apply to: the bool posckid holds its checked state,
 * stored next to posid and the warehouse ids and names.
 */
namespace Calmebex.PosModel.Vip
{
    /// <summary>
    /// 会员卡适用门店（服务器返回，供勾选）
    /// </summary>
    public class VipApplicableStore
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool posckid { get; set; }

        public int posid { get; set; }
        public string usercode { get; set; }
        public string fullname { get; set; }
        public int ktypeid { get; set; }
        public string kusercode { get; set; }
        public string kfullname { get; set; }
    }
}
