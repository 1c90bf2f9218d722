using Calmebex.Enums;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 一笔付款
    /// </summary>
    public class BalanceResult
    {
        public PayStyle Style { get; set; }
        public string STyleName { get; set; }

        /// <summary>
        /// 入账科目ID
        /// </summary>
        public int ATypeID { get; set; }

        public decimal Money { get; set; }

        /// <summary>
        /// 付款备注（如支付单号），没有时为空串：交班、日结只统计 PosMulAccount.comment 不为 NULL 的付款
        /// </summary>
        public string ReMark { get; set; } = string.Empty;

        public bool CanReplace { get; set; }

        /// <summary>
        /// -1 表示不是会员卡付款
        /// </summary>
        public int VipCardId { get; set; }

        public string VipCardCode { get; set; }
        public int VipCardTypeId { get; set; }
        public bool VipCardIsJf { get; set; }
        public decimal VipTotal { get; set; }
        public decimal VipBeforeMoney { get; set; }

        /// <summary>
        /// 卡上总积分
        /// </summary>
        public decimal BeforeCent { get; set; }

        /// <summary>
        /// 积分抵现金额
        /// </summary>
        public decimal CentToMoney { get; set; }
    }
}
