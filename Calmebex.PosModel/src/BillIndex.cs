using System;
using System.Collections.Generic;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 销售单表头（PosSaleBillIndex）
    /// Public fields, not properties: DataAssembly fills the bill from the screen data through
    /// GetFields(), and needs the two list fields named exactly "details" and "accounts".
    /// </summary>
    public class BillIndex
    {
        public int PosBillNumberID;
        public int BackBillnumberID;
        public int BillType;
        public string BillCode;
        public DateTime BillDate;
        public DateTime BillTime;
        public int SID;
        public int BID;
        public int KID;
        public int POSID;
        public int EID;
        public int VipCardID;
        public string VipCardCode;
        public string VipCardBname;
        public decimal TotalQty;
        public decimal DisCount;
        public decimal TotalMoney;
        public decimal PreferenceMoney;
        public decimal PreMoney;
        public decimal TotalInMoney;
        public decimal CashMoney;
        public decimal ChangeMoney;
        public decimal SaveInCzMoney;
        public long BeforeCent;
        public int CurrentCent;
        public decimal VipBeforeMoney;
        public decimal VipCurrentMoney;
        public int Draft;
        public int PromoRuleId;
        public string PromoIDs;
        public string PromotionMsg;
        public int BuyBackType;
        public string BillDescription;
        public string CouponCode;
        public int IfCouponDiscount;
        public bool IsMulAccountPay;
        public string Guid;

        /// <summary>
        /// 商品明细
        /// </summary>
        public List<BillDetail> details = new List<BillDetail>();

        /// <summary>
        /// 付款账户
        /// </summary>
        public List<BillAccout> accounts = new List<BillAccout>();
    }
}
