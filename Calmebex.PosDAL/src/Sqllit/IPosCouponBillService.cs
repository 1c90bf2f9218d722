/*
 * Saves coupon bills and lists them for each employee and time range. It also issues bill-number
 * seeds from a coupon flow-number configuration, checks a coupon's category, and checks whether
 * the coupon has left stock on this till.
 */
using Calmebex.PosModel;
using Calmebex.PosModel.Coupon;
using System;
using System.Collections.Generic;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// Sqllite
    /// </summary>
    public interface IPosCouponBillService
    {
        bool Save(CouponBillIndex bill);

        List<CouponBillIndex> Query(int eid, DateTime startTime, DateTime endTime);

        /// <summary>
        /// isBackBill defaults to false, so callers must pass true explicitly for back bills.
        /// </summary>
        int GetBillCodeSeed(CouponBillFlowNoConfig flowNo, bool isBackBill = false);

        /// <summary>
        /// 检查优惠券类别
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="typeid"></param>
        /// <returns></returns>
        bool IsApplyStype(string sid, string typeid);

        /// <summary>
        /// 本机的优惠券单据里这张券是否已出库（出库多于退库）
        /// </summary>
        bool IsCouponOut(string couponCode);
    }
}
