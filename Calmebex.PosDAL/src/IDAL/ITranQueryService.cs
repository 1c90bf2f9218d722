/*
 * Supports receipt lookup. It finds the last, previous and next bill codes for one employee, bills
 * by query code, bill code lists filtered over a date range, a product's last sale and bill ids by
 * filter.
 */
using Calmebex.PosModel;
using System.Collections.Generic;
using System.Data;
namespace Calmebex.PosDAL.IDAL
{
    public interface ITranQueryService
    {
        DataTable GetLastBillCode(string eid);
        /// <summary>
        /// Previous and next both step from billNumberID within the given eid.
        /// </summary>
        DataTable GetPreBillCode(string billNumberID, string eid);
        DataTable GetNextBillCode(string billNumberID, string eid);
        //获取小票查询的小票信息, ref:BillQueryFrm.NewQuery()
        BillIndex GetBillIndex(string queryCode);
        /// <summary>
        /// Returns every matching bill for the query code rather than just one.
        /// </summary>
        IEnumerable<BillIndex> GetBillIndexs(string queryCode);
        //获取小票查询的小票信息, ref:BillQueryFrm.ReBuildForm()
        BillIndex GetBillIndex(string queryCode, string eid);
        /// <summary>
        /// The dates arrive as strings rather than DateTime values.
        /// </summary>
        DataTable GetBillCode(int queryType, string queryFilter, string eid,string startdate, string enddate);

        /// <summary>
        /// 查询某条商品上一次销售价格
        /// </summary>
        /// <param name="pid">商品pid</param>
        /// <returns></returns>
        BillIndex GetLastBillInfo(string pid);

        /// <summary>
        /// Maps bill ids to text, keyed by string, for the given filter.
        /// </summary>
        Dictionary<string, string> GetBillIds(string filter);
    }
}
