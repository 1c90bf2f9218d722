namespace Calmebex.PosUI
{
    /// <summary>
    /// 通联（易支付）接口的常量，下载支付配置时写入
    /// </summary>
    public static class FyConstants
    {
        /// <summary>
        /// 终端IP
        /// </summary>
        public static string term_ip;
    }

    /// <summary>
    /// 明细行上的常量
    /// </summary>
    public static class EnumConstants
    {
        /// <summary>
        /// 明细的促销标志（promotype 列，保存为 BillDetail.PromoType）
        /// </summary>
        public static class PromoType
        {
            /// <summary>
            /// 临期特价（和其它按规则执行的促销一样为 2）
            /// </summary>
            public const int GoodsNearOutDateSpecialPrice = 2;
        }
    }
}
