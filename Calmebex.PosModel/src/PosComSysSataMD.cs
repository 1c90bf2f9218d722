/*
 * Holds general front-end settings as plain properties.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 前台常规设置（PosComSysdata）；可空的项没有设置时由调用方取默认值
    /// </summary>
    public class PosComSysSataMD
    {
        /// <summary>
        /// These first five settings are nullable, so an unset value stays null rather than 0;
        /// callers must use their own default when HasValue is false.
        /// </summary>
        public decimal? PromptMoney { get; set; }
        public int? MAXHangBillCount { get; set; }
        public int? PromptDelayDays { get; set; }
        public int? PtypeCount { get; set; }
        public int? AllowTransferGoods { get; set; }
        /// <summary>
        /// The remaining int flags and the two bools are not nullable, so an unset flag reads as 0
        /// or false and looks the same as one that was turned off.
        /// </summary>
        public int ForceInOutMoney { get; set; }
        public int AllowModifyQty { get; set; }
        public int IfLogBill { get; set; }
        public int IfLogCash { get; set; }
        public bool showyuandan { get; set; }
        public bool IsOpenBox { get; set; }
        public int IfAutoClear { get; set; }
        public int ForceScanCode { get; set; }
        public int UseScoreNotScore { get; set; }
        public int InputCardPassword { get; set; }
        public int HideDayBalanceTotal { get; set; }
        public int NotShowClearposMoney { get; set; }
        public int DefaultPrint { get; set; }
    }
}
