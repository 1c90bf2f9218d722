/*
 * Feeds bill upload. It fetches sale or deposit bills given a count and updates their state from a
 * string of bill ids. It also counts pending bills and reads details and payment accounts for each
 * bill.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IPosBillUpLoadService
    {
        DataSet GetPosBill(int count);
        DataSet GetDepositBill(int count);
        void UpdateBillState(string billnumberids);
        void UpdateDepositBillState(string billnumberids);
        int GetNeedUpdateCount();
        int GetReleaseMacNeedUpdateCount();
        int GetReleaseDepositBillNeedUpdateCount();
        DataTable GetPosBillDetail(int billNumberID);
        DataTable GetDepositBillDetail(int DepositBillID);
        DataTable GetPosBillMultAccount(int billNumberID);
    }
}
