/*
 * Plain data holder for the values of a member's consumption message after checkout: card id,
 * totals, balances before and after, and BeforeCent/CurrentCent.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 结账后发给会员的消费短信内容
    /// </summary>
    public class VipSmsInfo
    {
        public int VipCardID { get; set; }
        public decimal TotalInMoney { get; set; }
        public decimal SaveInCzMoney { get; set; }
        public decimal VipBeforeMoney { get; set; }
        public decimal VipCurrentMoney { get; set; }
        public long BeforeCent { get; set; }
        public int CurrentCent { get; set; }
    }
}
