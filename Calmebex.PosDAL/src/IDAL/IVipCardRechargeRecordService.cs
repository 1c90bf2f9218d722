/*
 * Records VIP card recharges, lists them for each employee and time range, and totals amounts
 * since a start time.
 */
using System;
using System.Collections.Generic;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    public interface IVipCardRechargeRecordService
    {
        bool Add(VipCardRechargeRecord record);
        List<VipCardRechargeRecord> Query(int eid, DateTime startTime, DateTime endTime);

        decimal getVipCardCheckOutMoney(int eid, DateTime startTime);
        decimal getVipCardPerMoney(int eid, DateTime startTime);
    }
}
