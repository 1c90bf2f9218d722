using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalneVio.Controls;
using static TestSupport.TillStart;

namespace Checkout.Tests
{
    [CollectionDefinition("till")]
    public class TillCollection : ICollectionFixture<Till> { }

    /// <summary>
    /// A till as the cashier finds it after the start chain: bound to the ERP stand-in (POS 1, account set demo), data
    /// downloaded, cashier 001 logged in; the receipt printer (COM3), cash drawer (COM4) and customer display (COM2)
    /// stand-ins set in print\posini.ini, the Alipay and AllInPay gateway stand-ins set in the program's settings.
    /// Open() gives each test a new sale screen on a fresh copy of the downloaded database.
    /// </summary>
    public sealed class Till : IDisposable
    {
        public readonly Erp.Tests.ErpFixture Erp = new Erp.Tests.ErpFixture();
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        public readonly string Receipts = Path.Combine(Dir, "receipts.txt");
        public readonly string Drawer = Path.Combine(Dir, "cash-drawer.log");
        public readonly string Display = Path.Combine(Dir, "customer-display.log");
        public readonly string AlipayState = Path.Combine(Dir, "alipay-gateway.json");
        public readonly string AllInPayState = Path.Combine(Dir, "allinpay-gateway.json");
        private readonly List<Process> standIns = new List<Process>();

        public Till()
        {
            SetCulture();
            Environment.CurrentDirectory = Dir;     // the program runs in its folder

            string root = Dir;
            while (!File.Exists(Path.Combine(root, "Pos.slnx")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            foreach (string file in new[] { Receipts, Drawer, Display, AlipayState, AllInPayState })
                File.Delete(file);
            StartPty(root, "printer", "COM3", Receipts);
            StartPty(root, "drawer", "COM4", Drawer);
            StartPty(root, "display", "COM2", Display);
            int alipay = StartGateway(root, "Alipay", AlipayState);
            int allinpay = StartGateway(root, "AllInPay", AllInPayState);
            Directory.CreateDirectory(Path.Combine(Dir, "print"));
            File.WriteAllText(Path.Combine(Dir, "print", "posini.ini"), string.Format(
                "[POS_PRINT]\npos_type=\"1\"\nPort=\"{0}\"\nBaud=\"9600\"\nWidth=\"32\"\n[POS_DRAWER]\nType=\"1\"\nPort=\"{1}\"\nBaud=\"9600\"\n" +
                "[POS_SCREEN]\nType=\"1\"\nPort=\"{2}\"\nBaud=\"2400\"\n", Path.Combine(Dir, "COM3"), Path.Combine(Dir, "COM4"), Path.Combine(Dir, "COM2")));
            // 程序设置（Pos_Touch.exe.config 的 appSettings，这里是测试程序域的配置文件）：网关替身的地址
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile }, ConfigurationUserLevel.None);
            foreach (KeyValuePair<string, string> setting in new Dictionary<string, string>
            {
                { "AlipayServerUrl", string.Format("http://127.0.0.1:{0}/gateway.do", alipay) },
                { "AllInPayApiUrl", string.Format("http://127.0.0.1:{0}/apiweb/unitorder", allinpay) }
            })
            {
                config.AppSettings.Settings.Remove(setting.Key);
                config.AppSettings.Settings.Add(setting.Key, setting.Value);
            }
            config.Save();
            ConfigurationManager.RefreshSection("appSettings");
            // Mono 的 RefreshSection 不重读文件：丢掉它缓存的配置
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            FieldInfo cached = system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance);
            if (cached != null) cached.SetValue(system, null);

            FreshDatabases(Dir);
            Setup(Erp.ServiceUrl);
            // 首次：登录界面 F3 下载数据（下载后为单机状态）
            DownloadData().Dispose();
            // 再次启动：启动画面连上服务器（联机），收银员 001 登录
            NetWork.SystemNetWorkStatus = NetWorkStatus.Success;
            using (Login login = new Login(true))
            {
                login.Show();
                WaitFor(() => login.Visible, 10, "login shown");
                LogIn(login).Dispose();
            }
            // 自动促销由促销功能区测试；这里的单据不参加促销
            Sql("UPDATE PosConfigInfo SET autopromotions=0");
            File.Copy(Path.Combine(Dir, "posdata.s3db"), Path.Combine(Dir, "posdata.downloaded"), true);
        }

        private void StartPty(string root, string device, string port, string log)
        {
            Start(root, string.Format("stubs/{0}/{0}.py", device), string.Format("\"{0}\" \"{1}\"", Path.Combine(Dir, port), log));
            WaitFor(() => File.Exists(Path.Combine(Dir, port)), 10, device + " stand-in");
        }

