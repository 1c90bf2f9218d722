/*
 * Entry points for printing receipts. The sale receipt lets printer exceptions reach its caller,
 * while the clear-shift and points-to-stored-value bills go through Print<T>, which logs the error
 * and shows a message instead.
 */
using System;
using System.Collections.Generic;
using Calmebex.AppUtils.Logging;
using Calmebex.MessageBoxForm;
using Calmebex.PosModel;
using Calmebex.PosUI.NewPrint.Print;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 打印小票、交班单、积分转储值单
    /// </summary>
    public static class PrintBill
    {
        /// <summary>
        /// 打印零售小票；isOpen 为 true 时先开钱箱。打印机出错时抛出异常，由结算提示到交易查询中重打。
        /// </summary>
        public static void PrintSaleBill(BillIndex bill, bool isOpen)
        {
            // Nothing is caught here, so a printing failure propagates to the settlement code.
            SaleBillPrint print = new SaleBillPrint();
            print.GetData(bill);
            print.PosPrint(isOpen);
        }

        /// <summary>
        /// 打印交班单
        /// </summary>
        public static void PrintClearPosBill(ClearPosEntity entity)
        {
            Print(new PosClearPrint(), entity);
        }

        /// <summary>
        /// 打印积分转储值单
        /// </summary>
        public static void PrintVipCentToMoneyBill(Dictionary<string, object> bill)
        {
            Print(new VipCentToMoneyPrint(), bill);
        }

        /// <summary>
        /// GetData must run before PosPrint so the json is filled. Passing false never opens the
        /// cash drawer for these bills.
        /// </summary>
        private static void Print<T>(Print<T> print, T data)
        {
            try
            {
                print.GetData(data);
                print.PosPrint(false);
            }
            catch (Exception ex)
            {
                Log.Error("小票打印失败", ex);
                ExtMessageBox.Show("小票打印出现异常：" + ex.Message, "打印提示");
            }
        }
    }
}
