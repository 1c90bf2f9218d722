/*
 * Records and queries stored-value card recharges through a factory-chosen service, filling open
 * query bounds and passing the other calls straight through.
 */
namespace Calmebex.PosBLL
{
    using Calmebex.PosDAL.IDAL;
    using Calmebex.PosDAL;
    using Calmebex.PosDAL.DALFactory;
    using Calmebex.PosModel;
    using System;
    using System.Collections.Generic;
    using Calmebex.AppUtils;

    public class VipCardChargeRecordManager
    {
        private static IVipCardRechargeRecordService Service = AbstractDALFactory<IVipCardRechargeRecordService>.ChooseFactory();

        /// <summary>
        /// 添加储值卡充值记录
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public static bool Add(VipCardRechargeRecord record)
        {
            return Service.Add(record);
        }

        public static List<VipCardRechargeRecord> Query(int eid, DateTime? startTime = null, DateTime? endTime = null)
        {
            // A missing start or end widens the range to DateTime.MinValue or DateTime.MaxValue,
            // so Query(eid) passes the widest possible range.
            if (startTime == null) startTime = DateTime.MinValue;
            if (endTime == null) endTime = DateTime.MaxValue;

            return Service.Query(eid, startTime.Value, endTime.Value);
        }


        /// <summary>
        /// Both money lookups take only a start time and pass it to the service unchanged.
        /// </summary>
        public static decimal getVipCardCheckOutMoney(int eid, DateTime startTime)
        {
            return Service.getVipCardCheckOutMoney(eid, startTime);
        }

        public static decimal getVipCardPerMoney(int eid, DateTime startTime)
        {
            return Service.getVipCardPerMoney(eid, startTime);
        }
    }
}
