namespace Calmebex.PosModel
{
    /// <summary>
    /// 当天钱箱现金（PosCashFlow）
    /// </summary>
    public class PosCashFlow
    {
        /// <summary>
        /// 日期 yyyy-MM-dd
        /// </summary>
        public string FlowDate { get; set; }

        public decimal CashTotal { get; set; }
    }
}
