using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosBLL;
using Calmebex.PosUI;
using ZalneVio.Controls;

namespace Promo.Tests
{
    /// <summary>
    /// A till set up once as a cashier does it (first-run setup, F3 data download from the stand-in, login 001),
    /// then a fresh sale screen per test on the downloaded databases.
    /// </summary>
    public sealed class TillFixture : IDisposable
    {
        private readonly Erp.Tests.ErpFixture erp = new Erp.Tests.ErpFixture();
        private readonly string dir = AppDomain.CurrentDomain.BaseDirectory;

        public TillFixture()
        {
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
                setup.Controls["txtUrl"].Text = erp.ServiceUrl;
                setup.Controls["txtDataBase"].Text = "demo";
                setup.Controls["txtPosId"].Text = "1";
                ((Button)setup.Controls["btnOk"]).PerformClick();
            }
            using (Login login = new Login(true))
            {
                login.Show();
                WaitFor(() => login.Visible, 10, "login shown");
                Field<ButtonPos>(login, "btnPosDown").PerformClick();
                WaitFor(() => login.posDownIsSuccess, 180, "data download");
                Field<TextBoxPos>(login, "UserName").Text = "001";
                Field<TextBoxPos>(login, "PassWord").Text = "123";
                Field<ButtonPos>(login, "btnLogin").PerformClick();
                RetailForm retail = null;
                WaitFor(() => (retail = Application.OpenForms.OfType<RetailForm>().FirstOrDefault()) != null && retail.Visible, 60, "sale screen");
                retail.Dispose();
            }
            File.Copy(Path.Combine(dir, "posdata.s3db"), Path.Combine(dir, "posdata.downloaded"), true);
        }

        /// <summary>Puts the till database back as the download left it.</summary>
        public void Reset()
        {
            File.Copy(Path.Combine(dir, "posdata.downloaded"), Path.Combine(dir, "posdata.s3db"), true);
        }

        /// <summary>A new sale screen, the cashier 001 logged in.</summary>
        public RetailForm NewSale()
        {
            File.Delete(Path.Combine(dir, "RetailData.xml"));
            SysDataCache.InvalidateCache();
            RetailForm retail = new RetailForm();
            retail.Show();
            WaitFor(() => retail.Visible, 30, "sale screen");
            return retail;
        }

        /// <summary>Runs SQL on the till's local database (posdata.s3db).</summary>
        public static void Sql(string sql)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
                db.ExecuteNonQuerySQL(sql);
        }

        public static DataRow Query(string sql)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
                return db.ExecuteFirstRowSQL(sql);
        }

        public static T Field<T>(object obj, string name)
        {
            Type type = obj.GetType();
            FieldInfo field;
            while ((field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)) == null)
                type = type.BaseType;
            return (T)field.GetValue(obj);
        }

        /// <summary>Pumps the message loop until done() or the time is up.</summary>
        public static void WaitFor(Func<bool> done, int seconds, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException(what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Answers the dialog of type T as a cashier would, once it is shown (a WinForms timer runs inside the
        /// dialog's own message loop).
        /// </summary>
        public static System.Windows.Forms.Timer When<T>(Action<T> answer) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                answer(form);
            };
            timer.Start();
            return timer;
        }

        public void Dispose()
        {
            erp.Dispose();
        }
    }
}
