/*
 * Drives the administrator's console end to end through its forms. Each test resets the shared
 * till, opens the login on the administrator's panel and presses keys or clicks buttons found by
 * name. A Cashier is set up before the key that opens a form, with On handlers for the forms
 * expected and Message entries for the message boxes; their texts are checked in Messages after
 * Wait. Stored effects are then checked in the database, in files and in server answers. The
 * release tests start this program again as a second process, whose Main logs in, releases the
 * binding and prints the till's message.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosUI;
using Calmebex.PosUI.UIHelper;
using TestSupport;
using Xunit;
using ZalneVio.Controls;

namespace Admin.Tests
{
    /// <summary>
    /// The administrator's console as the administrator reaches it: F2 at the login, user PosMaster.
    /// </summary>
    [Collection("till")]
    public class AdminTests
    {
        /// <summary>
        /// Every test in the "till" collection shares this one till, and xUnit does not run tests
        /// of one collection in parallel, so each test starts by resetting it.
        /// </summary>
        private readonly Till till;

        public AdminTests(Till till)
        {
            this.till = till;
        }

        /// <summary>The login screen with the administrator's panel (F2) and the password typed.</summary>
        private Login AdminLogin(string password)
        {
            till.Reset();
            // Main calls OpenAdminLogin directly, without Reset, so the child process works on the
            // folder as the parent test left it.
            return OpenAdminLogin(password);
        }

        private static Login OpenAdminLogin(string password)
        {
            Login login = new Login();
            login.Show();
            // The login must be visible before F2 is sent. After F2, UserName holds "PosMaster",
            // as the first test asserts.
            TillStart.WaitFor(() => login.Visible, 10, "login shown");
            Till.Key(login, Keys.F2);
            Till.Find<TextBoxPos>(login, "PassWord").Text = password;
            return login;
        }

        /// <summary>The console, logged in from the login screen.</summary>
        private static MainForm Console(Login login)
        {
            // The console is looked up among the open forms after the click. The assertion fails
            // if the login did not open it or left it hidden.
            Till.Find<Button>(login, "btnmasterlogin").PerformClick();
            MainForm main = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            Assert.True(main != null && main.Visible, "administrator's console");
            return main;
        }

        [Fact]
        public void AdministratorLogin_RefusesAWrongPassword_TheRightOneOpensTheConsole()
        {
            // Message() expects one message box. With "000000" that box holds the wrong-password
            // text, and no console opens.
            using (Login login = AdminLogin("000000"))
            using (Cashier admin = new Cashier().Message())
            {
                Assert.Equal("PosMaster", Till.Find<TextBoxPos>(login, "UserName").Text);
                Till.Find<Button>(login, "btnmasterlogin").PerformClick();
                admin.Wait();
                Assert.Equal(new[] { "密码错误，请重新输入！" }, admin.Messages);
                Assert.Empty(Application.OpenForms.OfType<MainForm>());

                // The same login form is reused with the right password. It hides while the
                // console is open and comes back when the console closes.
                Till.Find<TextBoxPos>(login, "PassWord").Text = "123456";
                using (MainForm main = Console(login))
                {
                    Assert.False(login.Visible);
                    main.Close();
                    Assert.True(login.Visible);
                }
            }
        }

        [Fact]
        public void AdministratorPassword_WrongOldOneIsRefused_AfterTheChangeTheNewOneLogsIn()
        {
            using (Login login = AdminLogin(""))
            using (Cashier admin = new Cashier())
            {
                // The handler submits the form twice from the same window, first with a wrong old
                // password and then with the current one. The two Message() entries match the two
                // boxes in that order.
                admin.On<AdminPassWordForm>(f =>
                {
                    foreach (string old in new[] { "999999", "123456" })
                    {
                        Till.Find<TextBoxPos>(f, "txtOld").Text = old;
                        Till.Find<TextBoxPos>(f, "txtNew").Text = "654321";
                        Till.Find<TextBoxPos>(f, "txtConfirm").Text = "654321";
                        Till.Find<ButtonPos>(f, "btnOk").PerformClick();
                    }
                }).Message().Message();
                // F4 on the login, with no password typed, opens the password form the handler
                // above waits for.
                Till.Key(login, Keys.F4);
                admin.Wait();
                Assert.Equal(new[] { "原密码错误，请重新输入！", "密码修改成功！" }, admin.Messages);
            }
            // After the forms are disposed, the stored password is checked straight through
            // LoginUserManager: the new password and the old one now give different Msg values.
            Assert.Equal("2", LoginUserManager.LoginMaster("PosMaster", "654321")["Msg"]);
            Assert.Equal("1", LoginUserManager.LoginMaster("PosMaster", "123456")["Msg"]);
        }

        [Fact]
        public void SystemSettings_AreSaved_TheNewFunctionKeyIsShownInHelpAndLocksTheSaleScreen()
        {
            using (Login login = AdminLogin("123456"))
            using (MainForm main = Console(login))
            using (Cashier admin = new Cashier())
            {
                // The handler is registered before F1 on the console opens the settings form. The
                // single Message() is the save confirmation.
                admin.On<SystemConfigForm>(f =>
                {
                    Till.Find<TextBoxPos>(f, "txtHandBill").Text = "9";
                    // 快捷键设置：锁屏 gets Scroll Lock instead of Pause (focus on its key button, press the key)
                    Till.Find<Button>(f, "btnHotKey").PerformClick();
                    Till.Key(Till.Find<ButtonHot>(f, "LockForm"), Keys.Scroll);
                    // 时间同步：every 3 days at 08:30, and a sync now from the server's time
                    Till.Find<Button>(f, "btnSynTime").PerformClick();
                    // The time-sync window is looked up through the settings form, not among the
                    // open forms.
                    Form time = Till.Find<Form>(f, "SynSystemTimeConfigForm");
                    Till.Find<CheckBoxPos>(time, "cbIsUse").Checked = true;
                    Till.Find<ComboBoxPos>(time, "cbbDay").SelectedItem = "3";
                    Till.Find<TextBoxPos>(time, "txtHour").Text = "08";
                    Till.Find<TextBoxPos>(time, "txtMinute").Text = "30";
                    Till.Find<Button>(time, "btnUpdate").PerformClick();
                    // The sync reaches the server, so it gets a longer wait than the login; the
                    // label text "同步完成" marks its end.
                    TillStart.WaitFor(() => Till.Find<Label>(time, "lblMsg").Text == "同步完成", 30, "time sync");
                    // Save is clicked only after the sync has finished, and the handler then
                    // closes the form itself.
                    Till.Find<Button>(f, "btnSave").PerformClick();
                    f.Close();
                }).Message();
                Till.Key(main, Keys.F1);
                admin.Wait();
                Assert.Equal(new[] { "保存成功！" }, admin.Messages);
            }
            // Each setting is read back from where it is stored. The hang-bill limit comes from
            // the normal configuration and the hot keys from a file in the till folder. The time
            // sync comes from its own configuration, whose LastUpdateYear is set by the sync done
            // above.
            Assert.Equal(9, PosComSysdataManager.GetNormalConfigInfo().MAXHangBillCount);
            Assert.True(File.Exists(Path.Combine(till.Dir, RetailHotKey.FileName)));
            SynConfigINI ini = SynSystemTimeClass.LoadConfigInfo();
            Assert.Equal(new[] { "1", "3", "08", "30", DateTime.Now.Year.ToString() }, new[] { ini.IsUse, ini.Day, ini.Hour, ini.Minute, ini.LastUpdateYear });

            // A fresh sale screen reads the saved hot keys. Help lists the lock key as Scroll, and
            // Scroll shows the lock panel while the old Pause key does not.
            using (RetailForm retail = till.SaleScreen(false))
            using (Cashier cashier = new Cashier())
            {
                string shown = null;
                cashier.On<HelpForm>(f => { shown = Till.Find<Label>(f, "LockForm").Text; f.Close(); });
                Till.Key(retail, Keys.F1);
                cashier.Wait();
                Assert.Equal("锁屏<Scroll>", shown);

                Control lockPanel = Till.Find<Control>(retail, "LockFormPanel");
                Till.Key(retail, Keys.Pause);
                Assert.False(lockPanel.Visible);
                Till.Key(retail, Keys.Scroll);
                Assert.True(lockPanel.Visible);
            }
        }

        [Fact]
        public void DataCleanup_WritesABackupThenRemovesOnlyUploadedDataOlderThanTheDaysGiven()
        {
            // With 30 days typed later, the bill 40 days old is past the limit and the bill 10
            // days old is not.
            string old = DateTime.Now.AddDays(-40).ToString("yyyy-MM-dd HH:mm:ss"), recent = DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd HH:mm:ss");
            using (Login login = AdminLogin("123456"))
            {
                using (DBHelper db = new DBHelper(Settings.DbConnectionString))
                {
                    // bills 901 old and uploaded, 902 old and not uploaded, 903 recent and uploaded; one line each
                    foreach (object[] bill in new[] { new object[] { 901, old, 1 }, new object[] { 902, old, 0 }, new object[] { 903, recent, 1 } })
                    {
                        // Parameters are added again for each statement. The two inserts give each
                        // bill one index row and one line.
                        db.AddParameter("@id", bill[0]);
                        db.AddParameter("@time", bill[1]);
                        db.AddParameter("@up", bill[2]);
                        db.ExecuteNonQuerySQL("INSERT INTO PosSaleBillIndex(PosBillNumberID, billtype, billtime, IsUpLoad) VALUES(@id, 305, @time, @up); INSERT INTO PosSaleBill(billnumberid, pid, qty) VALUES(@id, 1, 1)");
                    }
                    foreach (string day in new[] { old, recent })
                    {
                        db.AddParameter("@day", day);
                        // CashTotal 10 marks these two rows so the final check can find what is
                        // left of them.
                        db.ExecuteNonQuerySQL("INSERT INTO PosCashFlow(FlowDate, CashTotal) VALUES(@day, 10)");
                    }
                }
                using (MainForm main = Console(login))
                using (Cashier admin = new Cashier())
                {
                    admin.On<DataClearFrm>(f =>
                    {
                        Till.Find<TextBoxPos>(f, "txtbeforedays").Text = "30";
                        Till.Find<ButtonPos>(f, "btnOk").PerformClick();
                    }).Message(DialogResult.OK).Message();
                    Till.Key(main, Keys.F2);
                    admin.Wait();
                    Assert.Equal("数据清理成功！", admin.Messages.Last());
                    Assert.StartsWith("上次数据清理：" + DateTime.Now.ToString("yyyy-MM-dd"), Till.Find<Label>(main, "lblLastClear").Text);
                }
            }
            // Single() also checks that the cleanup wrote exactly one backup folder under
            // DataBase. That folder must hold the three files listed, compared in ordinal order.
            string backup = Directory.GetDirectories(Path.Combine(till.Dir, "DataBase")).Single();
            Assert.Equal(new[] { "BackUpInfo", "DownData.ini", "posdata.s3db" }, Directory.GetFiles(backup).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Only bill 901, old and uploaded, is gone from both tables. Bill 902 is old but
                // not uploaded, and bill 903 is recent.
                Assert.Equal(new long[] { 902, 903 }, db.ExecuteDataTable("SELECT PosBillNumberID FROM PosSaleBillIndex WHERE PosBillNumberID > 900 ORDER BY 1").Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[0])));
                Assert.Equal(new long[] { 902, 903 }, db.ExecuteDataTable("SELECT billnumberid FROM PosSaleBill WHERE billnumberid > 900 ORDER BY 1").Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[0])));
                // group_concat over the marked rows equals the recent date alone, so the cash-flow
                // row dated 40 days back was removed.
                Assert.Equal(recent, db.ExecuteFirstRowSQL("SELECT group_concat(FlowDate) FROM PosCashFlow WHERE CashTotal = 10")[0]);
            }
        }

        [Fact]
        public void ReleasingTheBinding_FreesThePosOnTheServer_RestoresTheFactoryDatabases_AndRestartsTheTill()
        {
            // Another computer's address is refused while the POS is bound here and accepted once
            // the binding is released.
            string other = "00-11-22-33-44-55";
            Assert.Equal("false", till.Ask("PosLoginService.ajax/PosDogValidate", "posid", "1", "database", "demo", "macaddress", other));
            // The script Main puts in place of Pos_Touch.exe touches "$0.restarted", so this file
            // appearing shows the till was started again.
            string mark = Path.Combine(till.Dir, "Pos_Touch.exe.restarted");
            try
            {
                till.Reset();
                int exitCode;
                // Exit code 0 is what the release sets when it ends the till's process; Main
                // itself returns 1 if the process is still running after the pump.
                Assert.Equal("解绑成功：系统将会重新启动！", Release(out exitCode));
                Assert.Equal(0, exitCode);
                TillStart.WaitFor(() => File.Exists(mark), 10, "restart");
            }
            finally
            {
                // The mark is removed even when the release fails, so a later run cannot see a
                // stale one.
                File.Delete(mark);
            }
            Assert.Equal("true", till.Ask("PosLoginService.ajax/PosDogValidate", "posid", "1", "database", "demo", "macaddress", other));
            // After the release the till is back to a first-time start, with the database restored
            // in a single DataBase folder.
            Assert.True(CommonUtils.CheckFisrtTime());
            Assert.True(File.Exists(Path.Combine(Directory.GetDirectories(Path.Combine(till.Dir, "DataBase")).Single(), "posdata.s3db")));
        }

        /// <summary>
        /// A release whose backup fails (the download-time file it backs up is gone) stops before the server: the POS
        /// stays bound to this computer.
        /// </summary>
        [Fact]
        public void ReleaseWhoseBackupFails_LeavesThePosBoundOnTheServer()
        {
            string other = "00-11-22-33-44-55";
            till.Reset();
            // an online login binds the POS to this computer again
            Assert.Contains("登录成功！", till.Ask("PosLoginService.ajax/PosLogin", "UserCode", "001", "PassWord", AppUtil.GetMd5("123"), "database", "demo",
                "kid", "1", "posid", "1", "macaddress", ComputerInfo.GetMacAddress()));
            // With DownData.ini deleted the backup step fails, so the release stops before it asks
            // the server to free the POS.
            File.Delete(Path.Combine(till.Dir, "data", "DownData.ini"));
            int exitCode;
            Assert.Equal("解绑失败：备份数据时失败！", Release(out exitCode));
            // The other computer is still refused, so the binding made by the login above stayed
            // on the server.
            Assert.Equal("false", till.Ask("PosLoginService.ajax/PosDogValidate", "posid", "1", "database", "demo", "macaddress", other));
        }

        /// <summary>
        /// The administrator's release, in a till process of its own: the release ends the till's process once it has
        /// started the new till, so this program runs as mono Admin.Tests.exe release (Main below). What the till said.
        /// </summary>
        private string Release(out int exitCode)
        {
            string exe = Path.Combine(till.Dir, "Pos_Touch.exe");
            try
            {
                // The child runs in the till folder with its output redirected, so whatever Main
                // prints arrives here.
                var start = new System.Diagnostics.ProcessStartInfo("mono", "Admin.Tests.exe release") { WorkingDirectory = till.Dir, UseShellExecute = false, RedirectStandardOutput = true };
                using (System.Diagnostics.Process admin = System.Diagnostics.Process.Start(start))
                {
                    // Output is read to the end before WaitForExit; waiting first could block if
                    // the child fills the pipe.
                    string said = admin.StandardOutput.ReadToEnd().Trim();
                    Assert.True(admin.WaitForExit(60000), "the till's process ended");
                    exitCode = admin.ExitCode;
                    return said;
                }
            }
            finally
            {
                // The child moves the real executable aside. It is put back here however the
                // release ended, so later tests start the real till.
                if (File.Exists(exe + ".real"))
                {
                    File.Delete(exe);
                    File.Move(exe + ".real", exe);
                }
            }
        }

        /// <summary>
        /// The administrator's release of the binding in a till process of its own (started by the tests above in the
        /// till's folder): prints what the till said; the release ends the process with 0 once it has started the new till.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // as the splash leaves the till: the server found, the ledger read
            TillStart.SetCulture();
            // The network is marked connected and the ledger is read, as the splash does before
            // the login appears.
            NetWork.SystemNetWorkStatus = NetWorkStatus.Connect;
            MasterFormManager.GetcurrentLedger();
            using (Login login = OpenAdminLogin("123456"))
            using (MainForm main = Console(login))
            using (Cashier admin = new Cashier())
            {
                // the restart starts Pos_Touch.exe from the program folder: here a script that only leaves a mark
                string exe = Path.Combine(Application.StartupPath, "Pos_Touch.exe");
                // The real executable is kept as Pos_Touch.exe.real for Release to restore, and a
                // shell script takes its place.
                File.Move(exe, exe + ".real");
                File.WriteAllText(exe, "#!/bin/sh\ntouch \"$0.restarted\"\n");
                // The script needs the execute bit, or the restart cannot start it.
                System.Diagnostics.Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
                // Three handlers run in turn: the settings form starts the release, the Windows
                // Forms question is confirmed with Yes, and the till's message is printed.
                admin.On<SystemConfigForm>(f =>
                {
                    Till.Find<Button>(f, "btnRelease").PerformClick();
                    Till.Find<ButtonPos>(f, "btnReleaseBind").PerformClick();
                })
                // 是否解除绑定？ is Windows Forms' own message box (under Mono its MessageBoxForm): 是
                .On(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = DialogResult.Yes)
                .On<MessageBoxForm.MessageForm>(f =>
                {
                    // The text is flushed at once, because Environment.Exit or the release may end
                    // the process right after.
                    System.Console.WriteLine(f.label1.Text);
                    System.Console.Out.Flush();
                    f.DialogResult = DialogResult.OK;
                    // a failed release ends nothing: the process ends here
                    if (f.label1.Text.StartsWith("解绑失败")) Environment.Exit(2);
                });
                // F1 on the console opens the settings form the first handler waits for.
                Till.Key(main, Keys.F1);
                // Pump keeps the message loop running while the release proceeds. If it returns
                // without the process having ended, Main returns 1, and the exit-code check in the
                // parent test fails.
                Till.Pump(60);
            }
            return 1;
        }
    }
}
