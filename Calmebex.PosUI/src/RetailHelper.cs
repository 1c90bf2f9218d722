/*
 * Keeps the retail form's screen in step with typed input, network status and the current sale.
 * The constructor stores the form and shows the current network status. RegisterControlEvent then
 * wires the input box, retail-state and network events. ShowExceptionData calls
 * DataToFile.GetLastData and then hooks grid and total events, so later edits write the sale back
 * through DataToFile.SaveFileData. The network handlers probe the service URL before showing a
 * connected status, all status text goes through changeStatusTip, and the input handler shares
 * lastString across states to roll back rejected keystrokes.
 */
using System;
using System.Windows.Forms;
using ZalneVio.Controls;
using Calmebex.PosUI.UIHelper;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
namespace Calmebex.PosUI
{
    /// <summary>
    /// 当前窗体上一些UI操作的扩展类
    /// </summary>
    internal class RetailHelper
    {
        #region Member Fields
        /// <summary>
        /// Form whose controls every handler reads and writes; it is set once in the constructor.
        /// </summary>
        private RetailForm _form;
        #endregion
        /// <summary>
        /// Last text accepted by the numeric checks in txbInput_TextChanged. A rejected edit puts
        /// the box back to this value, and an empty box resets it to "".
        /// </summary>
        private string lastString = "";

        #region Initialize
        internal RetailHelper(RetailForm form)
        {
            // Stored before changeStatusTip runs, because that method does nothing while the form
            // is null.
            this._form = form;

          
            //初始化网络状态显示
            changeStatusTip(AppUtils.NetWork.SystemNetWorkStatus);
        }
        #endregion

        #region UI操作

