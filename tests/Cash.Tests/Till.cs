using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosUI;
using ZalneVio.Controls;

namespace Cash.Tests
{
    /// <summary>
    /// The till once set up for all the tests: the ERP stand-in, the receipt printer stand-in (stubs/printer on a
    /// pseudo-terminal named in print/posini.ini, the slips' text appended to receipts.txt), first-run setup and the
    /// data download through the login screen. The databases as the download leaves them are kept, and each test
    /// starts from a copy of them.
    /// </summary>
    public sealed class Till : IDisposable
    {
        public readonly Erp.Tests.ErpFixture Erp = new Erp.Tests.ErpFixture();
        public readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        private readonly Process printer;

        public string Receipts { get { return Path.Combine(Dir, "receipts.txt"); } }

        public Till()
        {
            // as Program.Main sets it: the general date format is yyyy-MM-dd HH:mm:ss; the program runs in its folder
            CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            culture.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            Thread.CurrentThread.CurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
            Environment.CurrentDirectory = Dir;

            File.Copy(Path.Combine(Dir, "factory", "posdata.s3db"), Path.Combine(Dir, "posdata.s3db"), true);
            File.Copy(Path.Combine(Dir, "factory", "masterForm"), Path.Combine(Dir, "masterForm"), true);
            foreach (string file in new[] { "RetailData.xml", "keys", "SynSystemTime.ini", "receipts.txt", Path.Combine("data", "DownData.ini") })
                File.Delete(Path.Combine(Dir, file));
            if (Directory.Exists(Path.Combine(Dir, "data", "downloaddata")))
                Directory.Delete(Path.Combine(Dir, "data", "downloaddata"), true);

            string port = Path.Combine(Dir, "COM3");
            Directory.CreateDirectory(Path.Combine(Dir, "print"));
            File.WriteAllText(Path.Combine(Dir, "print", "posini.ini"), "[POS_PRINT]\npos_type=\"1\"\nPort=\"" + port + "\"\nBaud=\"9600\"\nWidth=\"32\"\n"
                + "[POS_DRAWER]\nType=\"0\"\n[POS_SCREEN]\nType=\"0\"\n");
            printer = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" \"{1}\" \"{2}\"", Path.Combine(Dir, "printer.py"), port, Receipts)) { UseShellExecute = false });
            for (int i = 0; i < 100 && !File.Exists(port); i++) Thread.Sleep(50);

            PosLiveUpdateManager.InitPosVerNum();
            using (WebServiceConfig setup = new WebServiceConfig())
            {
                setup.Show();
                setup.Controls["txtUrl"].Text = Erp.ServiceUrl;
                setup.Controls["txtDataBase"].Text = "demo";
                setup.Controls["txtPosId"].Text = "1";
                ((Button)setup.Controls["btnOk"]).PerformClick();
            }
            using (Login login = new Login(true))
            {
                login.Show();
                WaitFor(() => login.Visible, 10, "login shown");
                Field<ButtonPos>(login, "btnPosDown").PerformClick();
                WaitFor(() => login.posDownIsSuccess && Field<Label>(login, "lblcompleted").Text == "下载完成", 180, "data download");
            }
            File.Copy(Path.Combine(Dir, "posdata.s3db"), Path.Combine(Dir, "downloaded.s3db"), true);
        }

        /// <summary>
        /// Back to the databases as the download left them, with no unfinished sale to restore, and the till on line
        /// as the splash screen finds it when the program starts (the download leaves it off line).
        /// </summary>
        public void Reset()
        {
            Calmebex.AppUtils.NetWork.SystemNetWorkStatus = Calmebex.Enums.NetWorkStatus.Connect;
            File.Copy(Path.Combine(Dir, "downloaded.s3db"), Path.Combine(Dir, "posdata.s3db"), true);
            File.Delete(Path.Combine(Dir, "RetailData.xml"));
            Calmebex.AppUtils.CacheList.InvalidateAllCache();
            PosConfigInfo.InvalidateCache();
            PosComSysdataCache.InvalidateCache();
            SysDataCache.InvalidateCache();
        }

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

        public void Dispose()
        {
            if (!printer.HasExited) printer.Kill();
            printer.WaitForExit();
            Erp.Dispose();
        }
    }
}
