namespace Calmebex.PosModel.Coupon
{
    /// <summary>
    /// 服务器返回的券码信息（PosCouponCodeService.GetCodeInfo/GetCodeInfoes）
    /// </summary>
    public class CouponCodeInfo
    {
        /// <summary>
        /// 券号
        /// </summary>
        public string code { get; set; }

        public int ctypeid { get; set; }

        /// <summary>
        /// 1 代金券，2 折扣券，3 兑换券
        /// </summary>
        public int coupontype { get; set; }

        public string couponname { get; set; }

        /// <summary>
        /// 代金券为金额，折扣券为折扣
        /// </summary>
        public decimal couponvalue { get; set; }

        /// <summary>
        /// 0 未使用，1 已使用
        /// </summary>
        public int couponstate { get; set; }

        /// <summary>
        /// 发券单号
        /// </summary>
        public string billcode { get; set; }

        public string createdate { get; set; }
        public string invaliddate { get; set; }
        public string remark { get; set; }
    }
}
