/*
 * One payment-account line of a sale bill, held as settable properties with no logic. Many of its
 * fields share names with BalanceResult's payment fields.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 销售单付款账户（PosMulAccount）
    /// </summary>
    public class BillAccout
    {
        public int BillNumberId { get; set; }
        public int Billtype { get; set; }
        public int ATypeID { get; set; }
        public string Paystyle { get; set; }
        public string FullName { get; set; }
        public string UserCode { get; set; }
        public decimal ATotal { get; set; }
        public decimal Rate { get; set; }
        public decimal TotalMoney { get; set; }
        public string Comment { get; set; }
        public int yhType { get; set; }
        public string CouponCode { get; set; }
        public int VipCardID { get; set; }
        public string VipCardCode { get; set; }
        public decimal VipTotal { get; set; }
        public decimal VipBeforeMoney { get; set; }
        public bool VipCardIsJf { get; set; }
        public int VipCardTypeId { get; set; }
        /// <summary>
        /// This is a long here, whereas BalanceResult.BeforeCent is a decimal, so copying between
        /// the two needs a conversion.
        /// </summary>
        public long BeforeCent { get; set; }
        public decimal CentToMoney { get; set; }
    }
}
