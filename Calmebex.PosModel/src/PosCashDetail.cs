namespace Calmebex.PosModel
{
    /// <summary>
    /// 钱箱存取明细（PosCashDetail）
    /// </summary>
    public class PosCashDetail
    {
        /// <summary>
        /// 发生时间 yyyy-MM-dd HH:mm:ss；也写进交班记录的起止时间
        /// </summary>
        public string Datetime { get; set; }

        /// <summary>
        /// 日期 yyyy-MM-dd
        /// </summary>
        public string FlowDate { get; set; }

        public decimal Total { get; set; }
        public int EID { get; set; }
        public int OperatorID { get; set; }
        public int Type { get; set; }
        public string Comment { get; set; }
    }
}