        /// <summary>
        /// 判断是否整数
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static bool IsInteger(string number)
        {
            try
            {
                // Truncates toward zero and compares with the full value: "12" gives 12 == 12,
                // true, while "12.5" gives 12 against 12.5, false. Unparsable text, or a value
                // outside the int range, throws and lands in the catch. A null string converts to
                // 0 and so counts as an integer.
                int res = (int)Convert.ToDecimal(number);
                return (decimal)res == Convert.ToDecimal(number);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 选中行
        /// </summary>
        internal void SelectProductRow()
        {
            string name = "total";
            Control ctrl = this._form.ActiveControl;
            DataGridViewPos dgvPos = this._form.dgvMain;
            // With an empty grid or no current row there is nothing to move from.
            if (dgvPos.RowCount == 0 || dgvPos.CurrentRow == null) return;
            int rowIndex = dgvPos.CurrentRow.Index;
            // The key is read from the form's hot key event args, so this method relies on being
            // called while that event is handled. Keys other than Up and Down leave the selection
            // unchanged.
            Keys keys = this._form.hotKey.EventArgs.KeyCode;
            if (keys == Keys.Up)
            {
                // Movement stops at the first row, and Down stops at index Count - 1, so the
                // selection never wraps around.
                if (rowIndex <= 0) return;
                dgvPos.CurrentCell = dgvPos.Rows[rowIndex - 1].Cells[name];
                dgvPos.Rows[rowIndex - 1].Selected=true;
            }
            if (keys == Keys.Down)
            {
                if (rowIndex >= dgvPos.Rows.Count - 1) return;
                dgvPos.CurrentCell = dgvPos.Rows[rowIndex + 1].Cells[name];
                dgvPos.Rows[rowIndex + 1].Selected = true;
            }
        }
        #endregion

       

        #region Event Acts 

        /// <summary>
        /// 初始化事件
        /// </summary>
        internal void RegisterControlEvent()
        {
            // Each call adds another subscription to every event, so calling this more than once
            // makes every handler run repeatedly.
            this._form.txbInput.TextChanged += new EventHandler(txbInput_TextChanged);
            RetailVar.PropertyChanged += new RetailStateChangeEventHandler(RetailVar_PropertyChanged);
            AppUtils.NetWork.NetWorkEventChanged += new AppUtils.NetWorkStateChangeHander<AppUtils.NetWorkStateChangeEventArg>(NetWork_NetWorkEventChanged);
            AppUtils.NetworkStatus.AvailabilityChanged += new AppUtils.NetworkStatusChangedHandler(DoAvailabilityChanged);
        }



        
        /// <summary>
        /// 检测网络监听事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoAvailabilityChanged(object sender, AppUtils.NetworkStatusChangedArgs e)
        {
            // A loss of availability marks the app unconnected at once, but a regain is trusted
            // only after an HTTP probe of the service URL, with a limit of 4000, reports success.
            if (e.IsAvailable == false)
            {
                AppUtils.NetWork.SystemNetWorkStatus = NetWorkStatus.NetWorkUnConnect;//修改当前窗体的状态
                changeStatusTip(AppUtils.NetWork.SystemNetWorkStatus);
            }
            else
            {
                AppUtils.NetWork.HttpRequestState(this._form, MasterFormManager.ServiceUrl, 4000, new AppUtils.ResultState((re) =>
                {
                    if (re)
                    {
                        // The handler is detached while the status is assigned and reattached
                        // afterward. Any NetWorkEventChanged raised during this assignment
                        // therefore does not reach NetWork_NetWorkEventChanged, which would start
                        // a second probe.
                        AppUtils.NetWork.NetWorkEventChanged -= new AppUtils.NetWorkStateChangeHander<AppUtils.NetWorkStateChangeEventArg>(NetWork_NetWorkEventChanged);
                        AppUtils.NetWork.SystemNetWorkStatus = NetWorkStatus.NetWorkConnect;//修改当前窗体的状态
                        AppUtils.NetWork.NetWorkEventChanged += new AppUtils.NetWorkStateChangeHander<AppUtils.NetWorkStateChangeEventArg>(NetWork_NetWorkEventChanged);
                        changeStatusTip(NetWorkStatus.NetWorkConnect);
                    }
                }));
            }


        }


        /// <summary>
        /// 网络状态改变监听事件
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void NetWork_NetWorkEventChanged(object obj, AppUtils.NetWorkStateChangeEventArg e)
        {
            // A switch to connected is shown only after the service URL answers. On failure the
            // user gets a message box and the status is forced back to unconnected. Any other
            // status is shown directly.
            if (e.NetWorkStatusCode == NetWorkStatus.NetWorkConnect)
            {
                AppUtils.NetWork.HttpRequestState(this._form, MasterFormManager.ServiceUrl, 4000, new AppUtils.ResultState((re) =>
                {
                    if (re) changeStatusTip( e.NetWorkStatusCode);
                    else
                    {
                        MessageBoxForm.ExtMessageBox.Show(string.Format("由于远程服务器连接失败，不能切换网络到{0}状态！", EnumDescription.GetFieldText(e.NetWorkStatusCode)), "网络状态切换提示");
                        AppUtils.NetWork.SystemNetWorkStatus = NetWorkStatus.NetWorkUnConnect;
                    }

                }));
            }
            else changeStatusTip(e.NetWorkStatusCode);

        }

        /// <summary>
        /// Only NetWorkUnConnect shows the unconnected label, and every other value shows the
        /// connected one. When called off the UI thread, as the probe callbacks may be, the update
        /// is posted with BeginInvoke.
        /// </summary>
        private void changeStatusTip(NetWorkStatus status)
        {
            if (this._form != null)
            {
                if (this._form.lblStatus.InvokeRequired)
                {
                    this._form.lblStatus.BeginInvoke(new MethodInvoker(() => { this._form.lblStatus.Text = status == NetWorkStatus.NetWorkUnConnect ? "单机CO" : "联机CO"; }));
                }
                else
                {
                    this._form.lblStatus.Text = status == NetWorkStatus.NetWorkUnConnect ? "单机CO" : "联机CO";
                }

            }
        }

        /// <summary>
        /// 输入框改动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbInput_TextChanged(object sender, EventArgs e)
        {
            TextBoxPos txtbox = sender as TextBoxPos;
            if (txtbox == null) return;
            // RetailVar_PropertyChanged sets AppendBoolean on each state change. The first text
            // change after that keeps the state tip, then the flag is cleared, so later keystrokes
            // show the character count.
            if (!txtbox.AppendBoolean)
            {
                if (!string.IsNullOrEmpty(txtbox.Text))
                {
                    this._form.lblTip.SetText("已键入{0}个字符!", txtbox.Text.Length);
                }
                else
                {
                    this._form.lblTip.SetText("开始新的交易!");
                }
            }
            txtbox.AppendBoolean = false;
            // In the quantity state an empty box resets lastString and returns, so none of the
            // later checks run for that change.
            if (RetailVar.RetailCurrState == RetailState.IsQty)
            {
                TextBoxPos txt = sender as TextBoxPos;
                if (txt.Text == "")
                {
                    lastString = "";
                    return;
                }
                if (!UIHelper.DoBalance.IsQtyNumeric(txt.Text))
                {
                    // Assigning Text raises TextChanged again with the restored text, which was
                    // already accepted. The caret steps back one place for the removed character:
                    // from 5 it goes to 4, and from 0 it stays at 0.
                    int index = txtbox.SelectionStart;
                    txtbox.Text = lastString;
                    txtbox.SelectionStart = index - 1 < 0 ? 0 : (index - 1);

                }
                lastString = txtbox.Text;
            }
            // The total, cash and card-money states share the same rollback, using IsTotalNumeric
            // with a limit of 11.
            if (RetailVar.RetailCurrState == RetailState.IsTotalMoney || RetailVar.RetailCurrState == RetailState.IsCash || RetailVar.RetailCurrState == RetailState.IsCardMoney)
            {
                if (txtbox.Text == "")
                {
                    lastString = "";
                    return;
                }
                if (!UIHelper.DoBalance.IsTotalNumeric(txtbox.Text, 11))
                {
                    int index = txtbox.SelectionStart;
                    txtbox.Text = lastString;
                    txtbox.SelectionStart = index - 1 < 0 ? 0 : (index - 1);
                }
                lastString = txtbox.Text;
            }
            // This check depends on inputCodeType rather than the retail state, so it can run
            // after one of the checks above. An empty box only resets lastString here, without
            // returning.
            if (RetailVar.inputCodeType == InputCodeType.Price)
            {
                if (txtbox.Text == "")
                {
                    lastString = "";
                }
                else
                {
                    if (!UIHelper.DoBalance.IsPriceNumeric(txtbox.Text, 6))
                    {
                        int index = txtbox.SelectionStart;
                        txtbox.Text = lastString;
                        txtbox.SelectionStart = index - 1<0? 0 : (index - 1);
                    }
                    lastString = txtbox.Text;
                }
            }

        }

        /// <summary>
        /// 状态值改变事件
        /// </summary>
        /// <param name="e"></param>
        private void RetailVar_PropertyChanged(RetailStateEventArgs e)
        {
            // Shows the new state's description and sets AppendBoolean so the next text change
            // keeps this tip.
            this._form.LbTipStatus.Text = EnumDescription.GetFieldText(e.CurrentStateValue);
            this._form.txbInput.AppendBoolean = true;
        }
        #endregion

        #region 窗体关闭数据初始化操作
        internal void ShowExceptionData()
        {
            // Saved data is loaded before the handlers are attached, so filling the grid and
            // totals does not trigger saves.
            DataToFile.GetLastData(this._form);
            this._form.dgvMain.RowsAdded += new DataGridViewRowsAddedEventHandler(RowsAdded);
            this._form.dgvMain.RowsRemoved += new DataGridViewRowsRemovedEventHandler(RowsRemoved);
            this._form.dgvMain.CellValueChanged += new DataGridViewCellEventHandler(CellValueChanged);
            this._form.TotalMoney.TextChanged += new EventHandler(TotalMoney_TextChanged);
            this._form.TotalInMoney.TextChanged += new EventHandler(TotalInMoney_TextChanged);
        }

        private void CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only changes to the "saleefullname" column save the sale; header cells and column 0
            // are excluded by the comparisons.
            if (e.RowIndex >= 0 && e.ColumnIndex > 0)
                if (this._form.dgvMain.Columns[e.ColumnIndex].Name == "saleefullname")
                    DataToFile.SaveFileData(this._form);
        }
        private void RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            DataToFile.SaveFileData(this._form);
        }
        private void TotalInMoney_TextChanged(object sender, EventArgs e)
        {
            MoneyChange();
        }

