/*
 * Holds the retail screen's shared state in static members: the current and previous screen state,
 * the operation step, the bill being entered, the member card and the hung bills. State changes go
 * through SetRetailCurrState, which raises PropertyChanged so the screen can refresh its tip.
 * ReSetAllVar clears the bill and card fields and ends by setting the state to Empty, so handlers
 * run after every field is cleared. Because everything is static, every form in the process reads
 * and writes the same values.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosModel;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售状态改变事件参数
    /// </summary>
    public class RetailStateEventArgs
    {
        public RetailStateEventArgs(RetailState state)
        {
            CurrentStateValue = state;
        }

        /// <summary>
        /// 改变后的状态
        /// </summary>
        public RetailState CurrentStateValue { get; private set; }
    }

    /// <summary>
    /// 零售状态改变事件
    /// </summary>
    public delegate void RetailStateChangeEventHandler(RetailStateEventArgs e);

    /// <summary>
    /// 零售界面的当前状态和当前单据的变量（一单结束或退出登录时 ReSetAllVar）
    /// </summary>
    public static class RetailVar
    {
        #region 状态

        /// <summary>
        /// The field is private and written only by SetRetailCurrState, so every state change
        /// passes through the notification path.
        /// </summary>
        private static RetailState retailCurrState = RetailState.Empty;

        /// <summary>
        /// 当前状态
        /// </summary>
        public static RetailState RetailCurrState
        {
            get { return retailCurrState; }
        }

        /// <summary>
        /// 上一个状态（进入修改数量等临时状态前的状态）
        /// </summary>
        public static RetailState PreviousState { get; set; }

        /// <summary>
        /// 状态改变事件
        /// </summary>
        public static event RetailStateChangeEventHandler PropertyChanged;

        /// <summary>
        /// 设置当前状态，记下上一个状态并通知界面
        /// </summary>
        public static void SetRetailCurrState(RetailState state)
        {
            // PreviousState moves only on a real change. Going from Empty to a state A sets
            // PreviousState to Empty, and setting A again keeps it at Empty instead of overwriting
            // it with A. The event is raised in both cases.
            if (state != retailCurrState)
                PreviousState = retailCurrState;
            retailCurrState = state;
            OnStateTipChanged();
        }

        /// <summary>
        /// 重新显示当前状态
        /// </summary>
        public static void OnStateTipChanged()
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list, even if a handler unsubscribes in between.
            RetailStateChangeEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(new RetailStateEventArgs(retailCurrState));
        }

        /// <summary>
        /// 当前操作步骤（FastEidtStep、AnyTimeEidtStep 等）
        /// </summary>
        public static object Steps { get; set; }

        /// <summary>
        /// 上一个操作步骤
        /// </summary>
        public static object PreviousSteps { get; set; }

        /// <summary>
        /// 退货方式
        /// </summary>
        public static BuyBackSteps BuyBackType { get; set; }

        /// <summary>
        /// 录入方式（条码/编码）
        /// </summary>
        public static InputCodeType inputCodeType = InputCodeType.BarCode;

        /// <summary>
        /// 客显
        /// </summary>
        public static Peripheral.PerInterface perInterface = new Peripheral.PerInterface();

        /// <summary>
        /// 本币名称（付款提示前缀）
        /// </summary>
        public static string CurrencyName = string.Empty;

        /// <summary>
        /// 已挂的单据
        /// </summary>
        public static List<BillIndex> HangBills = new List<BillIndex>();

        #endregion

        #region 当前单据

        /// <summary>
        /// The fields below describe the bill being entered, and ReSetAllVar returns them to these
        /// starting values.
        /// </summary>
        public static BillType BillType = BillType.Retail;
        public static int posBillNumberID;
        public static int backBillNumberID;
        public static int BID;
        public static decimal PromoRuleId;
        public static string PromoIDs = string.Empty;
        public static string PromoName = string.Empty;
        public static string PromotionMsg = string.Empty;
        public static string BillDescription = string.Empty;
        /// <summary>
        /// ReSetAllVar does not touch IgnoreOutMoneyAlert, so it keeps its value across bills.
        /// </summary>
        public static bool IgnoreOutMoneyAlert;

        /// <summary>
        /// 正在修改的行
        /// </summary>
        public static int modifyIndex;
        public static string modifyCount;
        public static DataGridViewRow modifyRow;

        #endregion

        #region 会员卡

        /// <summary>
        /// 会员卡ID，-1 表示没有会员卡
        /// </summary>
        public static int VipCardId = -1;
        /// <summary>
        /// ReSetAllVar returns these card fields to zero, false or empty, alongside setting
        /// VipCardId back to -1.
        /// </summary>
        public static int VipCardTypeId;
        public static string VipCardName = string.Empty;
        public static bool VipCardIsCz;
        public static bool VipCardIsJf;
        public static decimal VipBeforeMoney;
        public static bool GetVipSuccess;
        public static int Intcent;
        public static bool IsJFPayMoney;

        #endregion

        /// <summary>
        /// 清除当前单据、会员卡和状态
        /// </summary>
        public static void ReSetAllVar()
        {
            // HangBills, inputCodeType, CurrencyName and perInterface are not cleared here, so
            // hung bills and input settings survive the end of a bill.
            BillType = BillType.Retail;
            posBillNumberID = 0;
            backBillNumberID = 0;
            BID = 0;
            PromoRuleId = 0;
            PromoIDs = string.Empty;
            PromoName = string.Empty;
            PromotionMsg = string.Empty;
            BillDescription = string.Empty;
            modifyIndex = 0;
            modifyCount = null;
            modifyRow = null;

            VipCardId = -1;
            VipCardTypeId = 0;
            VipCardName = string.Empty;
            VipCardIsCz = false;
            VipCardIsJf = false;
            VipBeforeMoney = 0;
            GetVipSuccess = false;
            Intcent = 0;
            IsJFPayMoney = false;

            // Both steps are cleared before the state change, and BuyBackType is set explicitly to
            // BuyBack.
            Steps = null;
            PreviousSteps = null;
            BuyBackType = BuyBackSteps.BuyBack;
            // This comes last so PropertyChanged handlers see the cleared fields. PreviousState
            // becomes the state held before the reset, unless that state was already Empty.
            SetRetailCurrState(RetailState.Empty);
        }
    }
}
