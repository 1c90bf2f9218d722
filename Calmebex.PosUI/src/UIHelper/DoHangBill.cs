/*
 * Hold/recall toggle on the retail screen. With rows in the grid, the bill is saved as a held bill
 * (SaveBill with 1) and the screen starts a new bill. With an empty grid, the held bills are
 * listed and the chosen one is loaded back. The state checks, the hold limit and the RetailVar
 * values written into and read back from the held bill link it to the same RetailVar state the
 * other retail helpers use.
 */
using System.Collections.Generic;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 挂单：有商品时把当前单据存为挂单（Draft=1），空单时列出挂单取回到界面
    /// </summary>
    static class DoHangBill
    {
        /// <summary>
        /// 本机的挂单数
        /// </summary>
        public static string GetHangBillCount()
        {
            // Returned as text; SaveHangBill converts it with Convert.ToInt32.
            return PosSaleBillManager.GetHangBillCount();
        }

        /// <summary>
        /// 挂单/取单
        /// </summary>
        internal static void HangBill(RetailForm retail)
        {
            if (retail.dgvMain.Rows.Count > 0)
                SaveHangBill(retail);
            else
                LoadHangBill(retail);
        }

        /// <summary>
        /// 当前单据存为挂单，界面开始新单
        /// </summary>
        private static void SaveHangBill(RetailForm retail)
        {
            // Only a bill being entered or under promotion can be held; a return, for example,
            // can't.
            if (RetailVar.RetailCurrState != RetailState.Write && RetailVar.RetailCurrState != RetailState.Promo)
            {
                retail.lblTip.Text = "当前状态下【挂单】功能无效！";
                return;
            }
            // 取回的挂单再挂起时改写原来那张，不占新的挂单数
            int max = PosComSysdataCache.MAXHangBillCount;
            // With a limit of 5 and 5 bills held, a new bill is blocked, but a recalled bill
            // (non-zero id) can still be held again.
            if (RetailVar.posBillNumberID == 0 && System.Convert.ToInt32(GetHangBillCount()) >= max)
            {
                retail.lblTip.Text = string.Format("挂单数已达到最大允许挂单数{0}，不能再挂单！", max);
                return;
            }
            // Starts from the form's own data, then sets these keys from RetailVar.
            IDictionary<string, object> paramDict = retail.UIData.SaveData();
            paramDict["PosBillNumberID"] = RetailVar.posBillNumberID;
            paramDict["BackBillnumberID"] = RetailVar.backBillNumberID;
            paramDict["BillType"] = (int)RetailVar.BillType;
            paramDict["VipCardID"] = RetailVar.VipCardId;
            // A bill without its own BID falls back to the configured BID.
            paramDict["BID"] = RetailVar.BID == 0 ? PosConfigInfo.BID : RetailVar.BID;
            paramDict["PromoRuleId"] = RetailVar.PromoRuleId;
            paramDict["PromotionMsg"] = RetailVar.PromotionMsg;
            paramDict["BillDescription"] = RetailVar.BillDescription;
            paramDict["CouponCode"] = retail.CouponCode ?? string.Empty;
            string result = PosSaleBillManager.SaveBill(1, paramDict);
            // Success is judged only by the result containing 成功; any other text is shown as the
            // message.
            if (result.IndexOf("成功") < 0)
            {
                retail.lblTip.Text = result;
                return;
            }
            retail.NewBill();
            retail.RefreshHangCount();
            retail.lblTip.Text = "挂单成功";
        }

        /// <summary>
        /// 选择挂单取回到界面
        /// </summary>
        private static void LoadHangBill(RetailForm retail)
        {
            // Recall is only allowed from an empty or writing state.
            if (RetailVar.RetailCurrState != RetailState.Empty && RetailVar.RetailCurrState != RetailState.Write)
            {
                retail.lblTip.Text = "当前状态下【取单】功能无效！";
                return;
            }
            // 挂单列表放在 RetailVar.HangBills 里，列表里删除的挂单也从中去掉
            RetailVar.HangBills.Clear();
            foreach (BillIndex b in PosSaleBillManager.GetBills(1))
                RetailVar.HangBills.Add(b);
            if (RetailVar.HangBills.Count == 0)
            {
                retail.lblTip.Text = "没有挂单";
                return;
            }
            BillIndex bill;
            using (HangBillForm form = new HangBillForm(RetailVar.HangBills))
            {
                form.ShowDialog();
                // The count is refreshed even when the dialog is cancelled, since held bills may
                // have been deleted from the list.
                retail.RefreshHangCount();
                bill = form.SelectedBill;
            }
            if (bill == null) return;
            DoFormData.doMainData(bill);
            if (!RetailVar.GetVipSuccess)
            {
                retail.lblTip.Text = "会员卡信息获取失败，取单失败";
                return;
            }
            DoFormData.doDetailData(bill.details);
            // A non-zero promotion rule from the recalled bill puts the screen into promotion
            // state.
            RetailVar.SetRetailCurrState(RetailVar.PromoRuleId == 0 ? RetailState.Write : RetailState.Promo);
            EditBillClass.UpdateMainFormGridRowIndex();
            EditBillClass.ReCalMoney(1);
            retail.DoChangeGrid();
            retail.lblTip.Text = string.Format("已取回挂单{0}", bill.BillCode);
        }
    }
}
