/*
 * Runs the startup checks on a background thread while the splash form stays on screen, then
 * closes the form. CheckInformation calls the steps in a fixed order: first-run check, update-tool
 * check and download, server reachability, version check and solution check. Each step runs inside
 * a SplashHelper that is given a status text and timer_Elapsed, which writes text into lblStatus.
 * The steps share isNext, which CloseForm clears on the UI thread, so once any step closes the
 * form the later steps do nothing. Update state passes between steps through LiveUpdateHelper's
 * static flags and AppUtils.NetWork.SystemNetWorkStatus.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Calmebex.PosUI.UIHelper;
using Calmebex.AppUtils.Logging;
using ZalneVio.Controls;
using Galbenia.Web;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 启动窗体
    /// </summary>
    public partial class SplashForm : Calmebex.PosSkin.SkinForm
    {

        /// <summary>
        /// Set to true only in the failure branches of CheckLiveUpdateVersion and CheckPosStart,
        /// just before they close the form, so code outside the form can tell a forced exit from a
        /// normal close.
        /// </summary>
        internal bool AppExit { get { return appExit; } private set { appExit = value; } }
        /// <summary>
        /// Starts true and is cleared only inside CloseForm's UI-thread callback; every step checks
        /// it first.
        /// </summary>
        private bool isNext = true;//下载完更新程序，关闭程序用
        private bool appExit = false;//是否直接退出程序

        /// <summary>
        /// 初始化 <see cref="SplashForm" /> 类的新实例。
        /// </summary>
        public SplashForm()
        {
            InitializeComponent();

            // Makes the label a child of the picture box, so its transparent background shows the
            // image instead of the form, and its location is measured from the picture box.
            this.pictureBoxPos1.Controls.Add(this.lblStatus);
        }

        private void SplashForm_Load(object sender, EventArgs e)
        {
            // The checks block on sleeps and network calls, so they run off the UI thread;
            // IsBackground keeps the thread from holding the process open.
            Thread thread = new Thread(new ThreadStart(CheckInformation))
            {
                Name = "CheckInformation",
                Priority = ThreadPriority.Highest,
                IsBackground = true
            };
            thread.Start();
        }

        /// <summary>
        /// 检测登录信息
        /// </summary>
        private void CheckInformation()
        {
            var st = new System.Diagnostics.Stopwatch();
            st.Start();

            var isFootTime = this.CheckFirstTime();

            // On a first run every check is skipped and only the minimum display time and the
            // close still apply.
            if (!isFootTime)
            {
                this.CheckLiveUpdateVersion();
                this.UpdateLiveProgram();
                this.CheckServiceState();
                this.CheckUpdate();
                this.CheckPosStart();
            }

            st.Stop();
            // A fast startup is padded so the splash stays up about three seconds, for example
            // 1200 ms elapsed gives an 1800 ms sleep; if a step already closed the form, no
            // padding is added.
            if (st.ElapsedMilliseconds <= 2000 && isNext)
            {
                using (var timer = new SplashHelper<bool>("加载系统信息", this.timer_Elapsed))
                {
                    timer.Run(() => { Thread.Sleep(3000 - (int)st.ElapsedMilliseconds); return false; });
                }
            }
            // Does nothing when an earlier step already closed the form.
            this.CloseForm();
        }

        /// <summary>
        /// 判断是否第一次登陆
        /// </summary>
        /// <returns></returns>
        private bool CheckFirstTime()
        {
            using (var timer = new SplashHelper<bool>("检测系统配置", this.timer_Elapsed))
            {
                return timer.Run(() =>
                {
                    Thread.Sleep(1000);
                    return PosBLL.CommonUtils.CheckFisrtTime();
                });
            }
        }

        /// <summary>
        /// 检查升级程序
        /// </summary>
        private void CheckLiveUpdateVersion()
        {
            if (!isNext) return;
            // Both helpers receive folders under update for today's date formatted yyyy-MM-dd, and
            // they run before the network check, so they also run offline.
            LiveUpdateHelper.DoHotKeySet(AppDomain.CurrentDomain.BaseDirectory + "update\\" + DateTime.Today.ToString("yyyy-MM-dd") + "\\UpdateFiles");
            LiveUpdateHelper.DelUpdateInfo(AppDomain.CurrentDomain.BaseDirectory + "update\\" + DateTime.Today.ToString("yyyy-MM-dd"));
            // Reads the network status as it stands before CheckServiceState refreshes it later in
            // CheckInformation.
            if (AppUtils.NetWork.SystemNetWorkStatus != Enums.NetWorkStatus.Success) return;
            using (var timer = new SplashHelper<bool>("检查更新程序", this.timer_Elapsed))
            {
                timer.Run(() =>
                {
                    bool _exit = false;
                    bool isliveupdate = LiveUpdateHelper.CheckLiveUpdate(ref _exit);

                    if (_exit)
                    {
                        // Invoke waits for the UI thread, so the message is shown before AppExit
                        // is set and the form closes.
                        this.Invoke(new MethodInvoker(() =>
                         {
                             ExtMessageBox.Show(this, "数据库版本大于最新版本，请重新安装POS客户端！");
                         }));
                        this.AppExit = true;
                        this.CloseForm();
                        return false;
                    }
                    else
                    {
                        // UpdateLiveProgram reads this flag next to decide whether to download.
                        LiveUpdateHelper.IsLiveUpdate = isliveupdate;
                        return LiveUpdateHelper.IsLiveUpdate;
                    }
                });
            }
        }

        /// <summary>
        /// 更新升级程序
        /// </summary>
        private void UpdateLiveProgram()
        {
            if (!isNext) return;
            // Runs only when CheckLiveUpdateVersion stored true in IsLiveUpdate.
            if (!LiveUpdateHelper.IsLiveUpdate) return;

            using (var timer = new SplashHelper<bool>("下载更新程序", this.timer_Elapsed))
            {
                timer.Run(() =>
                {
                    Thread.Sleep(1000);
                    // CheckUpdate may overwrite this flag later when the network status is
                    // Success.
                    LiveUpdateHelper.IsUpdateVersion = LiveUpdateHelper.UpdateLiveProgram();
                    return LiveUpdateHelper.IsUpdateVersion;
                });
            }
        }

        /// <summary>
        /// 检查服务器状态
        /// </summary>
        private void CheckServiceState()
        {
            if (!isNext) return;

            // Holds the value returned from the request; -100 makes the method throw
            // TerminationException(-1), which leaves CheckInformation and skips the remaining
            // steps and the final CloseForm.
            var times = 0;
            using (var timer = new SplashHelper<int>("连接远程服务器", this.timer_Elapsed))
            {
                times = timer.Run(() =>
                 {
                     int _time = AppUtils.NetWork.HttpRequestState(Calmebex.PosBLL.MasterFormManager.ServiceUrl, 30000);
                     // A result from -100 up to 200 counts as reachable, so 150 gives Success and
                     // 250 or -150 give Faile; later steps skip when the status is not Success.
                     AppUtils.NetWork.SystemNetWorkStatus = (_time > 200 || _time < -100) ? Enums.NetWorkStatus.Faile : Enums.NetWorkStatus.Success;
                     return _time;
                 });
            }

            //超时请求
            if (times == -100) throw new AppUtils.TerminationException(-1);//超时        
        }

        /// <summary>
        /// 检查是否需要更新
        /// </summary>
        private void CheckUpdate()
        {
            if (!isNext) return;
            if (AppUtils.NetWork.SystemNetWorkStatus != Enums.NetWorkStatus.Success) return;
            using (var timer = new SplashHelper<bool>("检测系统版本信息", this.timer_Elapsed))
            {
                timer.Run(() =>
                 {
                     //检察各种文件的版本情况
                     var _successUpdate = LiveUpdateHelper.CheckUpdate();
                     LiveUpdateHelper.IsUpdateVersion = _successUpdate;
                     return LiveUpdateHelper.IsUpdateVersion;
                 });
            }

            //更新后直接退出
            if (LiveUpdateHelper.IsUpdateVersion)
            {
                // A true result ends startup here, and isNext then stops CheckPosStart.
                this.CloseForm();
            }
        }

        /// <summary>
        /// 检查Pos解决方案是否已启动
        /// </summary>
        private void CheckPosStart()
        {
            if (!isNext) return;
            if (AppUtils.NetWork.SystemNetWorkStatus != Enums.NetWorkStatus.Success) return;
            using (var timer = new SplashHelper<bool>("检测服务器账套信息", this.timer_Elapsed))
            {
                timer.Run(() =>
                {
                    Thread.Sleep(1000);
                    //检查
                    LitJson.JsonData data = new LitJson.JsonData();
                    // The server is asked about the database set in MasterFormManager.DataBase.
                    data["database"] = Calmebex.PosBLL.MasterFormManager.DataBase;
                    var _result = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(new AppUtils.ServiceRequestParams
                    {
                        Address = string.Format("{0}{1}", Calmebex.PosBLL.MasterFormManager.ServiceUrl,
                        "GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/CheckPosStart"),
                        MethodParams = data
                    });
                    // Blocks entry only when the call succeeded and its value converts to false; a
                    // failed call lets startup go on.
                    if (_result.Status && !Convert.ToBoolean(_result.Value))
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            ExtMessageBox.Show(this, "当前连接的账套下没有启用零售POS解决方案，禁止进入系统!");
                        }));
                        this.AppExit = true;
                        this.CloseForm();

                    }

                    // The returned value is not read; the step acts only through AppExit and
                    // CloseForm.
                    return false;
                });
            }
        }

        private void CloseForm()
        {
            // Ensures the form is closed once, even though several steps and CheckInformation can
            // call this.
            if (!isNext) return;
            if (this != null && !this.IsDisposed)
            {
                this.Invoke(new MethodInvoker(() =>
                  {
                      // Cleared on the UI thread before Close, so the checking thread sees the
                      // change once Invoke returns.
                      isNext = false;
                      this.Close();
                  }));
            }
        }

        /// <summary>
        /// Marshals status text onto the UI thread; errors from Invoke, such as calls after the
        /// form is disposed, are logged instead of ending the checking thread.
        /// </summary>
        private void timer_Elapsed(string msg)
        {
            try
            {
                if (this != null && !this.IsDisposed)
                {
                    this.Invoke(new MethodInvoker(() =>
                      {
                          this.lblStatus.Text = msg;
                      }));
                }
            }
            catch (Exception ex) { Log.DebugFormat("\r\nSplashForm发生错误:{0}", ex); }
        }

        private void SplashForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks Alt+F4 as handled at form level.
            if (e.KeyCode == Keys.F4 && e.Modifiers == Keys.Alt)
                e.Handled = true;
        }
    }
}
