/*
 * Carries the filter values for a coupon report query, with no validation.
 */
namespace Calmebex.PosModel.Coupon
{
    /// <summary>
    /// 优惠券报表查询条件
    /// </summary>
    public class CouponReportQueryEntity
    {
        /// <summary>
        /// startdate and enddate are plain strings, so their format and order are not checked here.
        /// </summary>
        public string startdate { get; set; }
        public string enddate { get; set; }

        /// <summary>
        /// 0 全部
        /// </summary>
        public int coupontype { get; set; }

        public string couponusercode { get; set; }
    }
}
