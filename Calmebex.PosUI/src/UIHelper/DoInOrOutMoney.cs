/*
 * Drives cash-drawer deposits and withdrawals for the retail screen through one shared RetailForm,
 * so NewDoInOrOutMoney must run before any other method. IntoMoney and OutMoney check the day-end,
 * the bill state and the operator's permission, then move RetailVar into ReceiptMoney or Paid and
 * prepare the input box. ShowIntoOrOutMoney later reads the typed amount, checks it against the
 * drawer total from PosCashFlowManager and confirms it in InOrOutMoneyForm. OutMoneyClear and
 * ShowIntoOrOutMoneyClear withdraw the whole drawer before a shift handover and report whether it
 * was confirmed. InOutMoneyQuery opens a query dialog and then a report.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Calmebex.PosModel;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.AppUtils.Logging;
using Calmebex.AppUtils;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 做出入款
    /// </summary>
    static class DoInOrOutMoney
    {
        /// <summary>
        /// Null until NewDoInOrOutMoney stores the screen, so any method that reaches retailForm
        /// before that throws NullReferenceException.
        /// </summary>
        private static RetailForm retailForm;
        
        public static void NewDoInOrOutMoney(RetailForm retail)
        {
            retailForm = retail;
        }

        /// <summary>
        /// 做入款
        /// </summary>
        public static void IntoMoney()
        {
            #region 业务逻辑判断
            // Only the date part is compared, so a day-end recorded for today still passes and
            // only a later day-end date (the clock set back) blocks the deposit.
            DateTime now = DateTime.Now;
            //当前的日期不能小于最大日结日期
            if (DayBanalcesManager.GetMaxDayBanalcesDate() > now.Date)
            {
                retailForm.lblTip.Text = string.Format("{0}已经日结，今天不能再入款！", DayBanalcesManager.GetMaxDayBanalcesDate().ToString("yyyy-MM-dd"));
                return;
            }

            //如果单据日期不等于当前的日期，要先检查以前的单据是否日结，如果没有不能再录入（这里是因为电脑故障将时间改到以前再进行销售的情况）
            if (!DayBanalcesManager.MaxBillIsOfDay(DateTime.Now))
            {
                DayBanalcesManager dayBanalcesManager = new DayBanalcesManager();
                // Reached only when the latest bill isn't from today; that bill's day must already
                // be ended, or entry is refused.
                bool hasHist = dayBanalcesManager.IsEndofDay(PosSaleBillManager.GetMaxBillDate(DateTime.Now));
                if (!hasHist)
                {
                    retailForm.lblTip.Text = string.Format("{0}没有日结，请先进行日结再操作！", PosSaleBillManager.GetMaxBillDate(DateTime.Now).ToString("yyyy-MM-dd"));
                    return;
                }
            }

            //录入入款金额时只能为空单或入款状态
            if (RetailVar.RetailCurrState != RetailState.ReceiptMoney && 
                RetailVar.RetailCurrState != RetailState.EmptyBill)
            {
                // ReceiptMoney is let through so that pressing deposit again while already in
                // deposit mode only refocuses the input.
                retailForm.lblTip.Text = "当前处于非空单状态，不能进行入款！";
                return;
            }

            //空单情况下
            if (RetailVar.RetailCurrState == RetailState.EmptyBill)
            {
                //有入款权限或获取授权后才能入款
                if (!Limit.LIMIT_NPOS_INMONEY && !retailForm.Authority(OperatorLimit.LIMIT_NPOS_INMONEY))
                {
                    // Returns without writing a tip when neither the operator's own limit nor the
                    // Authority call grants the deposit.
                    return;
                }

                //强制出入款模式下，需要入款时钱箱有款要先出款
                if (PosComSysdataCache.ForceInOutMoney)
                {
                    // In forced mode the deposit is refused when IsNeedInMoney is true and the
                    // drawer holds anything, e.g. a total of 50 is refused and 0 is allowed.
                    bool needInMoney = CommonUtils.IsNeedInMoney();
                    PosCashFlow currentCash = PosCashFlowManager.GetCurrentPosCash();
                    if (needInMoney && currentCash.CashTotal > 0)
                    {
                        retailForm.lblTip.Text = "当前钱箱还有款，请先出款。";
                        return;
                    }
                }
            }

            #endregion

            //切换状态
            if (RetailVar.RetailCurrState == RetailState.EmptyBill)
            {
                // The state and prompt change only when coming from EmptyBill; in ReceiptMoney
                // they are already set.
                RetailVar.SetRetailCurrState(RetailState.ReceiptMoney);

                //设置界面显示
                retailForm.SetInputDisplay("入款金额：");
                retailForm.SetLblTip("请输入入款金额");
            }

            // Focus is given in both allowed states so the amount can be typed and then handled by
            // ShowIntoOrOutMoney.
            retailForm.txbInput.Focus();
        }


        /// <summary>
        /// 做出款
        /// </summary>
        public static void OutMoney()
        {
            #region 业务逻辑判断


            //录入出款金额时只能为空单或出款状态
            if (RetailVar.RetailCurrState != RetailState.Paid &&
                RetailVar.RetailCurrState != RetailState.EmptyBill)
            {
                // Mirrors IntoMoney, with Paid as the withdrawal state.
                retailForm.lblTip.Text = "当前处于非空单状态，不能进行出款！";
                return;
            }

            //空单情况下
            if (RetailVar.RetailCurrState == RetailState.EmptyBill)
            {
                //有出款权限或获取授权后才能出款
                if (!Limit.LIMIT_NPOS_OUTMONEY && !retailForm.Authority(OperatorLimit.LIMIT_NPOS_OUTMONEY))
                {
                    return;
                }
            }
            #endregion


            //切换状态
            if (RetailVar.RetailCurrState == RetailState.EmptyBill)
            {
                // The state becomes Paid before the drawer check below, so returning on an empty
                // drawer leaves the screen in Paid.
                RetailVar.SetRetailCurrState(RetailState.Paid);
            }
            PosCashFlow posCash = PosCashFlowManager.GetCurrentPosCash();
            // A zero or negative drawer total ends the withdrawal here with the total shown in the
            // tip.
            if (posCash.CashTotal <= 0)
            {
                retailForm.lblTip.Text = "钱箱当前金额为<" + posCash.CashTotal + ">,不能做出款操作。";
                return;
            }
            retailForm.txbInput.AppendBoolean = true;
            // Prefills the whole drawer balance, e.g. 350.00, as the default withdrawal, which the
            // selection below lets one keypress replace.
            retailForm.txbInput.Text = posCash.CashTotal.ToString();
            retailForm.lblTip.Text = "钱箱当前金额为<" + posCash.CashTotal + ">，请录入出款金额。";
            retailForm.txbInput.Focus();
            //全选，方便用户直接按数字
            retailForm.txbInput.SelectAll();

            //设置界面显示
            retailForm.SetInputDisplay("出款金额：");
            retailForm.SetLblTip("请输入出款金额");
        }


        /// <summary>
        /// 强制交班前出款处理
        /// </summary>
        public static bool OutMoneyClear()
        {
            #region 业务逻辑判断
            //有出款权限或获取授权后才能出款
            if (!Limit.LIMIT_NPOS_OUTMONEY && !retailForm.Authority(OperatorLimit.LIMIT_NPOS_OUTMONEY))
            {
                // Unlike OutMoney, the permission is checked in every state, and failure returns
                // false with a tip so the handover can stop.
                retailForm.lblTip.Text = "强制出入款模式下，无出款权限，无法进行交班";
                return false;
            }
            #endregion

            PosCashFlow posCash = PosCashFlowManager.GetCurrentPosCash();
            if (posCash.CashTotal <= 0)
            {
                retailForm.lblTip.Text = "交班失败，钱箱当前金额为<" + posCash.CashTotal + ">,不能做出款操作。";
                return false;
            }
            //切换状态
            RetailVar.SetRetailCurrState(RetailState.Paid);

            //设置界面显示
            retailForm.SetInputDisplay("出款金额：");
            // The state is set to Paid without checking the current state first.
            retailForm.SetLblTip("请输入出款金额");
            //弹出出款界面 =》完成后退回当前状态
            if (ShowIntoOrOutMoneyClear(posCash.CashTotal.ToString()))
            {
                // The full drawer total is passed as the amount, so a confirmed withdrawal always
                // empties the drawer; the result is returned unchanged.
                retailForm.txbInput.Focus();
                return true;
            }
            else
            {
                retailForm.txbInput.Focus();
                return false;
            }
        }


        /// <summary>
        /// 显示出款入款界面，并做逻辑判断
        /// </summary>
        public static void ShowIntoOrOutMoney()
        {
            string moneyKind = string.Empty;
            string amountStr = retailForm.txbInput.Text.Trim();

            #region 业务逻辑判断
            // The kind comes from the state; in any other state it stays empty, and then neither
            // the withdrawal check nor the deposit cap below applies.
            if (RetailVar.RetailCurrState == RetailState.ReceiptMoney)
                moneyKind = "入款";
            else if (RetailVar.RetailCurrState == RetailState.Paid)
                moneyKind = "出款";

            if (string.IsNullOrEmpty(amountStr))
            {
                retailForm.lblTip.Text = "您还没有录入" + moneyKind + "金额。";
                return;
            }

            // IsNumeric must pass before Convert.ToDecimal, which parses with the current culture.
            if (!DoBalance.IsNumeric(amountStr))
            {
                retailForm.lblTip.Text = "输入的金额不正确！";
                return;
            }

            PosCashFlow posCash = PosCashFlowManager.GetCurrentPosCash();
            // Rounds to two decimals, so an input such as 0.004 becomes 0 and is rejected below.
            decimal amount = NumberUtils.Round(Convert.ToDecimal(amountStr), 2);
            if (amount == 0)
            {
                retailForm.lblTip.Text = moneyKind + "金额保留两位小数后不能为0！";
                return;
            }

            // A withdrawal may equal the drawer total: with 100 in the drawer, 100 passes and
            // 100.01 is refused.
            if (posCash.CashTotal < amount && moneyKind == "出款")
            {
                retailForm.lblTip.Text = "钱箱金额为<" + posCash.CashTotal + ">,小于出款金额,不能做出款！";
                return;
            }

            // Caps the drawer at 99999999 after the deposit, e.g. 99999990 + 20 = 100000010 is
            // refused.
            if (moneyKind == "入款" && posCash.CashTotal+amount  > 99999999)
            {
                retailForm.lblTip.Text = "入款后钱箱金额将超过99999999,不能做入款！";
                return;
            }

            // One grid row of seven values, in this order: operator code and name, kind, time, POS
            // code and name, amount; the form reads it by position.
            ArrayList list = new ArrayList();
            list.Add(UserInfo.UserCode);
            list.Add(UserInfo.FullName);
            list.Add(moneyKind);
            list.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            list.Add(PosConfigInfo.UserCode);
            list.Add(PosConfigInfo.FullName);
            list.Add(amount);

            #endregion


            InOrOutMoneyForm form = new InOrOutMoneyForm();
            form.Text = moneyKind;
            form.gridDataSource.Add(list);
            // ShowDialog blocks until the form closes; RefreshUI runs whatever the outcome.
            form.ShowDialog();
            retailForm.RefreshUI();

            // Logged only when the form reports isOk; the format places the kind at index 3 and
            // the amount at index 2.
            if (form.isOk)
                Log.InfoFormat("操作员【{0}】于【{1}】{3}金额【{2}】", UserInfo.FullName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), amount, moneyKind);
            // This tip is written whether or not isOk was set.
            retailForm.lblTip.Text = moneyKind + "操作已完成，小票已打印，请开始新的交易。";
        }

        /// <summary>
        /// 显示强制入款模式出款界面，并做逻辑判断
        /// </summary>
        public static bool ShowIntoOrOutMoneyClear(string OutMoney)
        {
            string moneyKind = "出款";
            // Repeats the checks of ShowIntoOrOutMoney with the kind fixed to withdrawal and the
            // amount passed in rather than typed.
            string amountStr = OutMoney;

            #region 业务逻辑判断
            if (string.IsNullOrEmpty(amountStr))
            {
                retailForm.lblTip.Text = "您还没有录入" + moneyKind + "金额。";
                return false;
            }

            if (!DoBalance.IsNumeric(amountStr))
            {
                retailForm.lblTip.Text = "输入的金额不正确！";
                return false;
            }

            PosCashFlow posCash = PosCashFlowManager.GetCurrentPosCash();
            // Math.Round with no mode rounds half to even, so 2.345 becomes 2.34, whereas the
            // other path uses NumberUtils.Round.
            decimal amount = System.Math.Round(Convert.ToDecimal(amountStr), 2);
            if (amount == 0)
            {
                retailForm.lblTip.Text = moneyKind + "金额保留两位小数后不能为0！";
                return false;
            }

            if (posCash.CashTotal < amount)
            {
                retailForm.lblTip.Text = "钱箱金额为<" + posCash.CashTotal + ">,小于出款金额,不能做出款！";
                return false;
            }

            ArrayList list = new ArrayList();
            list.Add(UserInfo.UserCode);
            list.Add(UserInfo.FullName);
            list.Add(moneyKind);
            list.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            list.Add(PosConfigInfo.UserCode);
            list.Add(PosConfigInfo.FullName);
            list.Add(amount);
            #endregion

            InOrOutMoneyForm form = new InOrOutMoneyForm();
            form.Text = moneyKind;
            form.gridDataSource.Add(list);
            // Set before the modal dialog so it is visible while the form is open.
            retailForm.lblTip.Text = "强制出入款模式下，交班需完全出款。钱箱当前金额为<" + posCash.CashTotal + ">";
            form.ShowDialog();
            retailForm.RefreshUI();

            if (!form.isOk)
                retailForm.lblTip.Text = "出款取消，无法进行交班";
            // Only a confirmed withdrawal returns true, letting OutMoneyClear and its caller go on
            // with the handover.
            return form.isOk;
        }


        /// <summary>
        /// 出入款查询
        /// </summary>
        public static void InOutMoneyQuery()
        {
            InOutMoneyInput inOutMoney = new InOutMoneyInput();
            // The report is built only when the input dialog closes with OK, using the
            // queryParameter it collected.
            if (inOutMoney.ShowDialog() == DialogResult.OK)
            {
                InOutMoneyReport inOutMoneyReport = new InOutMoneyReport(inOutMoney.queryParameter);
                inOutMoneyReport.ShowDialog();

            }
        }

    }
}
