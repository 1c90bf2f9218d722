/*
 * Passes a coupon report query to a directly created service and returns its table as is.
 */
using System.Data;
using Calmebex.PosDAL.Sqllit ; 
using Calmebex.PosModel;
using Calmebex.AppUtils;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel.Coupon;

namespace Calmebex.PosBLL
{
    public class PosCouponReportQuery
    {
        private static ICouponReportQuery Service=new CouponReportQueryService();

        public static DataTable Query(CouponReportQueryEntity query)
        {
            return Service.GetCouponReportData(query);
        }
    }
}
