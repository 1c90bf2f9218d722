/*
 * Passes POS sync operations to a service object chosen once by the DAL factory. ExecDateDiff
 * returns only the milliseconds part of the gap between two times, as a string.
 */
using System;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosModel;

namespace Calmebex.PosBLL
{
    public static class SyncModelManager
    {
        private static ISyncModelService syncModelService = AbstractDALFactory<ISyncModelService>.ChooseFactory();

        public static void SysncPosData(SyncModel Model)
        {
            DateTime newer = DateTime.Now;
            syncModelService.SysncPosData(Model);
            DateTime older = DateTime.Now;
        }

        public static string ExecDateDiff(DateTime dateBegin, DateTime dateEnd)
        {
            TimeSpan ts1 = new TimeSpan(dateBegin.Ticks);
            TimeSpan ts2 = new TimeSpan(dateEnd.Ticks);
            // Duration makes the argument order irrelevant. The result is the Milliseconds
            // component (0 to 999), not the total, so a gap of 1.25 seconds gives "250".
            TimeSpan ts3 = ts1.Subtract(ts2).Duration();
            return (ts3.Milliseconds).ToString();
        }

        public static void AddSyncPosData(Calmebex.PosModel.SyncModel Model)
        {
            syncModelService.AddSyncPosData(Model);
        }
        public static void DeleteOldData()
        {
            syncModelService.DeleteOldData();
        }
    }
}
