/*
 * Holds the totals of one settlement together with its list of payments. The constructor creates
 * an empty Result list, so callers can add payments at once without a null check.
 */
using System.Collections.Generic;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 结算结果：各项金额和每一笔付款
    /// </summary>
    public class BalanceContext
    {
        public decimal TotalInMoney { get; set; }
        public decimal CashMoney { get; set; }
        public decimal ChangeMoney { get; set; }
        public decimal PreMoney { get; set; }
        public decimal PrefrenceMoney { get; set; }
        public decimal SaveInCzMoney { get; set; }
        public decimal VipCardMoney { get; set; }

        /// <summary>
        /// 付款明细
        /// </summary>
        public List<BalanceResult> Result { get; set; }

        public BalanceContext()
        {
            Result = new List<BalanceResult>();
        }
    }
}
