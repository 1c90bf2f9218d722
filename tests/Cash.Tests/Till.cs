using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Calmebex.PosBLL;
using static TestSupport.TillStart;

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
            SetCulture();
            Environment.CurrentDirectory = Dir;     // the program runs in its folder
            FreshDatabases(Dir);
            File.Delete(Receipts);

            string port = Path.Combine(Dir, "COM3");
            Directory.CreateDirectory(Path.Combine(Dir, "print"));
            File.WriteAllText(Path.Combine(Dir, "print", "posini.ini"), "[POS_PRINT]\npos_type=\"1\"\nPort=\"" + port + "\"\nBaud=\"9600\"\nWidth=\"32\"\n"
                + "[POS_DRAWER]\nType=\"0\"\n[POS_SCREEN]\nType=\"0\"\n");
            printer = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" \"{1}\" \"{2}\"", Path.Combine(Dir, "printer.py"), port, Receipts)) { UseShellExecute = false });
            for (int i = 0; i < 100 && !File.Exists(port); i++) Thread.Sleep(50);

            Setup(Erp.ServiceUrl);
            DownloadData().Dispose();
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

        public void Dispose()
        {
            if (!printer.HasExited) printer.Kill();
            printer.WaitForExit();
            Erp.Dispose();
        }
    }
}
