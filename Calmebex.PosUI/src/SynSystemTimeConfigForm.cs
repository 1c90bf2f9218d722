/*
 * Shows and edits the schedule for syncing the local clock with the server inside a
 * SystemConfigForm host. Load fills the day, hour, minute and enable controls from
 * SynSystemTimeClass.LoadConfigInfo, and each later edit sets the host's _modified flag and
 * recomputes the next-sync label through SetUpdateTime. F3 or the update button runs
 * backgroundWorker1, which fetches server time, sets the clock and records the sync while
 * reporting progress to BarSynTime and lblMsg. ValidateData checks the hour and minute ranges, and
 * SavePageData writes the schedule and starts or stops the timer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Calmebex.PosUI.UIHelper;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;



namespace Calmebex.PosUI
{
    partial class SynSystemTimeConfigForm : Form
    {
        /// <summary>
        /// Assigned in Load; every change handler dereferences it to set _modified.
        /// </summary>
        SystemConfigForm parentForm;

        #region 初始化
        internal bool saveSuccess = false;  //是否更新成功

        internal SynSystemTimeConfigForm()
        {
            InitializeComponent();
            // Lets the form see keystrokes before the focused control does.
            this.KeyPreview = true;
        }
        #endregion

        #region 窗体事件
        private void SynSystemTimeConfigForm_Load(object sender, EventArgs e)
        {
            //格式化清空数据
            parentForm = (SystemConfigForm)this.ParentForm;
            // The progress bar stays hidden until a manual sync starts.
            SetVisible(false);
            lblNextUpdateTime.Text = string.Empty;
            // A null URL becomes empty, so HotKeyF3 refuses to start a sync.
            txtServiceURL.Text = MasterFormManager.ServiceUrl == null ? string.Empty : MasterFormManager.ServiceUrl;
            GetConfigInfo();        //获取参数
            IniForm();              //初始化界面
            // Filling the controls in IniForm fires their change handlers, which set _modified;
            // resetting it here means loading alone never counts as an edit.
            parentForm._modified = false;
        }

        public void HotKeyF3()
        {
            // An empty server address stops here with an error, and the worker is not started.
            if (txtServiceURL.Text.Equals(string.Empty))
            {
                ExtMessageBox.Show("服务器地址错误", "无法更新", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                // RunWorkerAsync throws if the worker is still busy, so pressing F3 or the button
                // again before a sync ends is ignored.
                if (backgroundWorker1.IsBusy)
                    return;
                SetVisible(true);
                backgroundWorker1.RunWorkerAsync();
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 设置界面是否显示
        /// </summary>
        /// <param name="visible"></param>
        void SetVisible(bool visible)
        {
            BarSynTime.Visible = visible;
        }
        /// <summary>
        /// 获取标软件参数
        /// </summary>
        void GetConfigInfo()
        {
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        void IniForm()
        {
            // The day, hour and minute are filled before cbIsUse.Checked, so when checking it
            // fires cbIsUse_CheckedChanged, SetUpdateTime sees the loaded values. Stored values
            // that fail their validators show as blank, and one-digit values are padded, e.g. "7"
            // becomes "07".
            SynConfigINI ini = SynSystemTimeClass.LoadConfigInfo();

            //时间同步设置--天数
            cbbDay.Text = SynSystemTimeClass.IsWeekDay(ini.Day) ? ini.Day : "";

            //时间同步设置--小时
            txtHour.Text = SynSystemTimeClass.IsHour(ini.Hour) ?
                (ini.Hour.Length == 1 ? string.Format("0{0}", ini.Hour) : ini.Hour)
                : "";

            //时间同步设置--分钟
            txtMinute.Text = SynSystemTimeClass.IsMinute(ini.Minute) ?
                (ini.Minute.Length == 1 ? string.Format("0{0}", ini.Minute) : ini.Minute)
                : "";

            //是否启用定时同步
            cbIsUse.Checked = (!string.IsNullOrEmpty(ini.IsUse) && ini.IsUse.Equals("1")) ? true : false;

            //是否只读
            this.txtHour.ReadOnly = this.txtMinute.ReadOnly = !cbIsUse.Checked;

            // When disabled, the hour and minute boxes are also skipped by Tab.
            this.txtHour.TabStop = this.txtMinute.TabStop = cbIsUse.Checked;

            this.cbbDay.Enabled = this.cbIsUse.Checked;
        }

        #endregion

        #region 界面控件事件

        /// <summary>
        /// Enables or locks the schedule fields to match the checkbox, then refreshes the next-sync
        /// label.
        /// </summary>
        private void cbIsUse_CheckedChanged(object sender, EventArgs e)
        {
            parentForm._modified = true;

            this.cbbDay.Enabled = cbIsUse.Checked;
            this.txtHour.ReadOnly = this.txtMinute.ReadOnly = !cbIsUse.Checked;

            this.txtHour.TabStop = this.txtMinute.TabStop = cbIsUse.Checked;


            // SetUpdateTime does nothing while unchecked, so the old label is cleared here.
            if (!cbIsUse.Checked)
                lblNextUpdateTime.Text = string.Empty;
            SetUpdateTime();
        }

        /// <summary>
        /// Computes the next sync from the chosen day, hour and minute and shows it. An empty hour
        /// or minute counts as 0, and an out-of-range value clears the label instead of showing a
        /// time.
        /// </summary>
        private void SetUpdateTime()
        {
            if (cbIsUse.Checked)
            {
                DateTime newTime;

                string day = cbbDay.Text;
                string hour = string.IsNullOrEmpty(txtHour.Text) ? "0" : txtHour.Text;
                string minute = string.IsNullOrEmpty(txtMinute.Text) ? "0" : txtMinute.Text;

                // Example: hour "25" fails this check and blanks the label; hour "" becomes "0"
                // and passes.
                if (Convert.ToInt32(hour) > 23 || Convert.ToInt32(hour) < 0)
                {
                    lblNextUpdateTime.Text = string.Empty;
                    return;
                }
                if (Convert.ToInt32(minute) > 59 || Convert.ToInt32(minute) < 0)
                {
                    lblNextUpdateTime.Text = string.Empty;
                    return;
                }
                //根据条件获取下次 同步时间
                if (!SynSystemTimeClass.IsWeekDay(day))
                {
                    ExtMessageBox.Show("请选择正确的天数！");
                    // Unchecking re-enters cbIsUse_CheckedChanged, which clears the label; that
                    // nested SetUpdateTime call returns at once because the box is now unchecked.
                    cbIsUse.Checked = false;
                    return;
                }
                SynConfigINI ini = SynSystemTimeClass.LoadConfigInfo();
                // If any of the five stored last-sync parts is invalid, the schedule is counted
                // from now instead of from the last sync.
                if (!SynSystemTimeClass.IsYear(ini.LastUpdateYear) || !SynSystemTimeClass.IsMonth(ini.LastUpdateMonth) || !SynSystemTimeClass.IsDay(ini.LastUpdateDay) || !SynSystemTimeClass.IsHour(ini.LastUpdateHour) || !SynSystemTimeClass.IsMinute(ini.LastUpdateMinute))
                {
                    newTime = SynSystemTimeClass.CalUpdateTime(DateTime.Now, day, hour, minute);
                }
                else
                {
                    int year = int.Parse(ini.LastUpdateYear);
                    int month = int.Parse(ini.LastUpdateMonth);
                    int _day = int.Parse(ini.LastUpdateDay);
                    int _hour = int.Parse(ini.LastUpdateHour);
                    int _min = int.Parse(ini.LastUpdateMinute);
                    DateTime lastUpdate = new DateTime(year, month, _day, _hour, _min, 0);
                    newTime = SynSystemTimeClass.CalUpdateTime(lastUpdate, day, hour, minute);
                    // When the time counted from the last sync has already passed, it is
                    // recomputed from now, so the label does not show a past time.
                    if (newTime < DateTime.Now)
                        newTime = SynSystemTimeClass.CalUpdateTime(DateTime.Now, day, hour, minute);
                }

                ShowNextUpdateTime(newTime);
            }
        }

        /// <summary>
        /// 显示下次定时同步时间
        /// </summary>
        /// <param name="time"></param>
        private void ShowNextUpdateTime(DateTime time)
        {
            // The parts are not zero-padded: 9:05 on 5 March shows "3月5日  9时5分" after the year.
            lblNextUpdateTime.Text = string.Format("{0}年{1}月{2}日  {3}时{4}分", time.Year.ToString(), time.Month.ToString(), time.Day.ToString(), time.Hour.ToString(), time.Minute.ToString());
        }

        /// <summary>
        /// Pads on leaving the box, "" to "00" and "7" to "07", then refreshes the label.
        /// </summary>
        private void txtHour_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtHour.Text))
                txtHour.Text = "00";
            if (txtHour.Text.Length == 1)
                txtHour.Text = string.Format("0{0}", txtHour.Text);

            SetUpdateTime();
        }
        private bool ValidateHour()
        {
            int hour = 0;
            // Text that fails to parse leaves hour at 0, which is in range.
            int.TryParse(txtHour.Text, out hour);
            if (hour < 0 || hour > 23)
                return false;
            return true;
        }
        private void txtMinute_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtMinute.Text))
                txtMinute.Text = "00";
            if (txtMinute.Text.Length == 1)
                txtMinute.Text = string.Format("0{0}", txtMinute.Text);

            SetUpdateTime();
        }
        private bool ValidateMinute()
        {
            int minute = 0;
            int.TryParse(txtMinute.Text, out minute);
            if (minute > 59 || minute < 0)
                return false;
            return true;
        }

        private void txtHour_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (char 8) is let through; any other non-digit is dropped by setting
            // Handled.
            if (8 == (int)e.KeyChar)//退格键
            {
                return;
            }
            if (!DoBalance.IsNumeric(e.KeyChar.ToString()))
                e.Handled = true;
        }

        private void txtMinute_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (8 == (int)e.KeyChar)//退格键
            {
                return;
            }

            if (!DoBalance.IsNumeric(e.KeyChar.ToString()))
                e.Handled = true;
        }

        private void cbbDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            parentForm._modified = true;
            SetUpdateTime();
        }
        #endregion

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            HotKeyF3();
        }

        /// <summary>
        /// Runs on the worker thread and touches no controls; all UI updates go through
        /// ReportProgress. When the network is not on it returns without reporting, so the bar and
        /// message are left unchanged.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (NetWork.SystemNetWorkStatus != NetWorkStatus.NetOn)
                return;
            backgroundWorker1.ReportProgress(10);
            DateTime datetime = SynSystemTimeClass.GetSystemTime();
            // A default(DateTime) from GetSystemTime is taken as a failed fetch.
            if (datetime != default(DateTime))
            {
                backgroundWorker1.ReportProgress(50);
                SynSystemTimeClass.isSynTimeByPos = true;
                SynSystemTimeClass.SetLocalTime(datetime);
                backgroundWorker1.ReportProgress(75);
                // Passes "-1" for the first four settings and DateTime.Now, read after the clock
                // was set, so the stored last-sync time is the synchronized time.
                SynSystemTimeClass.SaveConfigInfo("-1", "-1", "-1", "-1", DateTime.Now, "0");
                backgroundWorker1.ReportProgress(100, "同步完成");
            }
            else
            {
                backgroundWorker1.ReportProgress(100, "同步失败，请检查网络连接是否正确");
            }
        }

        /// <summary>
        /// A null UserState blanks lblMsg, so only the final 100% report shows a message.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BarSynTime.Value = e.ProgressPercentage;
            lblMsg.Text = e.UserState == null ? "" : e.UserState.ToString();
        }

        private void txtHour_TextChanged(object sender, EventArgs e)
        {
            parentForm._modified = true;
        }

        private void txtMinute_TextChanged(object sender, EventArgs e)
        {
            parentForm._modified = true;
        }
        #region 成员

        /// <summary>
        /// Shows one message for either a bad hour or a bad minute and returns false.
        /// </summary>
        internal bool ValidateData()
        {
            if (!ValidateHour() || !ValidateMinute())
            {
                ExtMessageBox.Show("时分设置不正确，请重新设置");
                return false;
            }
            return true;
        }

        internal void SaveData()
        {
            // The schedule is written with default(DateTime) and "-1" in place of a sync time.
            SynSystemTimeClass.SaveConfigInfo(this.cbIsUse.Checked ? "1" : "0", this.cbbDay.Text, this.txtHour.Text, this.txtMinute.Text, default(DateTime), "-1");

            // The timer decision uses the values read back from the store rather than the control
            // values: it runs only when the stored IsUse is "1" and the stored day is a valid week
            // day.
            SynConfigINI ini = SynSystemTimeClass.LoadConfigInfo();
            if (ini.IsUse == "1" && SynSystemTimeClass.IsWeekDay(ini.Day))
                SynSystemTimeClass.TimerStart();
            else
                SynSystemTimeClass.TimerStop();
        }

        internal bool SavePageData()
        {
            try
            {
                SaveData();
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
