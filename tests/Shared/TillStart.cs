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

namespace TestSupport
{
    /// <summary>
    /// A new till as a shop sets it up, for the tests that drive the program's forms (linked into each of them): the
    /// program's date format, fresh factory databases, the first-run setup against the ERP stand-in, the data download
    /// (F3) and the cashier 001's login; and the two helpers that those tests drive forms with.
    /// </summary>
    internal static class TillStart
    {
        /// <summary>As Program.Main sets it: the general date format is yyyy-MM-dd HH:mm:ss.</summary>
        public static void SetCulture()
        {
            CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            culture.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            Thread.CurrentThread.CurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
        }

        /// <summary>
        /// Fresh copies of the factory databases (from the folder factory below dir) and nothing left of an earlier run:
        /// unfinished sale, function keys, time sync, download marks and packs, backups.
        /// </summary>
        public static void FreshDatabases(string dir, string factory = "factory")
        {
            foreach (string db in new[] { "posdata.s3db", "masterForm" })
                File.Copy(Path.Combine(dir, factory, db), Path.Combine(dir, db), true);
            foreach (string file in new[] { "RetailData.xml", "keys", "SynSystemTime.ini", Path.Combine("data", "DownData.ini") })
                File.Delete(Path.Combine(dir, file));
            foreach (string folder in new[] { "DataBase", Path.Combine("data", "downloaddata") })
                if (Directory.Exists(Path.Combine(dir, folder))) Directory.Delete(Path.Combine(dir, folder), true);
        }

        /// <summary>The first-run setup (WebServiceConfig): the stand-in's address, account set demo, POS 1.</summary>
        public static void Setup(string serviceUrl)
        {
            PosLiveUpdateManager.InitPosVerNum();
            using (WebServiceConfig setup = new WebServiceConfig())
            {
                setup.Show();
                setup.Controls["txtUrl"].Text = serviceUrl;
                setup.Controls["txtDataBase"].Text = "demo";
                setup.Controls["txtPosId"].Text = "1";
                ((Button)setup.Controls["btnOk"]).PerformClick();
            }
        }

        /// <summary>The login screen, shown, once its data download (F3) has finished.</summary>
        public static Login DownloadData()
        {
            Login login = new Login(true);
            login.Show();
            WaitFor(() => login.Visible, 10, "login shown");
            Field<ButtonPos>(login, "btnPosDown").PerformClick();
            WaitFor(() => login.posDownIsSuccess && Field<Label>(login, "lblcompleted").Text == "下载完成", 180, "data download");
            return login;
        }

        /// <summary>The cashier 001 logs in on the login screen; the sale screen that opens.</summary>
        public static RetailForm LogIn(Login login)
        {
            Field<TextBoxPos>(login, "UserName").Text = "001";
            Field<TextBoxPos>(login, "PassWord").Text = "123";
            Field<ButtonPos>(login, "btnLogin").PerformClick();
            RetailForm retail = null;
            WaitFor(() => (retail = Application.OpenForms.OfType<RetailForm>().FirstOrDefault()) != null && retail.Visible, 60, "sale screen");
            return retail;
        }

        /// <summary>A field of a form or control (its controls are private fields), looked up along its base types.</summary>
        public static T Field<T>(object form, string name)
        {
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, name);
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
    }
}
