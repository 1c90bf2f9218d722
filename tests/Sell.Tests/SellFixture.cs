using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosUI;
using ZalneVio.Controls;
using Timer = System.Windows.Forms.Timer;

namespace Sell.Tests
{
    /// <summary>
    /// The till set up once for all sale-screen tests, as a cashier starts it (the start chain of tests/Ui.Tests):
    /// fresh factory databases, first-run setup against the ERP stand-in, data download and login as 001.
    /// Each test then opens its own sale screen as Login.ShowRetailForm does.
    /// </summary>
    public sealed class SellFixture : IDisposable
    {
        public readonly Erp.Tests.ErpFixture Erp = new Erp.Tests.ErpFixture();

        public SellFixture()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            File.Copy(Path.Combine(dir, "factory", "posdata.s3db"), Path.Combine(dir, "posdata.s3db"), true);
            File.Copy(Path.Combine(dir, "factory", "masterForm"), Path.Combine(dir, "masterForm"), true);
            foreach (string file in new[] { "RetailData.xml", "keys", "SynSystemTime.ini", Path.Combine("data", "DownData.ini") })
                File.Delete(Path.Combine(dir, file));
            if (Directory.Exists(Path.Combine(dir, "data", "downloaddata")))
                Directory.Delete(Path.Combine(dir, "data", "downloaddata"), true);
            // as Program.Main sets it: the general date format is yyyy-MM-dd HH:mm:ss
            CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            culture.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            Thread.CurrentThread.CurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;

            PosLiveUpdateManager.InitPosVerNum();
            using (WebServiceConfig setup = new WebServiceConfig())
            {
                setup.Show();
                setup.Controls["txtUrl"].Text = Erp.ServiceUrl;
                setup.Controls["txtDataBase"].Text = "demo";
                setup.Controls["txtPosId"].Text = "1";
                ((Button)setup.Controls["btnOk"]).PerformClick();
            }
            Login login = new Login(true);
            try
            {
                login.Show();
                SaleScreen.WaitFor(() => login.Visible, 10, "login shown");
                SaleScreen.Field<ButtonPos>(login, "btnPosDown").PerformClick();
                SaleScreen.WaitFor(() => login.posDownIsSuccess, 180, "data download");
                SaleScreen.Field<TextBoxPos>(login, "UserName").Text = "001";
                SaleScreen.Field<TextBoxPos>(login, "PassWord").Text = "123";
                SaleScreen.Field<ButtonPos>(login, "btnLogin").PerformClick();
                SaleScreen.WaitFor(() => Application.OpenForms.OfType<RetailForm>().Any(f => f.Visible), 60, "sale screen");
            }
            finally
            {
                // Dispose, not Close: closing the sale screen that Login opened ends the program
                foreach (RetailForm retail in Application.OpenForms.OfType<RetailForm>().ToList())
                    retail.Dispose();
                login.Dispose();
            }
        }

        public void Dispose()
        {
            Erp.Dispose();
        }
    }

    /// <summary>
    /// A fresh sale screen for one test and the cashier's hands on it: keys, the input box, answering dialogs.
    /// </summary>
    public abstract class SaleScreen : IDisposable
    {
        protected readonly RetailForm retail;
        private readonly Timer watchdog = new Timer { Interval = 500 };
        private string unexpected;
        private static readonly System.Collections.Generic.List<Timer> answers = new System.Collections.Generic.List<Timer>();

        protected SaleScreen()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RetailData.xml"));
            retail = Open();
            // a dialog nobody answers would hang the run: close it after 20 s and fail the test
            DateTime? since = null;
            watchdog.Tick += (s, e) =>
            {
                Form stuck = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (stuck == null) { since = null; return; }
                if (since == null) since = DateTime.Now;
                if (DateTime.Now - since < TimeSpan.FromSeconds(20)) return;
                unexpected = stuck.GetType().Name + " " + Text(stuck);
                stuck.DialogResult = DialogResult.Cancel;
                since = null;
            };
            watchdog.Start();
        }

        /// <summary>The sale screen as Login.ShowRetailForm opens it.</summary>
        protected static RetailForm Open()
        {
            RetailForm form = new RetailForm();
            form.Show();
            WaitFor(() => form.Visible, 20, "sale screen");
            return form;
        }

        public virtual void Dispose()
        {
            watchdog.Dispose();
            retail.Dispose();
            int waiting = answers.Count;
            answers.ForEach(timer => timer.Dispose());
            answers.Clear();
            if (unexpected != null)
                throw new InvalidOperationException("unanswered dialog: " + unexpected);
            if (waiting > 0)
                throw new InvalidOperationException(waiting + " expected dialog(s) never shown");
        }

        internal static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Pumps the message loop until done() or the time is up.</summary>
        internal static void WaitFor(Func<bool> done, int seconds, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException(what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>A key pressed on the sale screen (KeyPreview: the function keys and Enter reach the form).</summary>
        protected void Key(Keys keyData)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(retail, new object[] { new KeyEventArgs(keyData) });
            Application.DoEvents();
        }

        /// <summary>Typed into the input box, then Enter.</summary>
        protected void Enter(string text)
        {
            retail.txbInput.Text = text;
            Key(Keys.Enter);
        }

        /// <summary>A button of the footer, or of the "更多" panel opened first.</summary>
        protected void Click(string button)
        {
            Button target = Field<Button>(retail, button);
            Control more = Field<Control>(retail, "RightToolPanel");
            if (target.Parent == more && !more.Visible)
                Field<Button>(retail, "ToolMore").PerformClick();
            target.PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// The next dialog of type T is answered as the cashier would (a WinForms timer finds it once it is shown).
        /// </summary>
        protected static void Answer<T>(Action<T> answer) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                if (form == null) return;
                answers.Remove(timer);
                timer.Dispose();
                answer(form);
            };
            answers.Add(timer);
            timer.Start();
        }

        /// <summary>The next message box gets the answer; its text goes to the list.</summary>
        protected static void AnswerBox(DialogResult result, System.Collections.Generic.List<string> texts = null)
        {
            Answer<MessageBoxForm.MessageForm>(box =>
            {
                if (texts != null) texts.Add(box.label1.Text);
                box.DialogResult = result;
            });
        }

        private static string Text(Form form)
        {
            MessageBoxForm.MessageForm box = form as MessageBoxForm.MessageForm;
            return box != null ? box.label1.Text : form.Text;
        }

        protected int Rows
        {
            get { return retail.dgvMain.Rows.Count; }
        }

        protected object Cell(int row, string column)
        {
            return retail.dgvMain.Rows[row].Cells[column].Value;
        }

        protected decimal Number(int row, string column)
        {
            return Convert.ToDecimal(Cell(row, column));
        }

        /// <summary>应收 (TotalInMoney)</summary>
        protected decimal Due
        {
            get { return Convert.ToDecimal(retail.TotalInMoney.Text); }
        }

        protected decimal TotalQty
        {
            get { return Convert.ToDecimal(retail.lblTotalQty.Text); }
        }

        protected string Tip
        {
            get { return retail.lblTip.Text; }
        }
    }
}