        private int StartGateway(string root, string name, string state)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Start(root, string.Format("stubs/{0}/gateway.py", name), string.Format("{0} \"{1}\"", port, state));
            WaitFor(() =>
            {
                try { using (new TcpClient("127.0.0.1", port)) return true; }
                catch (SocketException) { return false; }
            }, 10, name + " gateway stand-in");
            return port;
        }

        private void Start(string root, string script, string args)
        {
            standIns.Add(Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(root, script) + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            }));
        }

        /// <summary>
        /// A new sale screen, shown as Login.ShowRetailForm shows it, on the database as the download left it
        /// (with the till settings given as SQL, e.g. "UPDATE PosConfigInfo SET canclezeroway=1").
        /// </summary>
        public RetailForm Open(params string[] settings)
        {
            File.Copy(Path.Combine(Dir, "posdata.downloaded"), Path.Combine(Dir, "posdata.s3db"), true);
            File.Delete(Path.Combine(Dir, "RetailData.xml"));
            foreach (string sql in settings)
                Sql(sql);
            PosConfigInfo.InvalidateCache();
            PosComSysdataCache.InvalidateCache();
            RetailVar.ReSetAllVar();
            RetailVar.IgnoreOutMoneyAlert = false;
            RetailForm retail = new RetailForm();
            retail.Show();
            WaitFor(() => retail.Visible, 10, "sale screen");
            return retail;
        }

        public static string Scalar(string sql)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                System.Data.DataRow row = db.ExecuteFirstRowSQL(sql);
                return row == null ? null : Convert.ToString(row[0]);
            }
        }

        public static void Sql(string sql)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
                db.ExecuteNonQuerySQL(sql);
        }

        /// <summary>A function of the sale screen, run by the dispatcher as its key or button runs it.</summary>
        public static void Run(RetailForm retail, string function)
        {
            typeof(RetailForm).GetMethod("RunFunction", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null)
                .Invoke(retail, new object[] { function });
        }

        /// <summary>Types text into the sale screen's input box and presses Enter.</summary>
        public static void Enter(RetailForm retail, string text)
        {
            retail.txbInput.Text = text;
            typeof(RetailForm).GetMethod("RetailForm_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(retail, new object[] { retail, new KeyEventArgs(Keys.Enter) });
        }

        /// <summary>
        /// Answers the dialogs that open from now on as the cashier would, one step after the other: a step runs when a
        /// form of its type is the top dialog (on-screen keyboards aside). Steps may open further dialogs.
        /// </summary>
        public static Answers Answer(params Step[] steps)
        {
            return new Answers(steps);
        }

        public static Step On<T>(Action<T> action) where T : Form
        {
            return new Step { Type = typeof(T), Action = f => action((T)f) };
        }

        /// <summary>A message box (ExtMessageBox or MessageBox): its text is noted, and it is answered with the button of that text.</summary>
        public static Step OnMessage(Action<string> seen = null, string button = null)
        {
            return new Step
            {
                IsMessage = true,
                Action = f =>
                {
                    if (seen != null) seen(string.Join(" ", AllText(f)));
                    Button b = button == null ? null : All(f).OfType<Button>().FirstOrDefault(x => x.Text == button);
                    if (b != null)
                        b.PerformClick();
                    else
                    {
                        f.DialogResult = DialogResult.OK;
                        f.Close();
                    }
                }
            };
        }

        private static IEnumerable<Control> All(Control control)
        {
            foreach (Control c in control.Controls)
            {
                yield return c;
                foreach (Control inner in All(c)) yield return inner;
            }
        }

        private static IEnumerable<string> AllText(Control control)
        {
            foreach (Control c in control.Controls)
            {
                if (!string.IsNullOrEmpty(c.Text)) yield return c.Text;
                foreach (string text in AllText(c)) yield return text;
            }
        }

        /// <summary>The dialog on top (on-screen keyboards aside).</summary>
        private static Form TopDialog()
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType() != typeof(Form) && f.Modal);
        }

        /// <summary>ExtMessageBox (003) or MessageBox.</summary>
        private static bool IsMessageBox(Form form)
        {
            return form.GetType().FullName.Contains("MessageBox");
        }

        public class Step
        {
            public Type Type;
            public bool IsMessage;
            public Action<Form> Action;
        }

        public sealed class Answers : IDisposable
        {
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 150 };
            private readonly Step[] steps;
            private int next;
            private DateTime lastStep = DateTime.Now;

            /// <summary>Message boxes that no step expected (closed with OK).</summary>
            public readonly List<string> Unexpected = new List<string>();

            /// <summary>A step that failed, or a dialog that nobody answered (the dialogs are then closed).</summary>
            public Exception Failure;

            public Answers(Step[] steps)
            {
                this.steps = steps;
                timer.Tick += delegate
                {
                    Form top = TopDialog();
                    if (top == null) return;
                    Step step = next < steps.Length ? steps[next] : null;
                    if (Failure == null && step != null && (step.IsMessage ? IsMessageBox(top) : step.Type.IsInstanceOfType(top)))
                    {
                        next++;
                        lastStep = DateTime.Now;
                        // 不在 Tick 里执行：Mono 的计时器在 Tick 未返回时不再触发，而动作可能打开下一个对话框
                        top.BeginInvoke(new Action(() =>
                        {
                            try { step.Action(top); }
                            catch (Exception ex) { Failure = Failure ?? ex; }
                        }));
                    }
                    else if (IsMessageBox(top))
                    {
                        Unexpected.Add(string.Join(" ", AllText(top)));
                        top.BeginInvoke(new Action(() => { top.DialogResult = DialogResult.OK; top.Close(); }));
                    }
                    else if (Failure != null || DateTime.Now - lastStep > TimeSpan.FromSeconds(20))
                    {
                        // 没人应答的对话框：关掉，让测试结束并报告
                        Failure = Failure ?? new TimeoutException("nobody answered " + top.GetType().Name + ": " + string.Join(" | ", AllText(top)));
                        top.BeginInvoke(new Action(() => { top.DialogResult = DialogResult.Cancel; top.Close(); }));
                    }
                };
                timer.Start();
            }

            /// <summary>Every step was taken and no other message box came up.</summary>
            public void AssertDone()
            {
                if (Failure != null) throw new Exception("answering the dialogs failed", Failure);
                Assert.Empty(Unexpected);
                Assert.Equal(steps.Length, next);
            }

            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>Clicks a button found by name on a form (as the cashier touches it).</summary>
        public static void Click(Control form, string name)
        {
            Control[] found = form.Controls.Find(name, true);
            if (found.Length == 0) throw new InvalidOperationException(form.GetType().Name + " has no " + name);
            ((Button)found[0]).PerformClick();
        }

        /// <summary>Clicks the button that shows text (buttons without a name).</summary>
        public static void ClickText(Control form, string text)
        {
            All(form).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>What the ERP stand-in has kept (App_Data/ErpState.json).</summary>
        public JObject ErpState()
        {
            string appDir = (string)typeof(Erp.Tests.ErpFixture).GetField("appDir", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Erp);
            string file = Path.Combine(appDir, "App_Data", "ErpState.json");
            for (int i = 0; ; i++)
            {
                // 替身正在写时可能读到半个文件
                try { return File.Exists(file) ? JObject.Parse(File.ReadAllText(file, Encoding.UTF8)) : new JObject(); }
                catch (Exception ex) when ((ex is IOException || ex is Newtonsoft.Json.JsonException) && i < 20) { Thread.Sleep(100); }
            }
        }

        /// <summary>The bill as the stand-in received it (waits for the till's background upload).</summary>
        public JToken UploadedBill(BillIndex saved)
        {
            string guid = Scalar("SELECT guid FROM PosSaleBillIndex WHERE PosBillNumberID=" + saved.PosBillNumberID);
            JToken bill = null;
            WaitFor(() => (bill = (ErpState()["bills"] ?? new JArray()).FirstOrDefault(b => (string)b["guid"] == guid)) != null, 30, "bill upload");
            return bill["bill"];
        }

        /// <summary>What a log file holds now (to compare with what it holds later).</summary>
        public static string Read(string file)
        {
            for (int i = 0; ; i++)
            {
                try { return File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : ""; }
                catch (IOException) { if (i > 10) throw; Thread.Sleep(50); }
            }
        }

        /// <summary>Waits until a device stand-in has written more than it had (before) and gives the new text.</summary>
        public static string Added(string file, string before)
        {
            WaitFor(() => Read(file).Length > before.Length, 10, "output of " + Path.GetFileName(file));
            Thread.Sleep(300);
            return Read(file).Substring(before.Length);
        }

        public void Dispose()
        {
            foreach (Process p in standIns)
            {
                try { p.Kill(); p.WaitForExit(); } catch (InvalidOperationException) { }
            }
            Erp.Dispose();
        }
    }
}
