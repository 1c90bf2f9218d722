/*
 * Manages ledgers: the current one and the full list, changing and checking an operator's
 * password, and clearing data older than a number of days with a record of the last clear time.
 */
using Calmebex.PosModel;
using System.Collections.Generic;

namespace Calmebex.PosDAL.IDAL
{
    public interface IPosZTInfo
    {
        SqlStringJoin ColumnJoin { get; }
        PosZTInfoModel GetCurrentLedger();
        List<PosZTInfoModel> GetAllLedger();
        void ModflyPassword(Operator _operator);
        bool ValidatePassword(Operator _operator);

        /// <summary>
        /// BeforeDays sets how many days back the clear reaches.
        /// </summary>
        bool DataClear(int BeforeDays);

        string GetLastClearTime();

        void WriteLastClearTime();
    }
}
