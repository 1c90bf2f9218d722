namespace Calmebex.PosModel.Coupon
{
    /// <summary>
    /// 服务器返回的券码信息；调用方只取回对象，不读写成员
    /// </summary>
    public class CouponCodeInfo
    {
    }
}
