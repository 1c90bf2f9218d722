namespace Calmebex.PosModel.Coupon
{
    /// <summary>
    /// 优惠券单流水号设置：当天还没有流水种子时从 FlowNoStartVal 开始
    /// </summary>
    public class CouponBillFlowNoConfig
    {
        /// <summary>
        /// 退券单单号中的类型字（发券单固定用 YHCK）
        /// </summary>
        public string CouponString { get; set; }

        public int FlowNoStartVal { get; set; }

        public CouponBillFlowNoConfig()
        {
            CouponString = "YHTK";
            FlowNoStartVal = 1;
        }
    }
}
