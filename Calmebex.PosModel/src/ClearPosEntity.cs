/*
 * Holds one shift-handover record as plain settable properties with no logic; the money totals are
 * decimals that read as 0 until a caller sets them.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 交班单（PosClearBill）
    /// </summary>
    public class ClearPosEntity
    {
        public int EID { get; set; }
        public string Usercode { get; set; }
        public string Employee { get; set; }
        /// <summary>
        /// StartTime and EndTime are plain strings, so nothing here checks their format or that
        /// EndTime comes after StartTime.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string PosNumber { get; set; }
        public string PosFullName { get; set; }
        public string Shift { get; set; }
        /// <summary>
        /// IsClear is an int rather than a bool, so any integer can be stored in it.
        /// </summary>
        public int IsClear { get; set; }
        public decimal TotalMoney { get; set; }
        public decimal PreferenceMoney { get; set; }
        public decimal PreMoney { get; set; }
        public decimal TotalInMoney { get; set; }
        public decimal ChangeMoney { get; set; }
        public decimal saveinczmoney { get; set; }
        public decimal InMoney { get; set; }
        public decimal OutMoney { get; set; }
        public decimal DifferenceMoney { get; set; }
        /// <summary>
        /// The amounts from here down are set one by one; nothing here makes them add up to
        /// TotalMoney or TotalInMoney.
        /// </summary>
        public decimal CashMoney { get; set; }
        public decimal BankMoney { get; set; }
        public decimal CreditMoney { get; set; }
        public decimal VipCardMoney { get; set; }
        public decimal VipCardChargeMoney { get; set; }
        public decimal WxpayMoney { get; set; }
        public decimal AlipayMoney { get; set; }
        public decimal AllInpayMoney { get; set; }
        public decimal JFPayMoney { get; set; }
        public decimal DealBTypeMoney { get; set; }
        public decimal CouponPayMoney { get; set; }
        public decimal CouponOutMoney { get; set; }
        public decimal CustomPay1Money { get; set; }
        public decimal CustomPay2Money { get; set; }
    }
}
