/*
 * Hosts the checkout buttons of the retail screen: settle, return goods, cash drawer, reprint of
 * the last bill and peripheral setup. Settle and return hand over to DoBalance and DoBuyBack. The
 * drawer and reprint handlers first check state, configuration or permission, then catch any
 * exception, so a hardware or print failure is logged and shown in lblTip instead of leaving the
 * form.
 */
using System;
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI.NewPrint.Print;
using Calmebex.PosUI.UIHelper;
using Calmebex.Printer;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售页面的结算、退货、开钱箱、打印上一单、POS外设配置
    /// </summary>
    public partial class RetailForm
    {
        /// <summary>
        /// 结算
        /// </summary>
        partial void Do_Balance()
        {
            DoBalance.Balance();
        }

        /// <summary>
        /// 退货
        /// </summary>
        partial void Do_btnReturnGoods()
        {
            DoBuyBack.BuyBack(this);
        }

        /// <summary>
        /// 开钱箱
        /// </summary>
        partial void Do_OpenCashBox()
        {
            // While in Balance state the drawer button does nothing, not even a tip.
            if (RetailVar.RetailCurrState == RetailState.Balance)
                return;
            // An empty or "0" Type in the POS_DRAWER section of the POS ini counts as no drawer
            // configured.
            string type = BillPrint.PosIni.ReadValue("POS_DRAWER", "Type");
            if (type == "" || type == "0")
            {
                lblTip.Text = "没有设置钱箱，请在【POS外设配置】中设置";
                return;
            }
            try
            {
                new PrintUtils().OpenMoneyBox();
                Log.InfoFormat("操作员【{0}】于【{1}】打开钱箱", UserInfo.FullName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                lblTip.Text = "钱箱已打开";
            }
            catch (Exception ex)
            {
                Log.Error("打开钱箱失败", ex);
                lblTip.Text = "打开钱箱失败：" + ex.Message;
            }
        }

        /// <summary>
        /// 打印上一单：当前收银员最近保存的一张小票
        /// </summary>
        partial void Do_btnPrintLastBill()
        {
            // HasLimit is checked for the logged-in operator first; Authority is asked only when
            // that fails.
            if (!Limit.HasLimit(OperatorLimit.LIMIT_NPOS_UPBILLPRINT) && !Authority(OperatorLimit.LIMIT_NPOS_UPBILLPRINT))
                return;
            // The last bill is looked up by the logged-in operator's EID; a null result or a
            // PosBillNumberID of 0 or less both mean there is nothing to print.
            BillIndex bill = TranQueryManager.GetLastBillInfo(UserInfo.EID.ToString());
            if (bill == null || bill.PosBillNumberID <= 0)
            {
                lblTip.Text = "没有可以打印的小票";
                return;
            }
            try
            {
                PrintBill.PrintSaleBill(bill, false);
                lblTip.Text = string.Format("小票【{0}】打印完毕", bill.BillCode);
            }
            catch (Exception ex)
            {
                Log.Error("打印上一单失败", ex);
                lblTip.Text = "小票打印出现异常：" + ex.Message;
            }
        }

        /// <summary>
        /// POS外设配置（打印机、钱箱、客显）
        /// </summary>
        partial void Do_btnPosPeripheral()
        {
            new PrintUtils().OpenConfigForm();
        }
    }
}