        private void TotalMoney_TextChanged(object sender, EventArgs e)
        {
            MoneyChange();
            
        }

        private void PreMoney_TextChanged(object sender, EventArgs e)
        {
            DataToFile.SaveFileData(this._form);
        }

        private void RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            DataToFile.SaveFileData(this._form);
        }

        /// <summary>
        /// 计算折扣
        /// </summary>
        internal void MoneyChange()
        {
            // The discount is total minus received. For example, a total of 100 and a received
            // amount of 95 show 5 in PreferenceMoney, and the result goes negative when more is
            // received than the total. The sale is then saved.
            decimal total = DigitUtils.ToTotal(this._form.TotalMoney.Text);
            decimal cash = DigitUtils.ToTotal(this._form.CashMoney.Text);
            decimal received = DigitUtils.ToTotal(this._form.TotalInMoney.Text);
            decimal pmoney = total - received;
            this._form.PreferenceMoney.Text = pmoney.ToString();

            DataToFile.SaveFileData(this._form);
        }
        #endregion

        #region 清除日志处理


        internal void DelDataClearMsg()
        {
            // A clear time is written only when none has been recorded, that is when the getter
            // returns "".
            string sdate = MasterFormManager.GetLastClearTime();
            if (sdate == "")
            {
                MasterFormManager.WriteLastClearTime();
            }
        }
        #endregion
    }
}
