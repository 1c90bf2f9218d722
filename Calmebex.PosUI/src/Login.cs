/*
 * Runs the point-of-sale login screen, covering operator login, administrator login, data download
 * and shutdown of helper processes. Operator login goes through NewLogin and
 * LoginUserManager.Login, which is given DoLogining as its callback; an accepted login opens
 * RetailForm and hides this form. When RetailForm closes, form_FormClose either ends the
 * application or brings this form back: in the wait-for-shift-handover state only the password is
 * asked again, and it is checked against the stored UserInfo. The F2, F3, F4 and Esc hot keys call
 * the same handlers as the buttons. The borderless form also paints its own minimise and close
 * buttons and tracks the mouse over them by hand.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosDataDown;
using Calmebex.Enums;
using Calmebex.PosUI.UIHelper;
using Calmebex.AppUtils.Logging;
using System.Threading;
using ZalneVio.Controls;
namespace Calmebex.PosUI
{
    public partial class Login : Form
    {

        private ZalneVio.Controls.PanelPos panel1;
        private ZalneVio.Controls.PanelPos paneluser;
        private ZalneVio.Controls.ButtonPos btnClose;
        private ZalneVio.Controls.ButtonPos btnPosDown;
        private ZalneVio.Controls.ButtonPos btnLogin;
        private ZalneVio.Controls.PanelPos panelmaster;
        private ZalneVio.Controls.ButtonPos btnmasterlogin;
        private ZalneVio.Controls.ButtonPos buttonPos1;
        private ZalneVio.Controls.ButtonPos btnModifyPasw;
        private ZalneVio.Controls.TableLayoutPanelPos tableLayoutPanelPos1;
        private ZalneVio.Controls.PanelPos panelPos1;
        private ZalneVio.Controls.PictureBoxPos logo;
        private ZalneVio.Controls.PanelPos panelPos2;
        private ZalneVio.Controls.CheckBoxPos checkBoxPos1;
        private ZalneVio.Controls.LabelPos lblVersion;
        private ProgressBar progPosData;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.LabelPos lblcompleted;
        private ZalneVio.Controls.PanelPos panelPos4;
        private ZalneVio.Controls.TextBoxPos UserName;
        private ZalneVio.Controls.PictureBoxPos pictureBoxPos1;
        private ZalneVio.Controls.PanelPos panelPos5;
        private ZalneVio.Controls.TextBoxPos PassWord;
        private ZalneVio.Controls.PictureBoxPos pictureBoxPos2;
        private ZalneVio.Controls.LabelPos labelPos1;
        #region 构造函数
        /// <summary>
        /// Set by the Login(bool) constructor. While true, HotKeyF3 asks for a dictionary download;
        /// acsyPos_FormClosed clears it after a download succeeds.
        /// </summary>
        public bool isFirst = false;
        /// <summary>
        /// Holds the _isSuccess value of the last AcsyPosDataForm that closed, as copied in
        /// acsyPos_FormClosed.
        /// </summary>
        public bool posDownIsSuccess = false;
        /// <summary>
        /// Becomes true only through DoLogining and false when RetailForm hands control back in
        /// form_FormClose. The password-only re-entry in btnLogin_Click does not set it.
        /// </summary>
        public bool LoginSuccess = false;
        /// <summary>
        /// Each key registered in the constructor maps to one handler on this form. F3 maps to
        /// DownLoadData, not to HotKeyF3.
        /// </summary>
        protected Calmebex.PosBLL.HotKey hotKey = new Calmebex.PosBLL.HotKey();//热键
        /// <summary>
        /// Passed to AcsyPosDataForm. It is false for the automatic download that Login_Load starts
        /// when the network is down, and true when DownLoadData starts a download from the button
        /// or F3.
        /// </summary>
        private bool ManualDownData = true;
        private EMouseState mouseState = EMouseState.None;
        private int _LoginButtonPos = 0;
        /// <summary>
        /// 构造函数
        /// </summary>
        public Login()
        { 
            InitializeComponent();
            // 没有窗口管理器（Xvfb）时最大化不起作用：窗体直接占满屏幕，登录面板才在屏幕中间
            this.Bounds = System.Windows.Forms.Screen.GetBounds(this);
            // Centres panel1 on the screen and lifts it 30 pixels; only the location changes.
            // Example: on a 1920×1080 screen with the 538×352 panel, x = 960 − 269 = 691 and y =
            // 540 − 176 − 30 = 334.
            panel1.SetBounds(System.Windows.Forms.Screen.GetBounds(this).Width / 2 - panel1.Width / 2, System.Windows.Forms.Screen.GetBounds(this).Height / 2 - panel1.Height / 2 - 30, panel1.Width, panel1.Height,
            BoundsSpecified.Location);
            this.KeyPreview = true;
            hotKey.FormObj = this;
            // FormObj has to be set and InitializeInvoke called before any key is registered,
            // because the registrations that follow depend on this form.
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.F2, new HotKeyMethod(HotKeyF2));
            hotKey.RegisterHotKey(Keys.Escape, new HotKeyMethod(HotKeyESC));
            hotKey.RegisterHotKey(Keys.F3, new HotKeyMethod(DownLoadData));
            hotKey.RegisterHotKey(Keys.F4, new HotKeyMethod(HotKeyF4));
            // Hands the user-name and password boxes to the touch keyboard manager so on-screen
            // input can reach them.
            PosUI.Touch.VKeyBoard.VkManager.Bind(this, new List<Control>() { UserName, PassWord }, null);
            InitControlClick();
        }
        /// <summary>
        /// 初始化界面颜色
        /// </summary>
        private void InitColorAndImage()
        {
            this.ForeColor = new SkinFormColorTable().Fore;
        }
        public void InitControlClick()
        {
            // Each button turns grey-green while pressed. The MouseUp handlers below put back the
            // same colour the designer gives that button: blue for the two login buttons and grey
            // for the rest.
            btnLogin.MouseDown += (sender, e) => btnLogin.BackColor = Color.FromArgb(169, 183, 183);
            btnModifyPasw.MouseDown += (sender, e) => btnModifyPasw.BackColor = Color.FromArgb(169, 183, 183);
            buttonPos1.MouseDown += (sender, e) => buttonPos1.BackColor = Color.FromArgb(169, 183, 183);
            btnPosDown.MouseDown += (sender, e) => btnPosDown.BackColor = Color.FromArgb(169, 183, 183);
            btnClose.MouseDown += (sender, e) => btnClose.BackColor = Color.FromArgb(169, 183, 183);
            btnmasterlogin.MouseDown += (sender, e) => btnmasterlogin.BackColor = Color.FromArgb(169, 183, 183);


            btnLogin.MouseUp += (sender, e) => btnLogin.BackColor = Color.FromArgb(70, 153, 229);
            btnModifyPasw.MouseUp += (sender, e) => btnModifyPasw.BackColor = Color.FromArgb(153, 153, 153);
            buttonPos1.MouseUp += (sender, e) => buttonPos1.BackColor = Color.FromArgb(153, 153, 153);
            btnPosDown.MouseUp += (sender, e) => btnPosDown.BackColor = Color.FromArgb(153, 153, 153);
            btnClose.MouseUp += (sender, e) => btnClose.BackColor = Color.FromArgb(153, 153, 153);
            btnmasterlogin.MouseUp += (sender, e) => btnmasterlogin.BackColor = Color.FromArgb(70, 153, 229);
        }
        /// <summary>
        /// 登录界面加载
        /// </summary>
        /// <param name="isFirst">isfirst标志是否第一次实例化登录窗体</param>
        public Login(bool isfirst)
            : this()
        {
            // this() has already run at this point, so the controls and hot keys exist before
            // isFirst is stored.
            isFirst = isfirst;
        }

        private void Login_Load(object sender, EventArgs e)
        {
            Calmebex.PosUI.PicManager.DownLoadPic d = new Calmebex.PosUI.PicManager.DownLoadPic();
            // Hands the progress bar and the two labels to the picture downloader, which reports
            // its progress through them.
            d.StartDownloadPic(progPosData, lblcompleted, labelPos3);
            // The login-time TimeChanged handler is attached here. form_FormClose swaps it back in
            // after the retail screen has used DailyOperator.SystemEvents_TimeChanged.
            Microsoft.Win32.SystemEvents.TimeChanged += new EventHandler(DailyOperator.SystemEventsLogin_TimeChanged);
            SetMouseEvent();
            SynSystemTimeClass.CheckUpdateTime();
            MasterFormManager.GetcurrentLedger();

            // When the network is down, a download starts on its own in the background with
            // ManualDownData false. Otherwise the cursor goes straight to the user-name box.
            if (NetWork.SystemNetWorkStatus == NetWorkStatus.NetError)
            {
                ManualDownData = false;
                // HotKeyF3 shows its dialog through Invoke, so this thread waits until the
                // download window closes while the UI thread keeps working.
                Thread thread = new Thread(HotKeyF3);
                thread.IsBackground = true;
                thread.Start();

            }
            else
            {
                UserName.Focus();
            }

        }
        //关闭指定进程
        public void KillProcess()
        {
            // The first pass asks every process named PosBackUpDataApplication to close its main
            // window. The second pass kills the first process whose lower-cased name plus ".exe"
            // equals pos_touch.exe and then stops looking.
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                if (process.ProcessName == "PosBackUpDataApplication")
                {

                    process.CloseMainWindow();
                }
            }

            Process[] curExeProcess1 = Process.GetProcesses();
            foreach (Process process in curExeProcess1)
            {

                if (process.ProcessName.ToLower() + ".exe" == "pos_touch.exe")
                {
                    for (int j = 0; j < process.Threads.Count; j++)
                    {
                        process.Threads[j]?.Dispose(); // Mono lists the threads without ProcessThread objects
                    }
                    process.Kill();
                    break;
                }
            }
        }
        /// <summary>
        /// F4按键,修改管理员密码
        /// </summary>
        private void HotKeyF4()
        {
            // F4 opens the password dialog only while the administrator panel is showing.
            if (!panelmaster.Visible)
            {
                return;
            }
            btnModifyPasw_Click(new object(), new EventArgs());

        }
        /// <summary>
        /// F2按键,切换系统管理员登录
        /// </summary>
        private void HotKeyF2()
        {
            // A height of 1 on panelPos2 marks the wait-for-shift-handover state set by
            // form_FormClose. In that state F2 cannot switch to administrator mode.
            if (panelPos2.Height == 1)
            {
                return;
            }
            // Flipping Checked raises checkBoxPos1_CheckedChanged, and that handler swaps the two
            // button panels.
            checkBoxPos1.Checked = !checkBoxPos1.Checked;
        }
        /// <summary>
        /// ESC按键,退出程序
        /// </summary>
        private void HotKeyESC()
        {
            // With no shift handover pending, the program logs, stops the helper processes and
            // exits without asking anything.
            if (RetailVar.RetailCurrState != RetailState.IsWaitShiftTurn)
            {

                Log.Info("应用程序日志：程序关闭 发生在 Login.cs 位置 151行");
                KillProcess();
                Process[] processCollection = System.Diagnostics.Process.GetProcesses();
                foreach (Process process in processCollection)
                {
                    if (process.ProcessName == "PosBackUpDataApplication")
                    {
                        process.Kill();
                    }
                }
                System.Windows.Forms.Application.Exit();
            }
            else
            {
                // 提示交班完成退出系统
                string[] buttonTexts = new string[] {"是(Y)", "否(N)", "交班(F2)" };
                Keys[] keyCode = new Keys[] {Keys.Y, Keys.N, Keys.F2};
                // The dialog has three captions and uses AbortRetryIgnore. Only Abort (exit) and
                // Ignore (return to a clean login) are handled below; any other result leaves the
                // form as it was.
                DialogResult result = MessageBoxForm.ExtMessageBox.Show("当前操作员【" 
                    + PosBLL.UserInfo.UserCode + "】，是否结束本次收银，并且退出？", "系统提示",
                        MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Question, buttonTexts, keyCode);

                if (result == DialogResult.Abort)
                {
                    // ReLogin clears the session before the program exits.
                    if (!ReLogin())
                    {
                        return;
                    }

                    Log.Info("应用程序日志：程序关闭 发生在 Login.cs 位置 170行");
                    Process[] processCollection = System.Diagnostics.Process.GetProcesses();
                    foreach (Process process in processCollection)
                    {
                        if (process.ProcessName == "PosBackUpDataApplication")
                        {
                            process.Kill();
                        }
                    }
                    KillProcess();
                    System.Windows.Forms.Application.Exit();
                }
                else if (result == DialogResult.Ignore)
                {
                    // Ignore ends the session but keeps the program open. The fields, panelPos2
                    // height and download button below are reset to the same state form_FormClose
                    // sets for a normal sign-out.
                    if (!ReLogin())
                    {
                        return;
                    }

                    Log.Info("PosBackUpDataApplication测试程序关闭 位置 185行");
                    Process[] processCollection1 = System.Diagnostics.Process.GetProcesses();
                    foreach (Process process in processCollection1)
                    {
                        if (process.ProcessName == "PosBackUpDataApplication")
                        {

                            Log.Info("PosBackUpDataApplication进入关闭  位置在 191行");
                            process.Kill();
                        }
                    }
                    UserName.Text = "";
                    PassWord.Text = "";
                    UserName.Enabled = true;
                    UserName.Focus();
                    panelPos2.Height = 29;
                    btnPosDown.Enabled = true;
                    btnPosDown.ForeColor = Color.FromArgb(75, 75, 75);
                }
            }
        }
        //确认关闭前清除个人信息
        private bool ReLogin()
        {
            // Offers to delete held bills when any exist, then clears UserInfo and the retail
            // variables. It returns true on every path, so the callers' early returns never
            // happen. If the count string is not numeric, Convert.ToUInt32 throws.
            string s = DoHangBill.GetHangBillCount();
            if (Convert.ToUInt32(s) != 0)
            {
                //提示是否清除挂单信息？
                if (MessageBoxForm.ExtMessageBox.Show("系统目前有存在挂单，退出系统是否清除挂单信息？",
                    "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                     == DialogResult.Yes)
                {
                    LoginUserManager.DeleteDraftBill();
                    // After draft bills are deleted, every cache is invalidated so no stale bill
                    // data stays in memory.
                    Calmebex.AppUtils.CacheList.InvalidateAllCache();
                }
            }

            UserInfo.Clear();
            RetailVar.ReSetAllVar();

            return true;
        }
        private void HotKeyF3()
        {
            // A download runs only in operator mode and only while the download button is enabled;
            // the handover state disables that button.
            if (!paneluser.Visible || !btnPosDown.Enabled)
            {
                return;
            }

            // A local update id of 0, or a first run, switches the download to the dictionary set
            // instead of the default set.
            int localId = AcsyPosData.GetLocalUpdateID();

            AcsyPosDataForm acsyPos = new AcsyPosDataForm(ManualDownData);
            if (isFirst // isfirst == true就是第一次进入系统，下载数据字典
                || localId == 0 )
            { //数据下载中的字典下载
                acsyPos.DownDataNum = Enums.DownDataNum.Dictionaries;
            }
            // This method runs on worker threads, so the modal download window is handed to the UI
            // thread with Invoke. The else branch shows the window directly when the method is
            // already on the UI thread.
            if (this.InvokeRequired)
            {
                //新建委托，在界面线程中显示同步数据窗体
                ShowAscForm showAsyForm = DoShowAscForm;
                base.Invoke(showAsyForm, new object[] { acsyPos });

            }
            else
            {
                //点击关闭才执行acsyPos_FormClosed将posDownIsSuccess返回true
                acsyPos.FormClosed += new FormClosedEventHandler(acsyPos_FormClosed);
                //点击关闭才执行将posDownIsSuccess返回true
                acsyPos.ShowDialog(this);
            }
            // UserName.Invoke moves focus back on the UI thread after the dialog closes, whichever
            // thread ran this method.
            UserName.Invoke(new EventHandler((sernder, e) =>
            {
                UserName.Focus();
            }));
        }
        /// <summary>
        /// 显示同步数据窗体
        /// </summary>
        /// <param name="acsyPosForm">继承Form类</param>
        private void DoShowAscForm(Form acsyPosForm)
        {

            acsyPosForm.FormClosed += new FormClosedEventHandler(acsyPos_FormClosed);
            acsyPosForm.ShowDialog(this);
        }
        /// <summary>
        /// 同步数据窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void acsyPos_FormClosed(object sender, EventArgs e)
        {
            // The sender must be an AcsyPosDataForm; any other sender makes the cast null and this
            // line throws. After a success the config and system caches are invalidated so later
            // reads load the new data, and the dictionary download is no longer forced.
            posDownIsSuccess = (sender as AcsyPosDataForm)._isSuccess;
            if (posDownIsSuccess)
            {
                (sender as AcsyPosDataForm).Close();
                PosConfigInfo.InvalidateCache();
                SysDataCache.InvalidateCache();
                isFirst = false;
                // After a successful download the network status is set to NetError.
                NetWork.SystemNetWorkStatus = NetWorkStatus.NetError;
                
            }
        }
        private void Login_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Force-kills every backup-data helper process, stops the touch process through
            // KillProcess, and then disposes the form.
            Process[] processCollection = System.Diagnostics.Process.GetProcesses();
            foreach (Process process in processCollection)
            {
                if (process.ProcessName == "PosBackUpDataApplication")
                {
                    process.Kill();
                }
            }

            KillProcess();
            base.Dispose();
        }

        /// <summary>
        /// 登录按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Enter and the login button come here in both modes. Administrator mode goes to
            // btnmasterlogin_Click.
            if (panelmaster.Visible)//管理员登录
            {
                btnmasterlogin_Click(btnmasterlogin, new EventArgs());
                return;
            }
            // An empty UserCode means nobody is signed in, so a full name-and-password login is
            // run. A UserCode that is set only occurs in the handover state, where just the
            // password is compared.
            if (string.IsNullOrEmpty(UserInfo.UserCode))//没有找到登录名
            {
                NewLogin();
                return;
            }
            //密码登录
            string passWord = PassWord.Text;
            // Compares the text exactly, with no trimming, against the password stored at the last
            // login.
            if (passWord == UserInfo.PassWord)
            {
                ShowRetailForm();
            }
            else
            {
                MessageBoxForm.ExtMessageBox.Show("密码错误！", "系统提示", MessageBoxButtons.OK);
                PassWord.Clear();
                PassWord.Focus();
            }
        }
        private void NewLogin()
        {
            // Only the user name is trimmed, so spaces around a password are kept and sent as
            // typed.
            string userName = UserName.Text.Trim();
            string passWord = PassWord.Text;
            //登录名：名字为空
            if (userName == "")
            {
                MessageBoxForm.ExtMessageBox.Show("请输入正确的用户名！", "系统提示", MessageBoxButtons.OK);
                UserName.Focus();
            }
            //登录名：名字不能为admin，超级用户
            else if (userName.ToLower().Trim() == "admin" || userName.ToLower().Trim() == "超级用户")
            {
                MessageBoxForm.ExtMessageBox.Show("超级用户不能登录Pos！", "系统提示", MessageBoxButtons.OK);
                UserName.Clear();
                UserName.Focus();
            }
            //读取本地和服务器上的登录名，如果匹配了就判断登录成功
            else
            {
                bool isOffLine;
                if (NetWork.SystemNetWorkStatus == NetWorkStatus.NetError)
                {
                    isOffLine = true;
                }
                else
                    isOffLine = false;
                // The final flag is true when the network is not in NetError, so the login is
                // checked online or offline to match. DoLogining receives the result dictionary.
                LoginUserManager.Login(this, userName, passWord, MasterFormManager.DataBase,
                    !isOffLine, DoLogining);
            }
        }
        private void DoLogining(Dictionary<string, string> User)
        {
            // Success is recognised only when LoginMsg equals this exact text; any other message
            // is shown to the user as an error.
            if (User["LoginMsg"] == "登录成功！")
            {
                LoginSuccess = true;
                PosLoginUser loginUser = new PosLoginUser();
                loginUser.UserCode = User["UserCode"];
                loginUser.FullName = User["FullName"];
                loginUser.PassWord = User["PassWord"];
                // Every key read here must be in the dictionary, because the Dictionary indexer
                // throws on a missing key. Eid must be an integer string.
                loginUser.EId = Convert.ToInt32(User["Eid"]);
                loginUser.EtypeId = User["Etypeid"];
                loginUser.Lim = User["Lim"];
                loginUser.LoginTime = DateTime.Now;
                // A null maxpre falls back to the literal shown. An empty saleminvalue below
                // becomes 0.
                loginUser.MaxPre = Convert.ToDouble(User["maxpre"] ?? "-999999999918.99");
                if (string.IsNullOrEmpty(User["saleminvalue"]))
                    loginUser.SaleMinValue = 0;
                else
                    loginUser.SaleMinValue = Convert.ToDouble(User["saleminvalue"]);
                loginUser.DataBase = MasterFormManager.DataBase;
                UserInfo.SetLoginUser(loginUser);
                // The permission string is stored both on the user and in Limit, and later
                // permission checks can read either one.
                Limit.LimitString = User["Lim"];

                Log.Info("登陆日志：登陆成功 发生在Login 位置：347 ");
               
                ShowRetailForm();
            }
            else
            {
                MessageBoxForm.ExtMessageBox.Show(User["LoginMsg"], "系统提示", MessageBoxButtons.OK);
                // A message that mentions the password clears only the password. Any other failure
                // clears both fields and starts again at the user name.
                if (User["LoginMsg"].Contains("密码"))
                {
                    PassWord.Clear();
                    PassWord.Focus();
                }
                else
                {
                    UserName.Clear();
                    PassWord.Clear();
                    UserName.Focus();
                }
            }
        }
        /// <summary>
        /// 显示主界面
        /// </summary>
        private void ShowRetailForm()
        {
            RetailForm posRetail = new RetailForm();
            try
            {
                // The FormClosing handler has to be attached before Show so this form can react
                // when the retail screen closes. An exception while showing or hiding is logged
                // and the login form stays as it was.
                posRetail.FormClosing += new FormClosingEventHandler(form_FormClose);
                posRetail.Show();
                this.Hide();
            }
            catch (Exception ex)
            {
                Log.Info("登陆日志：隐藏登录界面失败发生在login.cs 第378行 ",ex);
            }
        }
        /// <summary>
        /// PosRetail～FormClosed事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_FormClose(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            RetailForm retail = sender as RetailForm;
            // DoChangeGrid runs and the info form is closed before the state check, whichever way
            // the retail screen closes.
            retail.DoChangeGrid();
            if (retail.showinfo != null)
                retail.showinfo.CloseForm();

            // Any state other than a shift handover or a wait for one ends the whole program:
            // helper processes stop and this form closes.
            if (RetailVar.RetailCurrState != RetailState.ShiftTurn &&
                RetailVar.RetailCurrState != RetailState.IsWaitShiftTurn)
            {
                Process[] processCollection = System.Diagnostics.Process.GetProcesses();
                foreach (Process process in processCollection)
                {
                    if (process.ProcessName == "PosBackUpDataApplication")
                    {
                        process.Kill();
                    }
                }
                KillProcess();
                base.Close();
            }
            else
            {
                base.Show();
                LoginSuccess = false;
                // Waiting for handover keeps the current user. The user name is locked, the
                // download button disabled and panelPos2 set to 1 pixel high, which disables F2,
                // so btnLogin_Click later checks only the password.
                if (RetailVar.RetailCurrState == RetailState.IsWaitShiftTurn)
                {
                    UserName.Enabled = false;
                    PassWord.Clear();
                    PassWord.Focus();
                    btnPosDown.Enabled = false;
                    btnPosDown.ForeColor = Color.Silver;
                    panelPos2.Height = 1;
                }
                else
                {
                    // A completed handover clears the user and the retail state and restores the
                    // normal login layout.
                    UserInfo.Clear();
                    RetailVar.ReSetAllVar();
                    UserName.Clear();
                    UserName.Enabled = true;
                    PassWord.Clear();
                    UserName.Focus();
                    panelPos2.Height = 29;
                    btnPosDown.Enabled = true;
                    btnPosDown.ForeColor = Color.FromArgb(75, 75, 75);
                }
                // Swaps the time-change handler back to the login version while the login form is
                // showing.
                Microsoft.Win32.SystemEvents.TimeChanged -= new EventHandler(DailyOperator.SystemEvents_TimeChanged);
                Microsoft.Win32.SystemEvents.TimeChanged += new EventHandler(DailyOperator.SystemEventsLogin_TimeChanged);
            }
        }

        private void UserName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on the user name moves to the password box, but not when the name is
                // blank.
                if (UserName.Text.Trim() == "")
                    MessageBoxForm.ExtMessageBox.Show("请输入正确的用户名！", "系统提示");
                else
                    PassWord.Focus();
            }
        }

        private void PassWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on the password box logs in according to the administrator check box.
                if (!checkBoxPos1.Checked)
                    btnLogin_Click(sender, new EventArgs());
                else
                    btnmasterlogin_Click(sender, new EventArgs());

            }
        }

        /// <summary>
        /// 下载按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPosDown_Click(object sender, EventArgs e)
        {
            DownLoadData();
        }

        private void DownLoadData()
        {
            // Downloads are allowed only in operator mode. The work runs on a background thread so
            // the UI thread stays free to show the dialog through Invoke.
            if (!paneluser.Visible)
            {
                return;
            }
            ManualDownData = true;
            Thread thread = new Thread(HotKeyF3);
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// 退出按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The exit buttons on both panels lead here, so they behave the same as Esc.
            HotKeyESC();
        }
        /// <summary>
        /// Performs the same F2 toggle, including its handover-state check.
        /// </summary>
        private void btnConfig_Clicked(object sender, EventArgs e)
        {
            HotKeyF2();
        }
        /// <summary>
        /// 当启用系统管理员时修改界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxPos1_CheckedChanged(object sender, EventArgs e)
        {
            // Administrator mode fills in the fixed account name PosMaster and locks it, so only
            // the password is typed. Switching back clears both fields.
            if ((sender as CheckBoxPos).Checked)
            {
                panelmaster.Visible = true;
                paneluser.Visible = false;
                PassWord.Text = "";
                UserName.Text = "PosMaster";
                PassWord.Focus();
                UserName.Enabled = false;
            }
            else
            {
                panelmaster.Visible = false;
                paneluser.Visible = true;
                PassWord.Text = "";
                UserName.Text = "";
                UserName.Enabled = true;
                UserName.Focus();
            }
        }
        //管理员登录
        private void  btnmasterlogin_Click(object sender, EventArgs e)
        {
            string name = UserName.Text.Trim();
            // Unlike operator login, the administrator password is trimmed before it is checked.
            string pass = PassWord.Text.Trim();
            if (name == "")
            {
                MessageBox.Show("请输入正确的用户名！", "系统提示", MessageBoxButtons.OK);
                UserName.Focus();
            }
            else if (pass == "")
            {
                MessageBoxForm.ExtMessageBox.Show("请输入密码，如果是第一次登录管理界面请先修改密码！", "系统提示", MessageBoxButtons.OK);
                PassWord.Focus();
            }
            else
            {
                Dictionary<string, string> d = LoginUserManager.LoginMaster(name, pass);
                // Msg "2" means success. "0" shows the user-name message. Any other code shows the
                // wrong-password message, but only "1" keeps the user name; every other code
                // clears both fields.
                if (d["Msg"] == "2")
                {
                    // Only the name, typed password, Eid and permission string are stored for the
                    // administrator; UserCode is not set here.
                    UserInfo.SetLoginUser(new PosLoginUser
                    {
                        FullName = d["FullName"],
                        PassWord = pass,
                        EId = Convert.ToInt32(d["Eid"]),
                        Lim = d["Lim"]
                    });
                    MainForm main = new MainForm();
                    main.Show();
                    this.Visible = false;
                    // Subscribes after Show, which is fine because the handler is only needed when
                    // the main form closes.
                    main.FormClosed += new FormClosedEventHandler(main_FormClosed);
                }
                else
                {
                    string msg = d["Msg"] =="0"? "请输入正确的用户名！" : "密码错误，请重新输入！";
                    MessageBoxForm.ExtMessageBox.Show(msg, "系统提示", MessageBoxButtons.OK);
                    if(d["Msg"]=="1")
                    {
                        PassWord.Clear();
                        PassWord.Focus();
                    }
                    else
                    {
                        UserName.Clear();
                        PassWord.Clear();
                        UserName.Focus();
                    }
                }
            }
        }
        //管理员登出登录页面
        private void main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Puts the login screen back into operator mode. Unchecking the box raises
            // checkBoxPos1_CheckedChanged again if it was checked, which repeats the same reset.
            panelmaster.Visible = false;
            paneluser.Visible = true;
            UserName.Enabled = true;
            UserName.Text = "";
            UserName.Focus();
            PassWord.Text = "";
            this.Visible = true;
            checkBoxPos1.Checked = false;
            UserInfo.Clear();
            
        }

        private void btnModifyPasw_Click(object sender, EventArgs e)
        {
            AdminPassWordForm adminPassWordForm = new AdminPassWordForm();
            // Opens modally with no owner form.
            adminPassWordForm.ShowDialog();
        }
        #endregion


        #region
        protected EMouseState _closeState = EMouseState.None;
        protected EMouseState _minState = EMouseState.None;
        /// <summary>
        /// Each setter repaints only its own button rectangle, so a change of state redraws just
        /// that button.
        /// </summary>
        protected EMouseState CloseState
        {
            get { return _closeState; }
            set
            {
                _closeState = value;
                this.Invalidate(CloseRect);
            }
        }
        protected EMouseState MinState
        {
            get { return _minState; }
            set
            {
                _minState = value;
                this.Invalidate(MiniRect);
            }
        }
        private static Image GetImage(string name)
        {
            // A new ResourceManager is made on each call. GetObject returns null when the name is
            // not found.
            System.Resources.ResourceManager rs = new System.Resources.ResourceManager(typeof(Calmebex.PosUI.Properties.Resources));
            Image image = (Image)rs.GetObject(name);
            return image;
        }
        private int acImageWidth = 497;
        private int acImageHeight = 290;

        /// <summary>
        /// Field initialisers load both images while the form is constructed. Each image is a
        /// strip: the left half is the minimise button and the right half is the close button.
        /// </summary>
        private Image loginImage = GetImage("loginButton");
        private Image loginImage_highlight = GetImage("loginButton_highlight");


        protected Rectangle MiniRect
        {
            get
            {
                // Both rectangles take half the strip's width and sit 5 pixels from the top-right
                // edge. Example: a 60×30 strip on an 800-wide form gives MiniRect at x = 800 − 60
                // − 5 = 735 and CloseRect at x = 800 − 30 − 5 = 765, each 30×30.
                int width = loginImage.Width / 2;
                int height = loginImage.Height;
                int x = this.Width - width * 2 - 5;
                int y = 5;
                return new Rectangle(x, y, width, height);
            }
        }
        protected Rectangle CloseRect
        {
            get
            {
                int width = loginImage.Width / 2;
                int height = loginImage.Height;
                int x = this.Width - width - 5;
                int y = 5;
                return new Rectangle(x, y, width, height);
            }
        }


        public System.Drawing.Image PanelBackImage
        {
            get
            {
                return this.panel1.BackgroundImage;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // The source rectangles cut the left half of the strip for minimise and the right half
            // for close; MiniRect.Width gives the half width for both.
            Rectangle sourceMiniRect = new Rectangle(0, 0, MiniRect.Width, MiniRect.Height);
            Rectangle sourceCloseRect = new Rectangle(MiniRect.Width, 0, MiniRect.Width, MiniRect.Height);
            DrawButton(g, _minState, MiniRect, sourceMiniRect);
            DrawButton(g, _closeState, CloseRect, sourceCloseRect);
        }
        private void DrawButton(Graphics g, EMouseState mouseState, Rectangle rect, Rectangle imageRect)
        {
            Image image = null;
            // None and Leave draw the normal strip. Enter, Move and Click draw the highlighted
            // strip.
            switch (mouseState)
            {
                case EMouseState.None:
                case EMouseState.Leave:
                    image = loginImage;
                    break;
                case EMouseState.Enter:
                case EMouseState.Move:
                case EMouseState.Click:
                    image = loginImage_highlight;
                    break;

            }
            g.DrawImage(image, rect, imageRect, GraphicsUnit.Pixel);
        }
        private void SetMouseEvent()
        {

            // Each handler is removed before it is added, so Login_Load running again does not
            // attach it twice. The form's own MouseDown and MouseUp at the end are added without
            // removal.
            this.panel1.MouseDown -= new MouseEventHandler(this.panel1_MouseDown);
            this.panel1.MouseLeave -= new System.EventHandler(this.doMouseLeave);
            this.panel1.MouseMove -= new MouseEventHandler(this.panel1_MouseMove);
            this.panel1.MouseUp -= new MouseEventHandler(this.panel1_MouseUp);


            this.panel1.MouseDown += new MouseEventHandler(this.panel1_MouseDown);
            this.panel1.MouseLeave += new System.EventHandler(this.doMouseLeave);
            this.panel1.MouseMove += new MouseEventHandler(this.panel1_MouseMove);
            this.panel1.MouseUp += new MouseEventHandler(this.panel1_MouseUp);

            this.tableLayoutPanelPos1.MouseDown -= new MouseEventHandler(this.tableLayoutPanelPos1_MouseDown);
            this.tableLayoutPanelPos1.MouseLeave -= new System.EventHandler(this.doMouseLeave);
            this.tableLayoutPanelPos1.MouseMove -= new MouseEventHandler(this.tableLayoutPanelPos1_MouseMove);
            this.tableLayoutPanelPos1.MouseUp -= new MouseEventHandler(this.tableLayoutPanelPos1_MouseUp);


            this.tableLayoutPanelPos1.MouseDown += new MouseEventHandler(this.tableLayoutPanelPos1_MouseDown);
            this.tableLayoutPanelPos1.MouseLeave += new System.EventHandler(this.doMouseLeave);
            this.tableLayoutPanelPos1.MouseMove += new MouseEventHandler(this.tableLayoutPanelPos1_MouseMove);
            this.tableLayoutPanelPos1.MouseUp += new MouseEventHandler(this.tableLayoutPanelPos1_MouseUp);

            this.panelPos1.MouseDown -= new MouseEventHandler(this.panelPos1_MouseDown);
            this.panelPos1.MouseLeave -= new System.EventHandler(this.doMouseLeave);
            this.panelPos1.MouseMove -= new MouseEventHandler(this.panelPos1_MouseMove);
            this.panelPos1.MouseUp -= new MouseEventHandler(this.panelPos1_MouseUp);


            this.panelPos1.MouseDown += new MouseEventHandler(this.panelPos1_MouseDown);
            this.panelPos1.MouseLeave += new System.EventHandler(this.doMouseLeave);
            this.panelPos1.MouseMove += new MouseEventHandler(this.panelPos1_MouseMove);
            this.panelPos1.MouseUp += new MouseEventHandler(this.panelPos1_MouseUp);

            this.MouseDown += new MouseEventHandler(this.MinClose_MouseDown);
            this.MouseUp += new MouseEventHandler(this.MinClose_MouseUp);
        }
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            Point point = e.Location;
            // Child controls report mouse positions relative to themselves, so their offsets are
            // added to give form coordinates, the same coordinates MiniRect and CloseRect use.
            point.X += this.panel1.Location.X;
            point.Y += this.panel1.Location.Y;
            this.doMouseDown(e, point);
        }
        private void tableLayoutPanelPos1_MouseDown(object sender, MouseEventArgs e)
        {
            Point point = e.Location;
            // Adds both nesting levels. With the designer layout, panel1 at (131,94) and the table
            // at (15,15), a point at (10,10) in the table becomes (156,119) on the form.
            point.X += this.panel1.Location.X + this.tableLayoutPanelPos1.Location.X;
            point.Y += this.panel1.Location.Y + this.tableLayoutPanelPos1.Location.Y;
            this.doMouseDown(e, point);
        }
        private void panelPos1_MouseDown(object sender, MouseEventArgs e)
        {
            Point point = e.Location;
            // Three nesting levels: panel1, then the table, then panelPos1 at (3,3).
            point.X += this.panel1.Location.X + this.tableLayoutPanelPos1.Location.X + this.panelPos1.Location.X;
            point.Y += this.panel1.Location.Y + this.tableLayoutPanelPos1.Location.Y + this.panelPos1.Location.Y;
            this.doMouseDown(e, point);
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            Point point = e.Location;
            point.X += this.panel1.Location.X;
            point.Y += this.panel1.Location.Y;
            this.doMouseMove(e, point);
        }
        private void tableLayoutPanelPos1_MouseMove(object sender, MouseEventArgs e)
        {
            Point point = e.Location;
            point.X += this.panel1.Location.X + this.tableLayoutPanelPos1.Location.X;
            point.Y += this.panel1.Location.Y + this.tableLayoutPanelPos1.Location.Y;
            this.doMouseMove(e, point);
        }
        private void panelPos1_MouseMove(object sender, MouseEventArgs e)
        {
            Point point = e.Location;
            point.X += this.panel1.Location.X + this.tableLayoutPanelPos1.Location.X + this.panelPos1.Location.X;
            point.Y += this.panel1.Location.Y + this.tableLayoutPanelPos1.Location.Y + this.panelPos1.Location.Y;
            this.doMouseMove(e, point);
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            Point point = e.Location;
            point.X += this.panel1.Location.X;
            point.Y += this.panel1.Location.Y;
            this.doMouseUp(e, point);
        }
        private void tableLayoutPanelPos1_MouseUp(object sender, MouseEventArgs e)
        {
            Point point = e.Location;
            point.X += this.panel1.Location.X + this.tableLayoutPanelPos1.Location.X;
            point.Y += this.panel1.Location.Y + this.tableLayoutPanelPos1.Location.Y;
            this.doMouseUp(e, point);
        }
        private void panelPos1_MouseUp(object sender, MouseEventArgs e)
        {
            Point point = e.Location;
            point.X += this.panel1.Location.X + this.tableLayoutPanelPos1.Location.X + this.panelPos1.Location.X;
            point.Y += this.panel1.Location.Y + this.tableLayoutPanelPos1.Location.Y + this.panelPos1.Location.Y;
            this.doMouseUp(e, point);
        }

        private void MinClose_MouseUp(object sender, MouseEventArgs e)
        {
            // Events raised on the form itself already use form coordinates, so no offset is
            // added.
            doMouseUp(e, e.Location);
        }

        private void MinClose_MouseDown(object sender, MouseEventArgs e)
        {
            doMouseDown(e, e.Location);
        }
        private void doMouseDown(MouseEventArgs e, Point locationPoint)
        {
            // Only the left button marks a press, and close is tested before minimise.
            if (e.Button == MouseButtons.Left)
            {
                if (CloseRect.Contains(locationPoint))
                    CloseState = EMouseState.Click;
                else if (MiniRect.Contains(locationPoint))
                    MinState = EMouseState.Click;
            }
        }

        private void doMouseLeave(object sender, EventArgs e)
        {
            // Leaving any of the tracked controls clears the highlight on both buttons.
            CloseState = EMouseState.None;
            MinState = EMouseState.None;
        }

        private void doMouseMove(MouseEventArgs e, Point locationPoint)
        {
            //关闭按钮
            if (CloseRect.Contains(locationPoint))
                CloseState = EMouseState.Move;
            else
                CloseState = EMouseState.None;
            //最小化按钮
            if (MiniRect.Contains(locationPoint))
                MinState = EMouseState.Move;
            else
                MinState = EMouseState.None;
        }

        private void doMouseUp(MouseEventArgs e, Point locationPoint)
        {
            //关闭
            if (CloseRect.Contains(locationPoint))
            {
                // Releasing the mouse over the close area stops the touch process and closes the
                // form. Releasing it over the minimise area minimises the window.
                this.KillProcess();
                CloseState = EMouseState.Move;
                this.Close();
                
            }
            else
            {
                CloseState = EMouseState.None;
            }
            if (MiniRect.Contains(locationPoint))
            {
                MinState = EMouseState.Move;
                WindowState = FormWindowState.Minimized;
            }
            else
            {
                MinState = EMouseState.None;
            }
          
        }
        #endregion

        private void Login_Activated(object sender, EventArgs e)
        {
            // Each time the form is activated, it reports "Login" as the current window id to the
            // hook helper.
            Calmebex.AppUtils.Hook.Hook.SetPosWindowId("Login");
        }
    }
}
