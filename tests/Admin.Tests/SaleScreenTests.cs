/*
 * Drives the sale screen's administration and device functions through the shared Till fixture.
 * Each test opens RetailForm with till.SaleScreen, which first calls Reset to restore the snapshot
 * databases and log 001 back in. The test then works the screen with Till.Press and Till.Key.
 * Dialogs that an action opens are answered by a Cashier whose steps are queued before the press,
 * and cashier.Wait pumps until every step has run, keeping the message-box texts for the asserts.
 * Device tests start python3 scripts in the till's folder and kill them in finally blocks, and
 * tests that change state Reset does not restore put it back in finally.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosUI;
using Calmebex.Printer;
using TestSupport;
using Xunit;
using ZalneVio.Controls;

namespace Admin.Tests
{
    /// <summary>
    /// The administration and device functions of the sale screen, reached through their keys and buttons as the
    /// dispatcher wires them, against the ERP stand-in and the device stand-ins.
    /// </summary>
    [Collection("till")]
    public class SaleScreenTests
    {
        /// <summary>
        /// One Till serves every test of the till collection, so anything a test leaves behind that
        /// SaleScreen's Reset does not copy back reaches the tests that run after it.
        /// </summary>
        private readonly Till till;

        public SaleScreenTests(Till till)
        {
            this.till = till;
        }

        /// <summary>
        /// The Cashier has a single Message step because only the wrong password raises a box; the
        /// right one raises none.
        /// </summary>
        [Fact]
        public void LockScreen_StaysLockedOnAWrongPassword_UnlocksWithTheCashiers()
        {
            using (RetailForm retail = till.SaleScreen())
            using (Cashier cashier = new Cashier().Message())
            {
                Control lockPanel = Till.Find<Control>(retail, "LockFormPanel");
                TextBoxPos password = Till.Find<TextBoxPos>(retail, "PassWord");
                // Key calls the protected OnKeyDown, so the form's own key handling sees Pause as
                // if the cashier had pressed it: the lock panel shows and the input box is
                // disabled.
                Till.Key(retail, Keys.Pause);
                Assert.True(lockPanel.Visible);
                Assert.False(Till.Find<Control>(retail, "txbInput").Enabled);

                password.Text = "999";
                Till.Key(password, Keys.Return);
                // The box is answered from the Cashier's timer, so Wait has to pump before
                // Messages holds its text.
                cashier.Wait();
                Assert.Equal(new[] { "密码错误，请重新输入！" }, cashier.Messages);
                Assert.True(lockPanel.Visible);

                // 123 is the password that CashierPassword sets back for 001 on the server, and
                // Reset restores it in the local database.
                password.Text = "123";
                Till.Key(password, Keys.Return);
                Assert.False(lockPanel.Visible);
                Assert.True(Till.Find<Control>(retail, "txbInput").Enabled);
            }
        }

        /// <summary>
        /// Both attempts run in one act: 999 and then 123 as the old password, with 456 as the new
        /// one each time. The two Message steps queued after it answer the refusal and then the
        /// confirmation, in that order.
        /// </summary>
        [Fact]
        public void CashierPassword_WrongOldOneIsRefused_TheNewOneReachesTheServerAndTheLocalLogin()
        {
            // The finally runs even when an assert fails, so the server's copy of 001's password
            // goes back to 123; the local database is put back by the next Reset.
            try
            {
                using (RetailForm retail = till.SaleScreen())
                using (Cashier cashier = new Cashier())
                {
                    cashier.On<ModifyPassWordForm>(f =>
                    {
                        foreach (string old in new[] { "999", "123" })
                        {
                            Till.Find<TextBoxPos>(f, "txtOld").Text = old;
                            Till.Find<TextBoxPos>(f, "txtNew").Text = "456";
                            Till.Find<TextBoxPos>(f, "txtConfirm").Text = "456";
                            Till.Find<ButtonPos>(f, "btnOk").PerformClick();
                        }
                    }).Message().Message();
                    Till.Press(retail, "ToolModifyPassWd");
                    cashier.Wait();
                    Assert.Equal(new[] { "原密码错误，请重新输入！", "密码修改成功！" }, cashier.Messages);
                }
                // The new password must be accepted for user 001 in account set demo, and the
                // local PosLoginUser row must hold AppUtil.GetMd5 of 456, not the plain text.
                Assert.True(CommonUtils.CheckPassWord("001", "demo", "456"));
                using (DBHelper db = new DBHelper(Settings.DbConnectionString))
                    Assert.Equal(AppUtil.GetMd5("456"), db.ExecuteFirstRowSQL("SELECT password FROM PosLoginUser WHERE UserCode='001'")[0]);
            }
            finally
            {
                // the stand-in keeps 001's password for the other tests
                till.Ask("PosLoginService.ajax/ModifyPassWord", "UserCode", "001", "database", "demo", "NewPassWord", "123");
            }
        }

        [Fact]
        public void OnlineOfflineSwitch_GoesOffline_AndBackOnlineWhenTheServerKnowsTheCashier()
        {
            using (RetailForm retail = till.SaleScreen())
            {
                Label status = retail.lblStatus;
                // The first press switches to offline at once, so the status label is asserted
                // without waiting. After the second press the status is Connect straight away, but
                // the label only changes later and is waited for for up to 10 seconds.
                Till.Press(retail, "ToolNetWorkChange");
                Assert.Equal(NetWorkStatus.Offline, NetWork.SystemNetWorkStatus);
                Assert.Equal("单机CO", status.Text);

                Till.Press(retail, "ToolNetWorkChange");
                Assert.Equal(NetWorkStatus.Connect, NetWork.SystemNetWorkStatus);
                TillStart.WaitFor(() => status.Text == "联机CO", 10, "online label");
                Assert.Equal("已切换到联机状态", retail.lblTip.Text);
            }
        }

        [Fact]
        public void Announcements_TheTimerStoresTheServersNewOnesOnce_AndTheyAreListed()
        {
            using (RetailForm retail = till.SaleScreen())
            using (Cashier cashier = new Cashier())
            {
                // The announcement timer and its loading flag are private, so they are reached by
                // reflection. Invoking Timer.OnTick raises Tick at once instead of waiting for the
                // interval.
                System.Windows.Forms.Timer timer = (System.Windows.Forms.Timer)typeof(RetailForm).GetField("timerGonggao", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(retail);
                Func<bool> loading = () => (bool)typeof(RetailForm).GetField("gongGaoLoading", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(retail);
                MethodInfo tick = typeof(System.Windows.Forms.Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance);

                // On the first tick the server's announcement is new, so a GongGaoForm opens
                // listing it; it is searched for in Application.OpenForms while WaitFor runs, for
                // up to 30 seconds.
                tick.Invoke(timer, new object[] { EventArgs.Empty });
                GongGaoForm shown = null;
                TillStart.WaitFor(() => (shown = Application.OpenForms.OfType<GongGaoForm>().FirstOrDefault()) != null, 30, "new announcement shown");
                Assert.Equal(new[] { "系统通知" }, Titles(shown));
                shown.Close();

                // On the second tick the same announcement is already stored. Once gongGaoLoading
                // is false again and the loop has pumped for a second, no GongGaoForm may be open.
                tick.Invoke(timer, new object[] { EventArgs.Empty });
                TillStart.WaitFor(() => !loading(), 30, "second call");
                Till.Pump(1);
                Assert.Empty(Application.OpenForms.OfType<GongGaoForm>());

                // 公告查看 lists the stored announcements
                string[] listed = null;
                // SysGg lists the stored announcements. The step reads their titles and closes the
                // form, which lets Wait finish.
                cashier.On<GongGaoForm>(f => { listed = Titles(f); f.Close(); });
                Till.Press(retail, "SysGg");
                cashier.Wait();
                Assert.Equal(new[] { "系统通知" }, listed);
            }
        }

        [Fact]
        public void ScaleSettings_FindTheScale_ThenGetWeightPutsItsWeightIntoTheCurrentLine()
        {
            // the serial scale on the port the settings choose (COM1, a file in the till's folder) weighing 1.234 kg
            Process scale = Process.Start(new ProcessStartInfo("python3", "scale.py COM1 1.234") { UseShellExecute = false, WorkingDirectory = till.Dir });
            try
            {
                // The script creates the file COM1 in the till's folder, which is the working
                // folder, and detection must not start before that file exists.
                TillStart.WaitFor(() => File.Exists(Path.Combine(till.Dir, "COM1")), 10, "scale stand-in");
                using (RetailForm retail = till.SaleScreen())
                using (Cashier cashier = new Cashier())
                {
                    // The second scale type is chosen, F1 runs detection, and confirm saves; the
                    // two Message steps answer 检测成功 and then 保存配置成功.
                    cashier.On<ElecScaleConfigForm>(f =>
                    {
                        Till.Find<ComboBox>(f, "cmbElecScaleType").SelectedIndex = 1;
                        Till.Key(f, Keys.F1);
                        Till.Find<Button>(f, "btnConfirm").PerformClick();
                    }).Message().Message();
                    Till.Press(retail, "btnElecScaleConfig");
                    cashier.Wait();
                    Assert.Equal(new[] { "检测成功！", "保存配置成功！" }, cashier.Messages);

                    // Entering P0006 and pressing Return adds the one line that GetWeight then
                    // fills with the weight the script reports, 1.234.
                    retail.txbInput.Text = "P0006";
                    Till.Key(retail, Keys.Return);
                    Assert.Equal(1, retail.dgvMain.Rows.Count);
                    Till.Press(retail, "ToolGetWeight");
                    // the stand-in's account set keeps quantities to 2 decimals
                    Assert.Equal(1.23m, Convert.ToDecimal(retail.dgvMain.Rows[0].Cells["qty"].Value));
                }
            }
            finally
            {
                // The script runs until it is killed; WaitForExit keeps it from outliving the
                // test.
                scale.Kill();
                scale.WaitForExit();
            }
        }

        [Fact]
        public void LabelScaleTransfer_SendsTheWeighedGoodsToTheScale_AndReportsAnUnreachableOne()
        {
            string log = Path.Combine(till.Dir, "labelscale.log");
            // Any log from an earlier run is deleted, so the File.Exists wait further down only
            // sees what this send wrote.
            File.Delete(log);
            Process scales = Process.Start(new ProcessStartInfo("python3", "labelscale.py labelscale.log") { UseShellExecute = false, WorkingDirectory = till.Dir });
            try
            {
                // The script has no ready file to wait for, so it is given half a second to start
                // before the form sends to it.
                Thread.Sleep(500);
                using (RetailForm retail = till.SaleScreen())
                using (Cashier cashier = new Cashier())
                {
                    cashier.On<ElectronicScaleSendForm>(f =>
                    {
                        Till.Find<TextBoxPos>(f, "txtFilter").Text = "P0006";
                        Till.Find<Button>(f, "btnAddPtype").PerformClick();
                        foreach (string ip in new[] { "127.0.0.1", "127.0.0.2" })
                        {
                            Till.Find<TextBoxPos>(f, "txtIp").Text = ip;
                            Till.Find<Button>(f, "btnAddIp").PerformClick();
                        }
                        Till.Find<Button>(f, "btnSend").PerformClick();
                        f.Close();
                    }).Message();
                    Till.Press(retail, "btnElectronicScale");
                    cashier.Wait();
                    // The result comes as a single message box with one line per address.
                    // Splitting on both \r\n and \n keeps the indexes right whichever line ending
                    // the text uses.
                    string[] said = cashier.Messages.Single().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    Assert.Equal("127.0.0.1：传输成功", said[0]);
                    Assert.StartsWith("127.0.0.2：传输失败", said[1]);
                }
                TillStart.WaitFor(() => File.Exists(log), 5, "scale log");
                // The script writes each record it receives to the log; P0006's record must appear
                // as a line starting with 1, and holding its name and the price 12.80.
                Assert.Contains(File.ReadAllLines(log), line => line.StartsWith("1,") && line.Contains(",散装红富士苹果,12.80,"));
            }
            finally
            {
                scales.Kill();
                scales.WaitForExit();
            }
        }

        [Fact]
        public void CardReaderSettings_FindTheReader_AndTheSavedReaderReadsAMembersCard()
        {
            string card = Path.GetTempFileName();   // a blank card on the reader stand-in
            // The environment variable is set before the screen opens, so detection and the later
            // read and write all use the temp file as the card.
            Environment.SetEnvironmentVariable("MWRF32_CARD", card);
            try
            {
                using (RetailForm retail = till.SaleScreen())
                using (Cashier cashier = new Cashier())
                {
                    cashier.On<VipCardConfigForm>(f =>
                    {
                        // The second card type is chosen, F1 detects and confirm saves; the two
                        // Message steps answer 检测成功 and then 保存配置成功, in that order.
                        Till.Find<ComboBox>(f, "cmbCardType").SelectedIndex = 1;
                        Till.Key(f, Keys.F1);
                        Till.Find<Button>(f, "btnConfirm").PerformClick();
                    }).Message().Message();
                    Till.Press(retail, "btnVipCardSet");
                    cashier.Wait();
                    Assert.Equal(new[] { "检测成功！", "保存配置成功！" }, cashier.Messages);
                }
                // 制卡 writes the member number, 录会员卡 reads it, both through the saved reader
                string read = null, error;
                // AutoVipHelper is created after the screen has closed, so it works only from the
                // saved reader settings. 10086 is written first, and OnVipReaded is attached
                // before Init so that the read Init starts cannot be missed.
                using (AutoVipHelper reader = new AutoVipHelper())
                {
                    Assert.True(reader.DoWriteCard("10086", out error), error);
                    reader.OnVipReaded += value => read = value;
                    reader.Init();
                    TillStart.WaitFor(() => read != null, 10, "card read");
                }
                Assert.Equal("10086", read);
            }
            finally
            {
                File.Delete(card);
            }
        }

        [Fact]
        public void PeripheralSettings_AreWrittenToPosIni()
        {
            // The whole file is kept and written back in finally because Reset's Kept list does
            // not include posini.ini. Without that, later tests would run with the serial printer
            // on COM2.
            string ini = Path.Combine(till.Dir, "print", "posini.ini"), kept = File.ReadAllText(ini);
            try
            {
                using (RetailForm retail = till.SaleScreen())
                using (Cashier cashier = new Cashier())
                {
                    // The form is found by its caption. Each combo box's Tag, in the form
                    // section|key, names the ini entry it writes.
                    cashier.On(f => f.Text == "POS外设配置", f =>
                    {
                        ComboBox[] boxes = f.Controls.OfType<ComboBox>().ToArray();
                        boxes.First(b => (string)b.Tag == "POS_PRINT|pos_type").SelectedItem = "1 串口小票打印机";
                        boxes.First(b => (string)b.Tag == "POS_PRINT|Port").SelectedItem = "COM2";
                        f.Controls.OfType<Button>().First(b => b.Text == "保存").PerformClick();
                    });
                    Till.Press(retail, "btnPosPeripheral");
                    cashier.Wait();
                }
                // Read back through BillPrint.PosIni: the item 1 串口小票打印机 is stored as its leading
                // 1.
                Assert.Equal("1", BillPrint.PosIni.ReadValue("POS_PRINT", "pos_type"));
                Assert.Equal("COM2", BillPrint.PosIni.ReadValue("POS_PRINT", "Port"));
            }
            finally
            {
                File.WriteAllText(ini, kept);
            }
        }

        /// <summary>
        /// Gives the title cell of every row in the announcement grid as text; a null cell becomes
        /// an empty string through Convert.ToString.
        /// </summary>
        private static string[] Titles(GongGaoForm form)
        {
            return Till.Find<DataGridView>(form, "dgvGongGao").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["title"].Value)).ToArray();
        }
    }
}
