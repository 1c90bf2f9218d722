/*
 * Forwards deposit-bill operations to one IDepositBillService, which the factory creates when the
 * class is first used. Lookups that return a whole bill work in two steps. First the header is
 * found by bill code, then its details are loaded by the header's numeric id into that same
 * object. QueryBills repeats this for each bill matched by the goods, code and depositor filters.
 */
using System.Collections.Generic;
using System.Data;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 寄存单
    /// </summary>
    public static class DepositBillManager
    {
        private static IDepositBillService service = AbstractDALFactory<IDepositBillService>.ChooseFactory();

        public static bool SaveBill(DepositBillIndex bill)
        {
            return service.Save(bill);
        }

        public static bool IsExistDepositBill(string billcode)
        {
            return service.IsExistDepositBill(billcode);
        }

        /// <summary>
        /// 销售单中可寄存的商品明细
        /// </summary>
        public static DataTable GetSaleGoodsDetail(string billNumberID, string filter)
        {
            return service.GetSaleGoodsDetail(billNumberID, filter);
        }

        /// <summary>
        /// 一行销售明细的已售、已寄存、已取货数量；还没有寄存时为 null
        /// </summary>
        public static DataRow LoadDepositBillDetail(int posdetailid, int pid, int unitid)
        {
            DataTable dt = service.LoadDepositBillDetail(posdetailid, pid, unitid);
            // If the service returns several rows, only the first is used.
            return dt == null || dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        /// <summary>
        /// 单号包含 filter 的已完成销售单：PosBillNumberID → 单号
        /// </summary>
        public static Dictionary<string, string> GetSaleBillIds(string filter)
        {
            return service.GetSaleBillIds(filter);
        }

        /// <summary>
        /// 销售单及其明细；没有该单号时为 null
        /// </summary>
        public static BillIndex GetSaleBill(string billcode)
        {
            BillIndex bill = service.GetSaleBillIndex(billcode);
            // The id is passed as a string, and the caller gets whatever LoadSaleBillDetail
            // returns for the header passed in.
            return bill == null ? null : service.LoadSaleBillDetail(bill.PosBillNumberID.ToString(), bill);
        }

        /// <summary>
        /// 单号或寄存人包含 filter 的寄存单：DepositBillID → 单号
        /// </summary>
        public static Dictionary<string, string> GetBillIds(string filter)
        {
            return service.GetBillIds(filter);
        }

        /// <summary>
        /// 寄存单及其明细；没有该单号时为 null
        /// </summary>
        public static DepositBillIndex GetBill(string billcode)
        {
            DepositBillIndex bill = service.GetBillIndex(billcode);
            return bill == null ? null : service.LoadBillDetail(bill.DepositBillID.ToString(), bill);
        }

        /// <summary>
        /// 按商品、单号、寄存人查寄存单，只带商品匹配的明细
        /// </summary>
        public static List<DepositBillIndex> QueryBills(string goods, string billcode, string depositperson)
        {
            List<DepositBillIndex> bills = new List<DepositBillIndex>();
            // Each pair's Value is looked up as a bill code, and its Key is passed on as the id
            // for loading details.
            foreach (KeyValuePair<string, string> item in service.GetBillInfoWithFilter(goods, billcode, depositperson))
            {
                DepositBillIndex bill = service.GetBillIndex(item.Value);
                // Codes that no longer resolve to a header are skipped, so the list can be shorter
                // than the set of matches.
                if (bill != null)
                    bills.Add(service.LoadBillGoodsDetail(goods, billcode, depositperson, item.Key, bill));
            }
            return bills;
        }
    }
}
