/*
 * Starts the POS client and walks it through its startup forms. Main fixes the thread culture's
 * date and time formats, records version and install path, registers the proxy, stops unless the
 * process runs as Administrator, and admits one instance through a named mutex plus
 * SingleInstanceLock. It then installs exception handlers and a keyboard hook and hands control to
 * RunStyle, which shows the splash form, the server configuration form on first run, and then
 * either the update launcher or Login. CheckLiveUpdate and CheckUpdate set static flags on
 * LiveUpdateHelper that RunStyle reads afterwards. Most shutdown paths kill every process named
 * PosBackUpDataApplication before exiting.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using Calmebex.PosUI.UIHelper;
using Calmebex.PosBLL;
using Calmebex.Enums;
using Calmebex.AppUtils.Logging ;
using System.IO;
using System.Globalization;
using Calmebex.MessageBoxForm;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Hook;
namespace Calmebex.PosUI
{
    static class Program
    {
        /// <summary>
        /// 判断当前用户是否为管理员
        /// </summary>
        /// <returns></returns>
        public static bool IsAdministrator()
        {
            // The result is whether the current Windows identity's principal is in the built-in
            // Administrators role; Main stops with a message when it is false.
            System.Security.Principal.WindowsIdentity current = System.Security.Principal.WindowsIdentity.GetCurrent();
            System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(current);
            return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// 本程序的时间格式：通用日期格式为 yyyy-MM-dd HH:mm:ss（数据层用 DateTime.ToString() 写时间，用 SQLite 的 date() 比较）
        /// </summary>
        static void SetDateTimeFormat()
        {
            CultureInfo culture;
            try
            {
                // The culture is cloned so the format changes below apply to a private copy.
                culture = (CultureInfo)new CultureInfo("zh-CN").Clone();
            }
            catch (CultureNotFoundException)
            {
                // Used when zh-CN is not available on the machine; InvariantCulture is read-only,
                // so the clone is what makes the assignments below possible.
                culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            }
            culture.DateTimeFormat.DateSeparator = "-";
            culture.DateTimeFormat.TimeSeparator = ":";
            culture.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            // The general "G" pattern joins the short date and long time patterns, so
            // DateTime.ToString() yields yyyy-MM-dd HH:mm:ss on a 24-hour clock, the form the data
            // layer writes and compares.
            culture.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            Thread.CurrentThread.CurrentCulture = culture;
            // Threads created later also take this culture; without it they would format dates
            // with the system culture.
            CultureInfo.DefaultThreadCurrentCulture = culture;
        }

        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // Runs first so every later date formatting on this thread and on new threads uses
                // the fixed pattern.
                SetDateTimeFormat();
                Log.Info("应用程序日志：程序启动");

                PosLiveUpdateManager.InitPosVerNum();//初始化Pos版本信息
                string contents = Environment.CurrentDirectory;//获取当前程序的安装路径
                // Runs before the administrator check, and a failure to write the file is only
                // logged, so startup goes on regardless.
                updateCurrentDirectory(contents);
                ProxyConfigManager.RegisterWebProxy();

                if (!Program.IsAdministrator()) //当前程序不以管理员方式运行
                {
                    MessageBox.Show("请以管理员身份运行POS客户端"); //以这种方式运行，目前认为程序不能正常使用。
                    return;
                }

                bool newInstance = true;
                // The mutex is requested with initial ownership; newInstance comes back false when
                // another process already created a mutex with the product name.
                Mutex mutexPos = new Mutex(true, Application.ProductName, out newInstance);
                // SingleInstanceLock is consulted only when the mutex was new, so both checks must
                // succeed for this process to continue.
                if (newInstance) newInstance = SingleInstanceLock.Acquire(Application.ProductName);

                if (!newInstance) //当前程序已运行
                {
                    MessageBox.Show("Pos客户端已经启用！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                    #region 关闭POS程序时，也要关闭后台备份程序

                    // Every process with this name is killed, whichever instance started it.
                    Process[] processList = Process.GetProcesses();
                    foreach (Process tmpProcess in processList)
                    {
                        if (tmpProcess.ProcessName == "PosBackUpDataApplication")
                        {
                            tmpProcess.Kill();
                        }
                    }
                    #endregion

                    Log.Info("应用程序日志：程序关闭 发生在 Program.cs 位置 66行");
                    System.Windows.Forms.Application.Exit();
                }
                else
                {

                    ///调试信息日志
                    Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                    // With CatchException mode, UI-thread exceptions reach this handler instead of
                    // the default error dialog; exceptions from other threads reach the AppDomain
                    // handler.
                    Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                    AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    //捕捉监听 键盘ctrl+shift+F12
                    Calmebex.AppUtils.Hook.Hook.KeyHookStart();
                    

                    RunStyle();
                    // Keeps the mutex reachable until RunStyle returns, so it is not collected
                    // while the forms run.
                    GC.KeepAlive(mutexPos);
                }
            }
            catch (Exception ex)
            {

                // Any startup exception is only logged; Main then returns and the process ends.
                Log.Error("错误日志： 发生在 Program.cs 位置 82行 ", ex);
            }
        }

        /// <summary>
        /// 将当前程序的安装路径写入pospath.txt
        /// </summary>
        /// <param name="content">当前程序的安装路径</param>
        
        static void updateCurrentDirectory(string content)
        {

            StreamWriter writer = null;
            try
            {

                // Deleting first and then opening in append mode leaves only this run's path in
                // the file.
                if (File.Exists("C:\\pospath.txt"))
                {
                    File.Delete("C:\\pospath.txt");//先删除
                }

                writer = new StreamWriter("C:\\pospath.txt", true);//若沒有该文件，则创建
                writer.WriteLine(content);//把当前程序的安装路径写入到pospath.txt
            }
            catch (Exception ex)
            {

                Log.Error("错误日志： 发生在 Program.cs 位置 98行 ", ex);
                if (writer != null)
                {
                    writer.Dispose();
                    writer.Close();
                }
            }
            finally
            {
                if (writer != null)
                {
                    writer.Dispose();
                    writer.Close();
                }
            }
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // For a TerminationException this call ends the process, so the log line after it runs
            // only for other exceptions.
            TerminationEx(e.ExceptionObject);
            Log.Error(ExceptionMessage(e.ExceptionObject as Exception));
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            TerminationEx(e.Exception);
            Log.Error(ExceptionMessage(e.Exception));
        }

        /// <summary>
        /// 检测是否有自动更新程序
        /// </summary>
        static void CheckLiveUpdate()
        {

            // Both update checks are skipped when the network status is not Connect.
            if (AppUtils.NetWork.SystemNetWorkStatus != NetWorkStatus.Connect)
                return;

            bool verBigger = false;

            //如果更新出现数据库版本大于服务器时 提示客户重新安装Pos客户端
            bool isLiveUpdate = LiveUpdateHelper.CheckLiveUpdate(ref verBigger);
            // verBigger is filled through ref by LiveUpdateHelper.CheckLiveUpdate; true means the
            // local database version is newer than the latest one, and the client exits.
            if (verBigger)
            {
                ExtMessageBox.Show("数据库版本大于最新版本，请重新安装POS客户端！");
                Application.ExitThread();

                #region 关闭POS程序时，也要关闭后台备份程序

                Process[] processList = Process.GetProcesses();
                foreach (Process tmpProcess in processList)
                {
                    if (tmpProcess.ProcessName == "PosBackUpDataApplication")
                    {
                        tmpProcess.Kill();
                    }
                }
                #endregion

                Log.Info("应用程序日志：程序关闭 发生在 Program.cs 位置 142行");
                Application.Exit();
                // This path is reached from the FormClosed handler inside Application.Run(web), so
                // Environment.Exit is what ends the process there.
                Environment.Exit(0);
            }
            else
            {

                // The flag is assigned only when the version check did not force an exit.
                LiveUpdateHelper.IsLiveUpdate = isLiveUpdate;//表示需要自动更新

            }

            if (LiveUpdateHelper.IsLiveUpdate)
            {
                Log.Info("应用程序日志：" + "自动更新程序开始");
                LiveUpdateHelper.UpdateLiveProgram();//启动自动更新程序
                Log.Info("应用程序日志：" + "自动更新程序结束");

            }
        }

        public static void CreateDesktopLink()
        {
        }

        /// <summary>
        /// 
        /// 检测Pos程序是否存在新版本
        /// </summary>
        static void CheckUpdate()
        {
            if (AppUtils.NetWork.SystemNetWorkStatus != NetWorkStatus.Connect)
                return;

            bool isUpdate = LiveUpdateHelper.CheckUpdate();//检查是否有新版本

            // RunStyle reads this flag to choose the update launcher over the login form.
            LiveUpdateHelper.IsUpdateVersion = isUpdate;
        }

        static void TerminationEx(object obj)
        {
            if (obj is TerminationException)
            {
                TerminationException error = obj as TerminationException;
                // An ErrorNo of -1 is shown as a fixed version-error message; any other code shows
                // the exception's own message.
                string errormessage = error.ErrorNo == -1 ? "当前POS版本信息错误，请联系星河信息!" : error.Message;
                MessageBox.Show(errormessage);

                #region 关闭POS程序时，也要关闭后台备份程序

                Process[] processList = Process.GetProcesses();
                foreach (Process tmpProcess in processList)
                {
                    if (tmpProcess.ProcessName == "PosBackUpDataApplication")
                    {
                        tmpProcess.Kill();
                    }
                }
                #endregion

                Log.Info("应用程序日志：程序关闭 发生在 Program.cs 位置 183行");
                Application.Exit();
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// 获取当前异常的消息
        /// </summary>
        /// <param name="error">异常</param>
        /// <returns></returns>
        static string ExceptionMessage(Exception error)
        {
            // The text carries the exception type name, message and stack trace.
            return string.Format("出现应用程序未处理的异常/n异常类型：{0}/n异常消息：{1}/n异常位置：{2}/n", error.GetType().Name, error.Message, error.StackTrace);
        }

        /// <summary>
        /// 默认界面效果
        /// </summary>
        static void RunStyle()
        {
            bool runLogin = false;
            SplashForm ss = new SplashForm();
            // Blocks until the splash form closes; its AppExit property then says whether the user
            // chose to close the program.
            Application.Run(ss);


            ///点击关闭按钮 直接关闭当前应用程序
            if (ss.AppExit == true)
            {
                Application.ExitThread();

                #region 关闭POS程序时，也要关闭后台备份程序

                Process[] processList = Process.GetProcesses();
                foreach (Process tmpProcess in processList)
                {
                    if (tmpProcess.ProcessName == "PosBackUpDataApplication")
                    {
                        tmpProcess.Kill();
                    }
                }
                #endregion

                Log.Info("应用程序日志：程序关闭 发生在 Program.cs 位置 212行");
                Application.Exit();
                Environment.Exit(0);
            }

            //检查服务器是否成功
            if (PosBLL.CommonUtils.IsFirstTime)
            {
                WebServiceConfig web = new WebServiceConfig();
                web.FormClosed += (sender, e) =>
                {
                    if (web.DialogResult == DialogResult.OK)
                    {
                        runLogin = true;
                        CheckLiveUpdate();//检测是否有自动更新程序
                        CheckUpdate();//检测是否存在新版本
                    }
                };
                Application.Run(web);
            }
            // A pending new version takes priority over login: after the prompt the update program
            // is started and RunStyle returns without showing Login.
            if (LiveUpdateHelper.IsUpdateVersion)
            {
                if (ExtMessageBox.Show("检查到程序有新版本，请进行升级！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    AppUtil.RunPosLiveUpdateExe();
            }
            else if ((runLogin == true || !PosBLL.CommonUtils.IsFirstTime))
            {

                // The offline notice is shown only on runs that are not the first.
                if ( AppUtils.NetWork.SystemNetWorkStatus != NetWorkStatus.Connect  && !PosBLL.CommonUtils.IsFirstTime)
                {
                    ExtMessageBox.Show("系统检测到当前无法连接到远程服务器,已切换到离线模式下运行。\r\n1、请检查网络是否通畅!\r\n2、请检查服务器连接是否正常！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Login receives runLogin, which is true only when the server configuration was
                // just confirmed.
                Application.Run(new Login(runLogin));
            }
            else
            {

                ///关闭后台备份数据库程序
                Process[] processList = Process.GetProcesses();
                // Reached on first run when the configuration form was closed without OK; the
                // backup processes are killed and the application exits.
                foreach (Process tmpProcess in processList)
                {
                    if (tmpProcess.ProcessName == "PosBackUpDataApplication")
                    {
                        tmpProcess.Kill();
                    }
                }

                Log.Info("应用程序日志：程序关闭 发生在 Program.cs 位置 254行");
                Application.Exit();
            }
        }
    }


}
