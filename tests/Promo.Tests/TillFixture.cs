using System;
using System.Data;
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
using static TestSupport.TillStart;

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
            SetCulture();
            FreshDatabases(dir);
            Setup(erp.ServiceUrl);
            using (Login login = DownloadData())
                LogIn(login).Dispose();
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
