/*
 * Handles the cash side of the retail screen: cash in and out, shift handover and day-end close.
 * CashShiftStart carries the cash-drawer total over and, when forced cash-in is configured and the
 * shift still needs it, opens cash-in before selling. The cash and handover buttons hand straight
 * to DoInOrOutMoney or ClearPos. The day-end handlers talk to DayBanalcesManager themselves: each
 * checks state or permission, asks for Yes, and after a successful insert or delete invalidates
 * every cache in CacheList so the cached day-end state and latest day-end date are reread. Results
 * are reported in lblTip rather than in dialogs.
 */
using System;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI.UIHelper;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售页面：出入款、交班、日结
    /// </summary>
    public partial class RetailForm
    {
        /// <summary>
        /// 上班时：结转钱箱头寸；强制出入款模式下，本班还没有入款时先入款
        /// </summary>
        internal void CashShiftStart()
        {
            // Runs on every shift start before the cash-in check; cash-in is offered only when the
            // forced setting is on and IsNeedInMoney also reports that it is needed.
            CommonUtils.CarryOverCashTotal();
            if (PosComSysdataCache.ForceInOutMoney && CommonUtils.IsNeedInMoney())
                DoInOrOutMoney.IntoMoney();
        }

        //入款
        partial void Do_IntoMoney()
        {
            DoInOrOutMoney.IntoMoney();
        }

        //出款
        partial void Do_OutMoney()
        {
            DoInOrOutMoney.OutMoney();
        }

        //出入款查询
        partial void Do_btnInOutMoneyQuery()
        {
            DoInOrOutMoney.InOutMoneyQuery();
        }

        //交班
        partial void Do_DoClearPos()
        {
            ClearPos.DoClearPos();
        }

        //交班查询
        partial void Do_DoClearPosQuery()
        {
            ClearPos.QueryClearPos();
        }

        /// <summary>
        /// 日结：记下今天的日结，日结后今天不能再入款
        /// </summary>
        partial void Do_btnDayEnd()
        {
            // Only allowed with an empty bill; any other state just shows a tip and returns.
            if (RetailVar.RetailCurrState != RetailState.EmptyBill)
            {
                lblTip.Text = "当前处于非空单状态，不能进行日结！";
                return;
            }
            DayBanalcesManager dayBanalcesManager = new DayBanalcesManager();
            // Checked against today's date, so a second day-end on the same calendar day is
            // refused and the tip shows that date as yyyy-MM-dd.
            if (dayBanalcesManager.IsEndofDay(DateTime.Now))
            {
                lblTip.Text = string.Format("{0}已经日结！", DateTime.Now.ToString("yyyy-MM-dd"));
                return;
            }
            if (ExtMessageBox.Show("日结后今天不能再入款，确定要进行日结吗？", "日结提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            // The model is passed freshly constructed with no fields set; a false result leaves
            // the caches untouched and only shows the failure tip.
            if (dayBanalcesManager.InsertEndOfDay(new DayBanalcesModel()))
            {
                //日结状态和最大日结日期都有缓存，日结后重新读取
                CacheList.InvalidateAllCache();
                Log.InfoFormat("操作员【{0}】于【{1}】执行了日结操作", UserInfo.FullName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                lblTip.Text = "日结已完成";
            }
            else
            {
                lblTip.Text = "日结失败，请稍后再试";
            }
        }

        //日结明细
        partial void Do_btnDayEndQuery()
        {
            // The operator's own permission is checked first and Authority is asked only when it
            // is missing; a false result from Authority ends the handler without a tip.
            if (!Limit.LIMIT_NPOS_DAYACCOUNTSEARCH && !Authority(OperatorLimit.LIMIT_NPOS_DAYACCOUNTSEARCH))
                return;
            DayBanalcesDetails details = new DayBanalcesDetails();
            details.isExportButtonVisible = true;
            details.ShowDialog();
        }

        /// <summary>
        /// 日结删除：只删除最近一次日结
        /// </summary>
        partial void Do_btnDayEndDel()
        {
            if (!Limit.LIMIT_NPOS_DAYACCOUNTDEL && !Authority(OperatorLimit.LIMIT_NPOS_DAYACCOUNTDEL))
                return;
            // DateTime.MinValue means there is no day-end to delete; the date is formatted once
            // and reused in the prompt, the log and the tip.
            DateTime maxDay = DayBanalcesManager.GetMaxDayBanalcesDate();
            if (maxDay == DateTime.MinValue)
            {
                lblTip.Text = "没有可以删除的日结！";
                return;
            }
            string day = maxDay.ToString("yyyy-MM-dd HH:mm:ss");
            if (ExtMessageBox.Show(string.Format("确定要删除{0}的日结吗？", day), "日结删除", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            // Success means at least one row was deleted; zero or less reports failure and leaves
            // the caches as they were.
            if (new DayBanalcesManager().DeleteMaxDayBanalces() > 0)
            {
                CacheList.InvalidateAllCache();
                Log.InfoFormat("操作员【{0}】于【{1}】删除了{2}的日结", UserInfo.FullName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), day);
                lblTip.Text = string.Format("{0}的日结已删除", day);
            }
            else
            {
                lblTip.Text = "删除日结失败，请稍后再试";
            }
        }
    }
}
