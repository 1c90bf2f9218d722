/*
 * Holds one membership-card top-up bill: header amounts, its payment accounts, and totals for each
 * payment method.
 */
using System;
using System.Collections.Generic;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 会员卡充值单（VipChargeIndex）；各 *Total 是营业汇总里按付款方式累计的金额
    /// </summary>
    public class VipCardChargeIndex
    {
        public int BillNumberID { get; set; }
        public DateTime BillDate { get; set; }
        public DateTime BillTime { get; set; }
        public string VipCardCode { get; set; }
        public int Eid { get; set; }
        /// <summary>
        /// ChargeMoney, CheckOutMoney, ChangeMoney, PreMoney and PrefrenceMoney are stored
        /// separately; nothing here derives one from another.
        /// </summary>
        public decimal ChargeMoney { get; set; }
        public decimal CheckOutMoney { get; set; }
        public decimal ChangeMoney { get; set; }
        public decimal PreMoney { get; set; }
        public decimal PrefrenceMoney { get; set; }

        /// <summary>
        /// 付款账户
        /// </summary>
        public List<VipChargeAccount> Accounts { get; set; }

        /// <summary>
        /// The totals below start at 0, and nothing here fills them from Accounts, which itself
        /// stays null until assigned.
        /// </summary>
        public decimal CashTotal { get; set; }
        public decimal BankTotal { get; set; }
        public decimal DealBTypeTotal { get; set; }
        public decimal AliPayTotal { get; set; }
        public decimal AllInPayTotal { get; set; }
        public decimal WxTotal { get; set; }
        public decimal JFTotal { get; set; }
        public decimal CustomPay1Money { get; set; }
        public decimal CustomPay2Money { get; set; }
    }
}
