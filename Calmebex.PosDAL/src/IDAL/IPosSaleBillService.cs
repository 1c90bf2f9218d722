/*
 * Stores and queries till sale bills. Save, CheckBillCode and SetBillCodeSeed all take the same
 * flow-number configuration, so checking a code and setting the seed follow one numbering setup.
 * Other calls load details or payment accounts into a given BillIndex, list bills by draft flag,
 * delete or update one bill, and build summaries and reports over a time range.
 */
using Calmebex.PosModel;
using System;
using System.Collections.Generic;
using System.Data;


namespace Calmebex.PosDAL.IDAL
{
    public interface IPosSaleBillService
    {
        bool Save(BillIndex bill, PosFlowNoConfigModel flowNoModel);
        bool CheckBillCode(BillIndex bill, PosFlowNoConfigModel flowNoModel);
        void SetBillCodeSeed(PosFlowNoConfigModel flowNoModel);
        /// <summary>
        /// Both times bound the range, from startTime up to now.
        /// </summary>
        DataTable GetBillNumbers(DateTime startTime, DateTime now);
        /// <summary>
        /// Takes both the id and a bill instance and returns a BillIndex.
        /// </summary>
        BillIndex LoadBillDetail(string billNumberID, BillIndex bill);
        //获取单据付账方式信息
        BillIndex LoadBillAccout(string billNumberID, BillIndex bill);
        IList<BillIndex> GetBills(int draft);
        /// <summary>
        /// Both this call and UpdateState address one bill by its integer number id.
        /// </summary>
        bool DeleteBill(int posBillNumberID);
        void UpdateState(int posBillNumberID);

        /// <summary>
        /// 获取小结中的商品小计
        /// </summary>
        /// <returns></returns>
        List<DataTable> GetBillClassItems(DateTime startTime, DateTime now);

        /// <summary>
        /// Counts bills by type within the same start-to-now range as the other summary calls.
        /// </summary>
        DataTable BilltypeCount(DateTime startTime, DateTime now);

        /// <summary>
        /// excludeNow is passed as the reference time for finding the latest bill date.
        /// </summary>
        DateTime GetMaxBillDate(DateTime excludeNow);
        DataTable GetBillDetails(DateTime date, int eid);
        DataTable GetPtypeSaleDetails(DateTime date, int eid);

        /// <summary>
        /// In this range overload, byBillTime defaults to false when omitted.
        /// </summary>
        DataTable GetBillDetails(DateTime startDate, DateTime endDate, int eid, int saleeid, bool byBillTime = false);
        /// <summary>
        /// Adds user code and full name filters to the range query; byBillTime also defaults to
        /// false.
        /// </summary>
        DataTable GetPtypeSaleDetails(DateTime startdate, DateTime endDate, string usercode, string fullname, int eid, int saleeid, bool byBillTime = false);

        DataTable GetBillStocks(DateTime date);
        /// <summary>
        /// Returns the held-bill count as a string, not an int.
        /// </summary>
        string GetHangBillCount();

        /// <summary>
        /// 判断是否为停售商品
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        bool IsGoodStop(string pid);
        /// <summary>
        /// 判断商品是否存在
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        bool IsGoodsExists(string pid);

    }
}
