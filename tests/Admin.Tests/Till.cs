using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Xunit;
using ZalneVio.Controls;
using static TestSupport.TillStart;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Admin.Tests
{
    [CollectionDefinition("till")]
    public class TillCollection : ICollectionFixture<Till> { }

    /// <summary>
    /// A till set up once as a shop does it (first-run setup, data download, the cashier 001's online login, which
    /// binds POS 1 to this computer), against a private ERP stand-in. Its databases are kept in snapshot/ and put
    /// back before each test, so each test starts from the downloaded till with 001 logged in.
    /// </summary>
    public sealed class Till : IDisposable
    {
        public readonly Erp.Tests.ErpFixture Erp = new Erp.Tests.ErpFixture();
        public readonly string Dir;
        private readonly PosLoginUser cashier;
        private readonly string cashierPassWord;

        public Till()
        {
            // the program's folder as the program sees it, ending in '/' (the test domain's has none; ReleaseMacBindForm
            // joins file names to it)
            AppDomainSetup domain = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            if (!domain.ApplicationBase.EndsWith("/")) domain.ApplicationBase += "/";
            Dir = AppDomain.CurrentDomain.BaseDirectory;
            // the till's folder is its working folder (backups, print\posini.ini and the COM ports are relative to it)
            Environment.CurrentDirectory = Dir;
            SetCulture();
            FreshDatabases(Dir, "data");
            Setup(Erp.ServiceUrl);
            using (Login login = DownloadData())
            {
                // the next start of the till finds the server (splash): the cashier logs in online
                NetWork.SystemNetWorkStatus = NetWorkStatus.Connect;
                LogIn(login).Dispose();
            }
            cashier = (PosLoginUser)typeof(UserInfo).GetField("loginUser", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            cashierPassWord = cashier.PassWord;
            Directory.CreateDirectory(Path.Combine(Dir, "snapshot"));
            foreach (string file in Kept)
                File.Copy(Path.Combine(Dir, file), Path.Combine(Dir, "snapshot", Path.GetFileName(file)), true);
        }

        private static readonly string[] Kept = { "posdata.s3db", "masterForm", Path.Combine("data", "DownData.ini") };

        /// <summary>
        /// Back to the downloaded till with 001 logged in, online, default function keys and settings.
        /// </summary>
        public void Reset()
        {
            foreach (string file in Kept)
                File.Copy(Path.Combine(Dir, "snapshot", Path.GetFileName(file)), Path.Combine(Dir, file), true);
            foreach (string file in new[] { "RetailData.xml", "keys", "SynSystemTime.ini" })
                File.Delete(Path.Combine(Dir, file));
            if (Directory.Exists(Path.Combine(Dir, "DataBase"))) Directory.Delete(Path.Combine(Dir, "DataBase"), true);
            RetailHotKey.ArryKey = null;
            MasterFormManager.GetcurrentLedger();
            PosConfigInfo.InvalidateCache();
            SysDataCache.InvalidateCache();
            LogInCashier();
        }

        /// <summary>
        /// 001 logged in again, online (the administrator's login replaces the logged-in user).
        /// </summary>
        private void LogInCashier()
        {
            cashier.PassWord = cashierPassWord;
            UserInfo.SetLoginUser(cashier);
            RetailVar.ReSetAllVar();
            NetWork.SystemNetWorkStatus = NetWorkStatus.Connect;
        }

        /// <summary>
        /// The sale screen, opened as Login.ShowRetailForm opens it (reset false: on the settings as they are now).
        /// </summary>
        public RetailForm SaleScreen(bool reset = true)
        {
            if (reset) Reset(); else LogInCashier();
            RetailForm retail = new RetailForm();
            retail.Show();
            WaitFor(() => retail.Visible, 10, "sale screen");
            return retail;
        }

        /// <summary>
        /// A button of the sale screen, clicked as a cashier does: the ones under 更多 after opening 更多.
        /// </summary>
        public static void Press(RetailForm retail, string button)
        {
            Button b = Find<Button>(retail, button);
            if (!b.CanSelect)
                Find<Button>(retail, "ToolMore").PerformClick();
            Assert.True(b.CanSelect, button + " can be clicked");
            b.PerformClick();
        }

        /// <summary>
        /// A key pressed on a form (its KeyPreview handlers and HotKey get it first).
        /// </summary>
        public static void Key(Control control, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            T found = root.Controls.Find(name, true).OfType<T>().FirstOrDefault();
            Assert.True(found != null, name + " on " + root.Name);
            return found;
        }

        /// <summary>Pumps the message loop for a while.</summary>
        public static void Pump(double seconds)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }

        /// <summary>The stand-in's answer to one of its services, asked as the till asks (001 InvokeService).</summary>
        public string Ask(string service, params string[] nameValues)
        {
            LitJson.JsonData param = new LitJson.JsonData();
            for (int i = 0; i < nameValues.Length; i += 2)
                param[nameValues[i]] = nameValues[i + 1];
            return InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = Erp.ServiceUrl + "GalbeniaServer/GalbeniaServer.Pos." + service,
                MethodParams = param,
                Timeout = 30000
            }).Value.Replace("\"", "");
        }

        public void Dispose()
        {
            Erp.Dispose();
        }
    }

    /// <summary>
    /// Answers the dialogs a test expects, in order, as the cashier would: a WinForms timer finds the next one open
    /// and acts on it (the act may itself open the next dialog). The till's message boxes are read and answered.
    /// </summary>
    public sealed class Cashier : IDisposable
    {
        private readonly Queue<KeyValuePair<Func<Form>, Action<Form>>> steps = new Queue<KeyValuePair<Func<Form>, Action<Form>>>();
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        public readonly List<string> Messages = new List<string>();
        private Exception error;
        private int acting;

        public Cashier()
        {
            timer.Tick += (sender, e) =>
            {
                if (steps.Count == 0) return;
                Form form = steps.Peek().Key();
                if (form == null) return;
                Action<Form> act = steps.Dequeue().Value;
                answered.Add(form);
                acting++;
                // acted on after this tick: Mono does not fire a timer again while its tick runs, and the act may
                // open the next dialog
                form.BeginInvoke(new MethodInvoker(() =>
                {
                    try
                    {
                        act(form);
                    }
                    catch (Exception ex)
                    {
                        // a failed step closes its dialog, so the test goes on to report it instead of waiting
                        error = error ?? ex;
                        steps.Clear();
                        form.Close();
                    }
                    acting--;
                }));
            };
            timer.Start();
        }

        public Cashier On(Func<Form, bool> which, Action<Form> act)
        {
            steps.Enqueue(new KeyValuePair<Func<Form>, Action<Form>>(
                () => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !answered.Contains(f) && which(f)), act));
            return this;
        }

        public Cashier On<T>(Action<T> act) where T : Form
        {
            return On(f => f is T, f => act((T)f));
        }

        /// <summary>The till's message box (003 ExtMessageBox): its text is kept, the button given is pressed.</summary>
        public Cashier Message(DialogResult answer = DialogResult.OK)
        {
            return On<MessageBoxForm.MessageForm>(f => { Messages.Add(f.label1.Text); f.DialogResult = answer; });
        }

        /// <summary>Pumps until every expected dialog was answered.</summary>
        public void Wait(int seconds = 30)
        {
            WaitFor(() => error != null || (steps.Count == 0 && acting == 0), seconds, "dialogs answered (said: " + string.Join(" | ", Messages) + ")");
            if (error != null) throw new Exception("answering a dialog", error);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
