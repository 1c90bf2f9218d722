/*
 * Runs a coupon report built from the given query entity and returns a plain table.
 */
using Calmebex.PosModel.Coupon;
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface ICouponReportQuery
    {
        DataTable GetCouponReportData(CouponReportQueryEntity query);
    }
}
