/*
 * Handles clock changes on the login and retail screens, fills in a default salesman on grid rows,
 * and returns an empty batch list for goods. Both time handlers go through TimeChanged. It always
 * clears the date-keyed cache first. It then uses SynSystemTimeClass.isSynTimeByPos to tell a
 * clock change made by POS time sync from any other change. Only other changes are logged and, on
 * the retail screen, shown to the cashier.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.PosBLL;
using Calmebex.PosUI.UIHelper;
using Logging = Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售日常操作的公共方法：系统时间改变、商品批次、默认业务员
    /// </summary>
    public static class DailyOperator
    {
        /// <summary>
        /// 登录界面时系统时间改变
        /// </summary>
        public static void SystemEventsLogin_TimeChanged(object sender, EventArgs e)
        {
            TimeChanged();
        }

        /// <summary>
        /// 零售页面时系统时间改变：另外在提示栏提示收银员
        /// </summary>
        public static void SystemEvents_TimeChanged(object sender, EventArgs e)
        {
            if (TimeChanged())
                MainFormMessager.ShowTips(string.Format("系统时间已改为{0}，请确认时间是否正确！", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
        }

        /// <summary>
        /// 时间改变后按日期缓存的数据（日结、最大单据日期等）重新读取；返回是否是POS同步以外的改变
        /// </summary>
        private static bool TimeChanged()
        {
            // Cleared before the flag check, so date-based data is reloaded even when the change
            // came from POS sync.
            CacheList.InvalidateAllCache();
            // The sync flag covers a single change: it is reset here, so the next clock change
            // counts as outside the sync unless the flag is set again.
            if (SynSystemTimeClass.isSynTimeByPos)
            {
                SynSystemTimeClass.isSynTimeByPos = false;
                return false;
            }
            // Logs the new time and the logged-in user code for clock changes not made by POS
            // sync.
            Logging.Log.InfoFormat("系统时间被修改为{0}（操作员：{1}）", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), UserInfo.UserCode);
            return true;
        }

        /// <summary>
        /// 商品的批次（批号、生产日期、有效期）。本地数据库不保存批次库存（GoodsStocks 没有批号），
        /// 所以没有批次，按批次的检查都通过。
        /// </summary>
        public static List<Selector.Goodsnumber> GetPTypeGoodsNumberCollection(string pid, string pname, string unitid)
        {
            // Always an empty list, so callers never find a batch to choose or check against.
            return new List<Selector.Goodsnumber>();
        }

        /// <summary>
        /// 没有业务员的明细行填上默认业务员：最近选择的业务员，没有时为当前收银员
        /// </summary>
        public static void SetDefaultSaleMan(DataGridViewRow row)
        {
            // With no main form there is no last selection, so the cashier fallback below applies.
            Selector.SaleMan saleMan = MainFormMessager.MainForm == null ? null : MainFormMessager.MainForm.LastSelectedSaleMan;
            if (saleMan == null)
                saleMan = new Selector.SaleMan { saleeid = UserInfo.EID.ToString(), usercode = UserInfo.UserCode, fullname = UserInfo.FullName };
            // The row must have the saleeid, saleeusercode and saleefullname columns; the cell
            // indexer throws on an unknown column name.
            row.Cells["saleeid"].Value = saleMan.saleeid;
            row.Cells["saleeusercode"].Value = saleMan.usercode;
            row.Cells["saleefullname"].Value = saleMan.fullname;
        }
    }
}
