/*
 * Plain data holder for one stored-value card recharge: pay style, charged, checkout and pre
 * amounts, charge time, card code and Eid, with no behaviour.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 储值卡充值记录（VipCardRechargeRecord）
    /// </summary>
    public class VipCardRechargeRecord
    {
        public int PaySTyle { get; set; }
        public decimal ChargeMoney { get; set; }
        public decimal CheckOutMoney { get; set; }
        public decimal PreMoney { get; set; }
        public DateTime ChargeTime { get; set; }
        public string VipCardCode { get; set; }
        public int Eid { get; set; }
    }
}
