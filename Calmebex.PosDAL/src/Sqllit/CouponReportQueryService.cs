/*
 * Lists coupons issued at this till, joining each Coupon_OutBill_Pos row to its bill in
 * Coupon_BillIndex_Pos and renaming the columns to the report's names. A bill is kept when the day
 * part of its billdate lies between startdate and enddate, both ends included, and a coupontype of
 * 0 means every type.
 */
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel.Coupon;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 本机发出的优惠券（Coupon_OutBill_Pos），列与服务器端优惠券报表相同
    /// </summary>
    public class CouponReportQueryService : ICouponReportQuery
    {
        public DataTable GetCouponReportData(CouponReportQueryEntity query)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@startdate", query.startdate);
                db.AddParameter("@enddate", query.enddate);
                db.AddParameter("@coupontype", query.coupontype);
                // The code is matched as a substring; an empty or null couponusercode gives %%,
                // which with ifnull matches every coupon, including those with no code.
                db.AddParameter("@couponusercode", "%" + query.couponusercode + "%");
                return db.ExecuteDataTable(@"SELECT o.CouponCode AS couponusercode,i.billcode AS BILLCODE,o.CouponType AS ncoupontype,o.CouponValue,
                        o.outdate AS createdate,o.invalidDate AS InvalidDate,o.comment AS remark
                    FROM Coupon_OutBill_Pos o
                    INNER JOIN Coupon_BillIndex_Pos i ON i.BillnumberId=o.BillnumberId
                    WHERE date(i.billdate)>=date(@startdate) AND date(i.billdate)<=date(@enddate)
                        AND (@coupontype=0 OR o.CouponType=@coupontype) AND ifnull(o.CouponCode,'') LIKE @couponusercode
                    ORDER BY i.BillnumberId,o.id");
            }
        }
    }
}
