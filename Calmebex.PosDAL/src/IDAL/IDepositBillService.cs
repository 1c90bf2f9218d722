/*
 * Saves and reads deposit bills: listing them by a draft flag, loading details into a given bill,
 * and finding ids by filters. The order-cancel group finds the linked sale bill and loads deposit
 * and pick-up lines for each detail, product and unit.
 */
using System.Collections.Generic;
using System.Data;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    public interface IDepositBillService
    {
        bool Save(DepositBillIndex bill);

        /// <summary>
        /// draft is an int flag, not a bool, and it selects which bills are listed.
        /// </summary>
        IList<DepositBillIndex> GetBills(int draft);

        /// <summary>
        /// Takes both the id and a bill instance and returns a DepositBillIndex.
        /// </summary>
        DepositBillIndex LoadBillDetail(string billNumberID, DepositBillIndex bill);

        DataTable GetDepositGoodsDetail(string billNumberID, string filter);

        DataTable GetSaleGoodsDetail(string billNumberID, string filter);

        bool IsExistDepositBill(string billcode);

        Dictionary<string, string> GetBillIds(string filter);

        DepositBillIndex GetBillIndex(string queryCode);

        /// <summary>
        /// Takes three separate string filters and returns string-to-string pairs.
        /// </summary>
        Dictionary<string, string> GetBillInfoWithFilter(string goods, string billcode, string depositperson);

        #region 取消订单
        Dictionary<string, string> GetSaleBillIds(string filter);

        BillIndex GetSaleBillIndex(string queryCode);

        BillIndex LoadSaleBillDetail(string billNumberID, BillIndex bill);

        DataTable LoadDepositBillDetail(int posdetailid, int pid, int unitid);

        /// <summary>
        /// Needs the bill number id as well as the detail, product and unit ids, unlike the
        /// deposit-line lookup above.
        /// </summary>
        DataTable LoadPickUpBillDetail(int billnumberid, int posdetailid, int pid, int unitid);

        DepositBillIndex LoadBillGoodsDetail(string goods, string billcode, string depositperson, string billNumberID, DepositBillIndex bill);        
        #endregion
    }
}
