using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosUI;
using ZalneVio.Controls;
using static TestSupport.TillStart;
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
            SetCulture();
            FreshDatabases(AppDomain.CurrentDomain.BaseDirectory);
            Setup(Erp.ServiceUrl);
            using (Login login = DownloadData())
                // Dispose, not Close: closing the sale screen that Login opened ends the program
                LogIn(login).Dispose();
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
