/*
 * Builds model objects for a batch of bills read from the upload service. It turns the header rows
 * into models, then runs one query per bill for its detail rows and, for POS bills, a second for
 * its payment rows. Rows whose bill id matches the header are attached, with quantities, prices
 * and totals normalized through DigitUtils. The update methods pass bill-id strings on to the
 * service to change bill state, and the count methods return counts from the service.
 */
using System.Collections.Generic;
using System.Data;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.AppUtils;

namespace Calmebex.PosBLL
{
    public class PosBillUpLoadManager
    {
        private static IPosBillUpLoadService UpLoaddService = AbstractDALFactory<IPosBillUpLoadService>.ChooseFactory();
        /// <summary>
        /// count goes straight to the service to size the batch, and the first table of the
        /// returned DataSet holds the headers.
        /// </summary>
        public static List<DepositBillIndex> GetDepositBill(int count)
        {
            List<DepositBillIndex> depositBillList = new List<DepositBillIndex>();
            DataSet ds = UpLoaddService.GetDepositBill(count);
            DataTable dtdepositbill = ds.Tables[0];
            // The empty list built above is replaced here. A null from DataTableToModel is
            // returned as is.
            depositBillList=dtdepositbill.DataTableToModel<DepositBillIndex>();

            if (depositBillList == null)
                return depositBillList;

            foreach (DepositBillIndex item in depositBillList)
            {
                // One detail query per header, so a batch of n bills costs n+1 queries.
                DataTable dtdt = UpLoaddService.GetDepositBillDetail(item.DepositBillID);
                List<DepositBillDetail> dtList = dtdt.DataTableToModel<DepositBillDetail>();
                foreach (DepositBillDetail detail in dtList)
                {
                    // Only rows carrying this header's DepositBillID are attached.
                    if (detail.DepositBillID == item.DepositBillID)
                    {
                        item.details.Add(detail);
                    }
                }
            }

            return depositBillList;
        }

        public static List<BillIndex> GetPosBill(int count)
        {
            List<BillIndex> posBillList = new List<BillIndex>();
            DataSet ds = UpLoaddService.GetPosBill(count);
            DataTable dtBill = ds.Tables[0];
            posBillList=dtBill.DataTableToModel<BillIndex>();

            if (posBillList == null)
                return posBillList;

            foreach (BillIndex item in posBillList)
            {
                // BeforeCent is forced to 0 on every bill, whatever value was stored.
                item.BeforeCent = 0;
                item.TotalQty = DigitUtils.ToQty(item.TotalQty);
                item.TotalMoney = DigitUtils.ToTotal(item.TotalMoney);
                item.TotalInMoney = DigitUtils.ToTotal(item.TotalInMoney);
                item.VipBeforeMoney = DigitUtils.ToTotal(item.VipBeforeMoney);
                item.CashMoney = DigitUtils.ToTotal(item.CashMoney);
                item.ChangeMoney = DigitUtils.ToTotal(item.ChangeMoney);
                item.PreferenceMoney = DigitUtils.ToTotal(item.PreferenceMoney);
                item.PreMoney = DigitUtils.ToTotal(item.PreMoney);
                item.VipCurrentMoney = DigitUtils.ToTotal(item.VipCurrentMoney);
                // Two extra queries per bill, so n bills cost 2n+1 round trips.
                DataTable dtdt = UpLoaddService.GetPosBillDetail(item.PosBillNumberID);
                DataTable dtma = UpLoaddService.GetPosBillMultAccount(item.PosBillNumberID);
                List<BillDetail> dtList = dtdt.DataTableToModel<BillDetail>();
                // 没有付款的单据（应收为0）没有付款行：表转实体集合得 null
                List<BillAccout> dmList = dtma.DataTableToModel<BillAccout>() ?? new List<BillAccout>();
                foreach (BillDetail detail in dtList)
                {

                    // Details are attached only when their BillNumberId equals this bill's id, and
                    // each field is normalized in place before adding.
                    if (detail.BillNumberId == item.PosBillNumberID)
                    {
                        detail.BackQty = DigitUtils.ToQty(detail.BackQty);
                        detail.Qty = DigitUtils.ToQty(detail.Qty);
                        detail.Discount = DigitUtils.ToDiscount(detail.Discount);
                        detail.Price = DigitUtils.ToPrice(detail.Price);
                        detail.RetailPrice = DigitUtils.ToPrice(detail.RetailPrice);
                        detail.RetailTotal = DigitUtils.ToTotal(detail.RetailTotal);
                        detail.Tax = DigitUtils.ToTax(detail.Tax);
                        detail.Total = DigitUtils.ToTotal(detail.Total);
                        item.details.Add(detail);
                    }
                }
                foreach (BillAccout model in dmList)
                {
                    if (model.BillNumberId == item.PosBillNumberID)
                    {
                        // On payment rows only ATotal is normalized.
                        model.ATotal = DigitUtils.ToTotal(model.ATotal);
                        item.accounts.Add(model);
                    }
                }

            }

            return posBillList;
        }

        /// <summary>
        /// billnumberids is passed through as one string, and its layout is whatever the service
        /// expects.
        /// </summary>
        public static void UpdateBillState(string billnumberids)
        {
            UpLoaddService.UpdateBillState(billnumberids);
        }

        public static void UpdateDepositBillState(string billnumberids)
        {
            UpLoaddService.UpdateDepositBillState(billnumberids);
        }

        public static int GetNeedUpdateCount()
        {
            return UpLoaddService.GetNeedUpdateCount();
        }

        public static int GetReleaseMacNeedUpdateCount()
        {
            return UpLoaddService.GetReleaseMacNeedUpdateCount();
        }

        public static int GetReleaseDepositBillNeedUpdateCount()
        {
            return UpLoaddService.GetReleaseDepositBillNeedUpdateCount();
        }
    }
}
