/*
 * Fetches per-account totals for the given bill numbers and time from a factory-chosen data
 * service, and rounds each row's sumtotal column in place before returning the table.
 */
namespace Calmebex.PosBLL
{
    using System.Data;
    using Calmebex.PosDAL.IDAL;
    using Calmebex.PosDAL;
    using Calmebex.PosDAL.DALFactory;
    using Calmebex.PosModel;
    using Calmebex.Enums;
    using System;
    using System.Collections.Generic;
    using Calmebex.AppUtils;

    public class PosMulAccountBLL
    {
        private static IPosMulAccount mulAccount = AbstractDALFactory<IPosMulAccount>.ChooseFactory();

        public static DataTable GetCollectData(DateTime now, List<int> numbers)
        {
            DataTable statisticsMulAccount = mulAccount.GetCollectDataByBills(now, numbers);
            // A null result is returned as null, so callers must check it before reading rows.
            if (statisticsMulAccount == null) return null;
            foreach (DataRow row in statisticsMulAccount.Rows)
            {
                // The sum is rounded and keeps its sign, so a -12.50 total for returns is
                // shown as -12.50.
                row["sumtotal"] = DigitUtils.ToTotal(row["sumtotal"]);
            }

            return statisticsMulAccount;

        }
    }
}
