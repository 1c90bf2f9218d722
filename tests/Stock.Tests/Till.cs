using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosUI;
using LitJson;
using ZalneVio.Controls;
using static TestSupport.TillStart;

namespace Stock.Tests
{
    /// <summary>
    /// A till as the cashier finds it after the start chain: bound to the stand-in (POS 1, account set demo), data
    /// downloaded, cashier 001 logged in. Open() gives each test a new sale screen on a fresh copy of that database.
    /// </summary>
    public sealed class Till : IDisposable
    {
        public readonly Erp.Tests.ErpFixture Erp = new Erp.Tests.ErpFixture();
        private readonly string dir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>The texts of the message boxes shown since Open(), each answered with Yes/OK.</summary>
        public readonly List<string> Messages = new List<string>();
        private readonly List<System.Windows.Forms.Timer> timers = new List<System.Windows.Forms.Timer>();

        public Till()
        {
            SetCulture();
            FreshDatabases(dir);
            Setup(Erp.ServiceUrl);
            using (Login login = DownloadData())
            using (RetailForm retail = LogIn(login))
            {
                // the download leaves the till offline (Login.acsyPos_FormClosed): the cashier switches to online
                Run(retail, "StatusSwitch");
                WaitFor(() => retail.lblTip.Text == "已切换到联机状态", 10, "online");
            }
            File.Copy(Path.Combine(dir, "posdata.s3db"), Path.Combine(dir, "posdata.downloaded"), true);
        }

        /// <summary>
        /// A new sale screen, shown as Login.ShowRetailForm shows it, on the database as the download left it.
        /// Message boxes are answered as a cashier confirms them; dialogs still open a minute after Open() are closed so that a
        /// broken job fails its test instead of hanging it. Disposing the screen stops all answering.
        /// </summary>
        public RetailForm Open()
        {
            File.Copy(Path.Combine(dir, "posdata.downloaded"), Path.Combine(dir, "posdata.s3db"), true);
            File.Delete(Path.Combine(dir, "RetailData.xml"));
            PosConfigInfo.InvalidateCache();
            Messages.Clear();
            OnDialog<global::MessageBoxForm.MessageForm>(box =>
            {
                Messages.Add(box.label1.Text);
                box.DialogResult = DialogResult.Yes;
                return false;
            });
            DateTime stuck = DateTime.Now.AddMinutes(1);
            OnDialog<Form>(form =>
            {
                if (form.Modal && DateTime.Now > stuck) form.Close();
                return false;
            });
            RetailForm retail = new RetailForm();
            retail.Disposed += (s, e) => { timers.ForEach(t => t.Dispose()); timers.Clear(); };
            retail.Show();
            WaitFor(() => retail.Visible, 10, "sale screen");
            return retail;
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
        /// Answers the dialogs that open from now on as the cashier would: each visible form of type T is handed to
        /// answer until answer returns true. An exception in answer is noted in Messages.
        /// </summary>
        public void OnDialog<T>(Func<T, bool> answer) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                try
                {
                    foreach (T form in Application.OpenForms.OfType<T>().Where(f => f.Visible).ToList())
                        if (answer(form)) { timer.Stop(); return; }
                }
                catch (Exception ex)
                {
                    // an exception out of a Tick leaves Mono's timers dead for the tests after this one
                    timer.Stop();
                    Messages.Add(ex.ToString());
                }
            };
            timers.Add(timer);
            timer.Start();
        }

        /// <summary>Clicks a button of a form (its field name).</summary>
        public static void Click(Form form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        /// <summary>Double-clicks a control (raises its DoubleClick).</summary>
        public static void DoubleClick(Control control)
        {
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>A list the stand-in keeps in its state (App_Data/ErpState.json), e.g. transferApplies.</summary>
        public List<JsonData> Kept(string list)
        {
            string appDir = (string)typeof(Erp.Tests.ErpFixture).GetField("appDir", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Erp);
            string state = Path.Combine(appDir, "App_Data", "ErpState.json");
            List<JsonData> items = new List<JsonData>();
            if (File.Exists(state))
            {
                JsonData kept = JsonMapper.ToObject(File.ReadAllText(state))[list];
                for (int i = 0; i < kept.Count; i++)
                    items.Add(kept[i]);
            }
            return items;
        }

        public void Dispose()
        {
            Erp.Dispose();
        }
    }
}
