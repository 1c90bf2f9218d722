/*
 * Records and queries VIP card charge bills through a data service created once by
 * AbstractDALFactory. Add stamps the bill's time and business date before saving it.
 */
namespace Calmebex.PosBLL
{
    using System;
    using System.Collections.Generic;
    using Calmebex.PosModel;
    using Calmebex.PosDAL.DALFactory;
    using Calmebex.PosDAL.IDAL;

    public class VipCardChargeIndexManager
    {
        static IVipCardChargeIndexService Service = AbstractDALFactory<IVipCardChargeIndexService>.ChooseFactory();
        public static void Add(VipCardChargeIndex bill)
        {
            bool isMonthEnd;
            // BillTime is the wall-clock time, while BillDate comes from the month-end
            // business-date calculation; the month-end flag is ignored.
            bill.BillTime = DateTime.Now;
            bill.BillDate = PosMonthEndConfigManager.GetBuisnessDate(System.DateTime.Now, out isMonthEnd);
            Service.Add(bill);
        }
        public static List<VipCardChargeIndex> Query(int eid, DateTime? startTime = null, DateTime? endTime = null)
        {
            // A missing bound becomes the earliest or latest DateTime, so omitting both queries
            // the enterprise's full history.
            if (startTime == null)
            {
                startTime = DateTime.MinValue;
            }
            if (endTime == null)
            {
                endTime = DateTime.MaxValue;
            }
            return Service.Query(eid, startTime.Value, endTime.Value);
        }

    }
}
