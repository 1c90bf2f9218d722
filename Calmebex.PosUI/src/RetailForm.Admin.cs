/*
 * Implements the retail form's admin actions as bodies for its partial methods. Locking disables
 * every enabled top-level control except the lock panel, remembers them in lockDisabledControls
 * and restores exactly those on unlock. The unlock password is checked by the server when
 * connected, and against the login password when offline or when the server call throws. The
 * notice timer fetches new notices on a thread-pool thread, guarded by gongGaoLoading, and shows
 * them on the UI thread. Weighing opens the serial scale lazily into elecScaleHelper and feeds the
 * weight through the same quantity-edit path as typed input, restoring the earlier state if the
 * edit is refused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using LitJson;
using Logging = Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售界面的管理类功能：锁屏、修改密码、最小化、功能键帮助、单机/联机、系统公告、读卡器设置、通讯秤配置、电子秤传输、取重
    /// </summary>
    public partial class RetailForm
    {
        /// <summary>
        /// 锁屏时禁用、解锁时恢复的控件
        /// </summary>
        private List<Control> lockDisabledControls = new List<Control>();

        /// <summary>
        /// 正在读取服务器上的公告
        /// </summary>
        private bool gongGaoLoading = false;

        /// <summary>
        /// 通讯秤（第一次取重时按通讯秤配置打开）
        /// </summary>
        private Peripheral.ElecScaleHelper elecScaleHelper;

        #region 锁屏
        /// <summary>
        /// 锁屏：显示锁屏面板，其它控件和功能键都停用，输入本人密码解锁
        /// </summary>
        partial void Do_LockForm()
        {
            // Without this early return, a second lock would clear the list and find no enabled
            // controls, so unlock would re-enable nothing.
            if (LockFormPanel.Visible) return;
            lockDisabledControls.Clear();
            foreach (Control control in this.Controls)
            {
                // Controls already disabled are not recorded, so unlock leaves them disabled.
                if (control != LockFormPanel && control.Enabled)
                {
                    control.Enabled = false;
                    lockDisabledControls.Add(control);
                }
            }
            // Centres the panel in the client area. For example, a client 1024 wide and a panel
            // 400 wide put the panel at x 312.
            LockFormPanel.Location = new Point((this.ClientSize.Width - LockFormPanel.Width) / 2, (this.ClientSize.Height - LockFormPanel.Height) / 2);
            LockFormPanel.Visible = true;
            LockFormPanel.BringToFront();
            PassWord.Text = string.Empty;
            PassWord.Focus();
            // IsEnabled 为 true 时功能键停用
            hotKey.IsEnabled = true;
        }

        partial void Do_btnUnLock_Click(object sender, EventArgs e)
        {
            // On a wrong password the panel stays up and the controls stay disabled.
            if (!CheckLockPassWord(PassWord.Text))
            {
                ExtMessageBox.Show("密码错误，请重新输入！", "系统提示");
                PassWord.Clear();
                PassWord.Focus();
                return;
            }
            PassWord.Text = string.Empty;
            LockFormPanel.Visible = false;
            foreach (Control control in lockDisabledControls)
                control.Enabled = true;
            lockDisabledControls.Clear();
            hotKey.IsEnabled = false;
            txbInput.Focus();
        }

        partial void Do_PassWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marking the key handled keeps Enter from being processed further by the password
                // box.
                e.Handled = true;
                Do_btnUnLock_Click(sender, e);
            }
        }

        /// <summary>
        /// 解锁密码：联机时由服务器验证，单机或服务器没有回答时与登录时的密码比较
        /// </summary>
        private bool CheckLockPassWord(string passWord)
        {
            // Only an exception falls through to the local comparison; a server answer of false is
            // returned as it is.
            if (NetWork.SystemNetWorkStatus == NetWorkStatus.Connect)
            {
                try
                {
                    return CommonUtils.CheckPassWord(UserInfo.UserCode, MasterFormManager.DataBase, passWord);
                }
                catch (Exception ex)
                {
                    Logging.Log.Error("解锁时服务器验证密码失败", ex);
                }
            }
            return passWord == UserInfo.PassWord;
        }
        #endregion

        /// <summary>
        /// 修改收银员密码
        /// </summary>
        partial void Do_ModifyPassWord()
        {
            using (ModifyPassWordForm form = new ModifyPassWordForm())
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// 屏幕最小化/最大化（与全局快捷键 Alt+~ 相同）
        /// </summary>
        partial void Do_miniWindow()
        {
            // Any state other than Minimized, Normal included, goes to Minimized; from Minimized
            // it always goes to Maximized, not back to Normal.
            this.WindowState = this.WindowState == FormWindowState.Minimized ? FormWindowState.Maximized : FormWindowState.Minimized;
        }

        /// <summary>
        /// 功能键帮助
        /// </summary>
        partial void Do_ShowHelp()
        {
            using (HelpForm form = new HelpForm())
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// 单机/联机切换；网络状态标签由 RetailHelper 跟着 NetWork 的状态改
        /// </summary>
        partial void Do_StatusSwitch()
        {
            // Going offline needs no server call. Going online succeeds only if LoginSwitch
            // returns true for the current user and database.
            if (NetWork.SystemNetWorkStatus == NetWorkStatus.Connect)
            {
                NetWork.SystemNetWorkStatus = NetWorkStatus.Offline;
                lblTip.Text = "已切换到单机状态";
            }
            else if (LoginUserManager.LoginSwitch(UserInfo.UserCode, MasterFormManager.DataBase))
            {
                NetWork.SystemNetWorkStatus = NetWorkStatus.Connect;
                lblTip.Text = "已切换到联机状态";
            }
            else
            {
                ExtMessageBox.Show("连接服务器失败，不能切换到联机状态！", "网络状态切换提示");
            }
        }

        #region 系统公告
        /// <summary>
        /// 公告查看：最近5天的公告
        /// </summary>
        partial void Do_btnGg()
        {
            using (GongGaoForm form = new GongGaoForm())
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// 每30秒：联机时取服务器上的新公告，存到本地并显示
        /// </summary>
        partial void Do_timerGonggao_Tick(object sender, EventArgs e)
        {
            // The flag keeps later ticks from starting a second fetch while one is running. It is
            // cleared whether the fetch succeeds or throws.
            if (gongGaoLoading || NetWork.SystemNetWorkStatus != NetWorkStatus.Connect) return;
            gongGaoLoading = true;
            // Connection values are read on the UI thread and captured by the closure for the pool
            // thread.
            int posId = MasterFormManager.PosId;
            string database = MasterFormManager.DataBase;
            string url = MasterFormManager.ServiceUrl;
            ThreadPool.QueueUserWorkItem(state =>
            {
                DataTable received = null;
                try
                {
                    received = ReceiveGongGao(posId, database, url);
                }
                catch (Exception ex)
                {
                    Logging.Log.Error("读取系统公告失败", ex);
                }
                gongGaoLoading = false;
                // The notice form is created on the UI thread through BeginInvoke, because
                // controls must not be created from the pool thread. BeginInvoke needs a window
                // handle, hence the IsHandleCreated check.
                if (received != null && received.Rows.Count > 0 && this.IsHandleCreated)
                    this.BeginInvoke(new MethodInvoker(() => new GongGaoForm(received).Show(this)));
            });
        }

        /// <summary>
        /// 取服务器上本机还没收到的公告，存到本地公告表；返回收到的公告（title、content、sendtime、FullName）
        /// </summary>
        internal static DataTable ReceiveGongGao(int posId, string database, string url)
        {
            // Columns are built first so an empty or "null" reply still gives a table with the
            // expected columns and no rows.
            DataTable table = new DataTable();
            table.Columns.Add("title");
            table.Columns.Add("content");
            table.Columns.Add("sendtime", typeof(DateTime));
            table.Columns.Add("FullName");
            string json = GongGaoUtils.GetGongGao(posId, database, url);
            if (string.IsNullOrEmpty(json) || json == "null") return table;
            JsonData list = JsonMapper.ToObject(json);
            for (int i = 0; i < list.Count; i++)
            {
                string title = Convert.ToString(list[i]["title"]);
                string content = Convert.ToString(list[i]["content"]);
                string fullName = Convert.ToString(list[i]["FullName"]);
                DateTime sendTime;
                // An unparseable sendtime is replaced by the current local time and the notice is
                // kept.
                if (!DateTime.TryParse(Convert.ToString(list[i]["sendtime"]), out sendTime))
                    sendTime = DateTime.Now;
                // Each notice is stored locally before it is added to the table. If one fails, the
                // earlier ones stay stored and the exception goes to the caller.
                SysGongGao.Insert(title, content, sendTime, fullName);
                table.Rows.Add(title, content, sendTime, fullName);
            }
            return table;
        }
        #endregion

        #region 设备
        /// <summary>
        /// 读卡器设置
        /// </summary>
        partial void Do_btnVipCardSet()
        {
            using (VipCardConfigForm form = new VipCardConfigForm())
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// 通讯秤配置；保存后取重按新的设置重开串口
        /// </summary>
        partial void Do_btnElecScaleConfig()
        {
            using (ElecScaleConfigForm form = new ElecScaleConfigForm())
            {
                // Only an open scale connection is reinitialised; if none exists yet, the next
                // weighing opens one with the new settings.
                if (form.ShowDialog(this) == DialogResult.OK && elecScaleHelper != null)
                    elecScaleHelper.ElecScaleInit(CommonUtils.GetElecScaleConfigInfo());
            }
        }

        /// <summary>
        /// 电子秤传输（条码秤）
        /// </summary>
        partial void Do_btnElectronicScale()
        {
            using (ElectronicScaleSendForm form = new ElectronicScaleSendForm())
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// 取重：通讯秤上的重量作为当前商品的数量（与"数量"输入后相同的处理）
        /// </summary>
        partial void Do_btnGetWeight()
        {
            DataGridViewRow row = dgvMain.CurrentRow;
            // Weighing needs a current row and either 消费状态 or 退货状态.
            if (row == null || (RetailVar.RetailCurrState != RetailState.消费状态 && RetailVar.RetailCurrState != RetailState.退货状态))
            {
                lblTip.Text = "请先选择要取重的商品！";
                return;
            }
            string rowState = Convert.ToString(row.Cells["state"].Value);
            // An empty row state skips the check; otherwise EditBillClass decides whether the
            // quantity may change.
            if (rowState != string.Empty && !EditBillClass.CheckAllowToChangeQty(rowState))
            {
                lblTip.Text = "此商品不能修改数量！";
                return;
            }
            ElecScaleConfigModel config = CommonUtils.GetElecScaleConfigInfo();
            if (config.ElecScaleType == 0)
            {
                lblTip.Text = "请先在通讯秤配置中设置电子秤！";
                return;
            }
            decimal weight;
            try
            {
                if (elecScaleHelper == null)
                    elecScaleHelper = new Peripheral.ElecScaleHelper((Peripheral.ElecScaleType)config.ElecScaleType, "COM" + (config.ElecScalePort + 1), config.ElecScaleBet);
                // A helper whose setup failed is set up again on each weighing attempt.
                if (!elecScaleHelper.IsInitSuc)
                    elecScaleHelper.ElecScaleInit(config);
                weight = elecScaleHelper.GetWeight();
            }
            catch (Exception ex)
            {
                Logging.Log.Error("取重失败", ex);
                lblTip.Text = "取重失败，请检查电子秤！";
                return;
            }
            // A zero or negative reading is refused before any bill state changes.
            if (weight <= 0)
            {
                lblTip.Text = "电子秤上没有重量！";
                return;
            }
            RetailState state = RetailVar.RetailCurrState;
            // State and steps are saved so they can be restored if the quantity edit is refused.
            RetailVar.PreviousSteps = RetailVar.Steps;
            RetailVar.SetRetailCurrState(RetailState.修改数量);
            // 重量按数量的小数位数取整（数量录入只收这么多位小数）
            txbInput.Text = DigitUtils.ToQty(weight).ToString();
            // EditGoodsCount takes the quantity from txbInput in the 修改数量 state. Success is
            // detected by its leaving that state.
            EditBillClass.EditGoodsCount();
            if (RetailVar.RetailCurrState == RetailState.修改数量)
            {
                // 没有改成（原因已在 lblTip 上），回到取重前的状态
                RetailVar.SetRetailCurrState(state);
                RetailVar.Steps = RetailVar.PreviousSteps;
                txbInput.Text = string.Empty;
                return;
            }
            // The money is recalculated only after a successful quantity change.
            EditBillClass.ReCalMoney(1);
        }
        #endregion
    }
}
