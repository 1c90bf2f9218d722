/*
 * Looks up sales bills for transaction queries. ITranQueryService finds bill index records or
 * bill-code tables. IPosSaleBillService then fills each found bill with its detail lines and
 * settlement accounts, and ChangeBillIndexFormate rounds the loaded amounts, quantities, prices,
 * discounts and taxes last. Table-returning lookups round their totalmoney and totalinmoney
 * columns in place. Both services are static fields chosen once by the factory and shared by every
 * call.
 */
using System.Collections.Generic;
using System.Data;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using Calmebex.AppUtils;
using Calmebex.Enums;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 交易查询管理
    /// </summary>
    public class TranQueryManager
    {
        private static ITranQueryService tranQueryService = AbstractDALFactory<ITranQueryService>.ChooseFactory();
        private static IPosSaleBillService posSaleBillService = AbstractDALFactory<IPosSaleBillService>.ChooseFactory();

        public static DataTable GetLastBillCode(string eid)
        {
            DataTable dt = tranQueryService.GetLastBillCode(eid);
            // A null table is returned as is, and the previous-bill and next-bill lookups below
            // follow the same rule.
            if (dt == null) return dt;
            foreach (DataRow row in dt.Rows)
            {
                // Both money columns are rounded to total precision in place, on the same table
                // the service returned.
                row["totalmoney"] = DigitUtils.ToTotal(row["totalmoney"]);
                row["totalinmoney"] = DigitUtils.ToTotal(row["totalinmoney"]);
            }

            return dt;
        }

        /// <summary>
        ///  根据输入的条码查询小票详情
        /// </summary>
        /// <param name="queryCode">输入的条码信息</param>
        /// <returns></returns>
        public static List<BillIndex> GetBillInfos(string queryCode)
        {
            List<BillIndex> listBillInfo = new List<BillIndex>();
          
                 List<BillIndex> bill_list = (List<BillIndex>) tranQueryService.GetBillIndexs(queryCode);
                for (int i = 0; i < bill_list.Count; i++)
	            {
                      var bill=bill_list[i];
                    var posBillNumberID = bill.PosBillNumberID.ToString();
                    // Bills whose PosBillNumberID text is empty are skipped and never reach the
                    // result list.
                    if (string.IsNullOrEmpty(posBillNumberID))
                    {
                    }
                    else
                    {
                        // 加载小票明细
                      bill = posSaleBillService.LoadBillDetail(posBillNumberID, bill);
                        // 加载结算方式
                      bill = posSaleBillService.LoadBillAccout(posBillNumberID, bill);
                      // Formatting runs after both loads because it also rounds the detail and
                      // account lists those loads fill.
                      ChangeBillIndexFormate(bill);
                      listBillInfo.Add(bill);
                    }
                  
	            }
                
         
                return listBillInfo;
            }
          

        //获取上一张票据的条码
        public static DataTable GetPreBillCode(string BillNumberID, string eid)
        {
            DataTable dt = tranQueryService.GetPreBillCode(BillNumberID, eid);
            if (dt == null) return dt;
            foreach (DataRow row in dt.Rows)
            {
                row["totalmoney"] = DigitUtils.ToTotal(row["totalmoney"]);
                row["totalinmoney"] = DigitUtils.ToTotal(row["totalinmoney"]);
            }
            return dt;
        }

        //获取下一张票据的条码
        public static DataTable GetNextBillCode(string BillNumberID, string eid)
        {
            DataTable dt = tranQueryService.GetNextBillCode(BillNumberID, eid);
            if (dt == null) return dt;
            foreach (DataRow row in dt.Rows)
            {
                row["totalmoney"] = DigitUtils.ToTotal(row["totalmoney"]);
                row["totalinmoney"] = DigitUtils.ToTotal(row["totalinmoney"]);
            }
            return dt;
        }

        //获取bill_index表信息
        public static BillIndex GetBillInfo(string queryCode)
        {
                BillIndex bill = new BillIndex();
                bill = tranQueryService.GetBillIndex(queryCode);
                var posBillNumberID = bill.PosBillNumberID.ToString();
                // Without a bill number, the index record is returned without loading details or
                // accounts and without rounding.
                if (string.IsNullOrEmpty(posBillNumberID)) return bill;

                // 加载小票明细
                bill = posSaleBillService.LoadBillDetail(posBillNumberID, bill);
                // 加载结算方式
                bill = posSaleBillService.LoadBillAccout(posBillNumberID, bill);

                ChangeBillIndexFormate(bill);
                return bill;
        }

        /// <summary>
        /// 根据过滤条件加载小票
        /// </summary>
        /// <param name="filter">过滤条件</param>
        /// <returns></returns>
        public static List<BillIndex> GetBillInfoListWithFilter(string filter)
        {
            Dictionary<string, string> dic = new Dictionary<string,string>();//存储键和值的键
            // When nothing matches, an empty list is returned, not null.
            List<BillIndex> list = new List<BillIndex>();
            dic = tranQueryService.GetBillIds(filter);//获取键 要查询的bill_index表的billnumberId查询字段
            // GetBillIds returns a dictionary whose "message" entry reads "empty" when nothing
            // matched. The indexer throws KeyNotFoundException if that entry is absent.
            if (dic["message"] == "empty")
            {
                return list;
            }
            else
            {
                BillIndex billIndex = new BillIndex();
                // Removing the message entry leaves only bills. In each pair, the key is the bill
                // number used to load details and accounts, and the value is the code passed to
                // GetBillIndex.
                dic.Remove("message");
                foreach (var id in dic)
                {
                    billIndex = new BillIndex();
                    // A fresh index is loaded for each pair, and its details and accounts are
                    // added before formatting. The result order follows the dictionary's
                    // enumeration.
                    billIndex = tranQueryService.GetBillIndex(id.Value);//获取bill_index表信息
                    billIndex = posSaleBillService.LoadBillDetail(id.Key, billIndex);//获取bill_detail表票据详情
                    billIndex = posSaleBillService.LoadBillAccout(id.Key, billIndex);//获取bill_accout表票据更多票据信息
                    ChangeBillIndexFormate(billIndex);//改变格式
                    list.Add(billIndex);
                }
            }
            return list;
        }

        /// <summary>
        /// Follows the same flow as the single-argument GetBillInfo, with the lookup narrowed by
        /// eid.
        /// </summary>
        public static BillIndex GetBillInfo(string queryCode, string eid)
        {
                BillIndex bill = new BillIndex();
                bill = tranQueryService.GetBillIndex(queryCode, eid);
                var posBillNumberID = bill.PosBillNumberID.ToString();
                if (string.IsNullOrEmpty(posBillNumberID)) return bill;
                // 加载小票明细
                bill = posSaleBillService.LoadBillDetail(posBillNumberID, bill);
                // 加载结算方式
                bill = posSaleBillService.LoadBillAccout(posBillNumberID, bill);
                ChangeBillIndexFormate(bill);
                return bill;
        }

        public static DataTable GetBillCode(int queryType, string queryFilter, string eid, string startdate, string enddate)
        {
            // Unlike the other table lookups, this result is returned without rounding any
            // columns.
            DataTable dt = tranQueryService.GetBillCode(queryType, queryFilter, eid, startdate, enddate);
            return dt;
        }

        /// <summary>
        /// 获取当前机器上一张票据
        /// </summary>
        /// <returns></returns>
        public static BillIndex GetLastBillInfo(string pid)
        {
                BillIndex bill = tranQueryService.GetLastBillInfo(pid);
                var posBillNumberID = bill.PosBillNumberID.ToString();
                // Besides an empty id, "0" also counts as no previous bill, and the unloaded
                // record is returned.
                if (string.IsNullOrEmpty(posBillNumberID) || posBillNumberID == "0") return bill;
                // 加载小票明细
                bill = posSaleBillService.LoadBillDetail(posBillNumberID, bill);
                // 加载结算方式
                bill = posSaleBillService.LoadBillAccout(posBillNumberID, bill);
                ChangeBillIndexFormate(bill);
                return bill;
        }

        //将从查询到的小票数据转换成想要的格式
        private static void ChangeBillIndexFormate(BillIndex bill)
        {
            // Rounds in place. A null bill is ignored, but details and accounts must be non-null
            // lists, since they are enumerated directly.
            if (bill == null) return;
            bill.TotalQty = DigitUtils.ToQty(bill.TotalQty);
            bill.TotalMoney = DigitUtils.ToTotal(bill.TotalMoney);
            bill.TotalInMoney = DigitUtils.ToTotal(bill.TotalInMoney);
            bill.VipBeforeMoney = DigitUtils.ToTotal(bill.VipBeforeMoney);
            bill.CashMoney = DigitUtils.ToTotal(bill.CashMoney);
            bill.ChangeMoney = DigitUtils.ToTotal(bill.ChangeMoney);
            bill.PreferenceMoney = DigitUtils.ToTotal(bill.PreferenceMoney);
            bill.PreMoney = DigitUtils.ToTotal(bill.PreMoney);
            bill.VipCurrentMoney = DigitUtils.ToTotal(bill.VipCurrentMoney);
            bill.SaveInCzMoney = DigitUtils.ToTotal(bill.SaveInCzMoney);
            foreach (var detail in bill.details)
            {
                detail.BackQty = DigitUtils.ToQty(detail.BackQty);
                detail.Qty = DigitUtils.ToQty(detail.Qty);
                detail.Discount = DigitUtils.ToDiscount(detail.Discount);
                detail.Price = DigitUtils.ToPrice(detail.Price);
                detail.RetailPrice = DigitUtils.ToPrice(detail.RetailPrice);
                detail.RetailTotal = DigitUtils.ToTotal(detail.RetailTotal);
                detail.Tax = DigitUtils.ToTax(detail.Tax);
                detail.Total = DigitUtils.ToTotal(detail.Total);
            }
            foreach (var account in bill.accounts)
            {
                account.ATotal = DigitUtils.ToTotal(account.ATotal);
                // A cash account whose rounded amount is 0 takes the bill's ChangeMoney, so with
                // ChangeMoney 5.00 a cash line of 0 becomes 5.00.
                if (account.Paystyle == "现金" && account.ATotal == 0) account.ATotal = bill.ChangeMoney;
            }

        }
    }
}
