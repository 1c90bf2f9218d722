/*
 * Adds a VIP card charge bill and lists the charge bills for one employee between two times.
 */
using System;
using System.Collections.Generic;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    public interface IVipCardChargeIndexService
    {
        void Add(VipCardChargeIndex bill);

        List<VipCardChargeIndex> Query(int eid, DateTime startTime, DateTime endTime);
    }
}
