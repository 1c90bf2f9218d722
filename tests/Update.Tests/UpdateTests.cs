/*
 * Tests the live updater two ways. The first copies the built ERP service and the program folder
 * to fresh temp folders, starts the service on a free loopback port, and makes the local databases
 * one version behind with no Stock table. It then publishes a zipped package with a file and new
 * hot keys and runs the updater under mono. Afterwards it checks the copied file, the merged keys,
 * the recreated table and the stored version, then kills the restarted till and deletes both
 * folders. The second calls UpdateForm.UpdateDataBase directly on factory copies to show a missing
 * table is recreated and rows in an existing one survive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AjaxHost;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosModel;
using Calmebex.PosLiveUpdate;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Update.Tests
{
    /// <summary>
    /// The updater's job. Its folders hang on Application.StartupPath, which in a test run is the test host's, so the
    /// whole job runs as the program itself (mono PosLiveUpdate_Touch.exe, then the till it starts again) in a copy of the
    /// program folder.
    /// </summary>
    public class UpdateTests
    {
        /// <summary>
        /// The test output folder: it holds the updater and its assemblies, plus a factory
        /// subfolder with the shipped databases.
        /// </summary>
        private static readonly string testDir = AppDomain.CurrentDomain.BaseDirectory;

        [Fact]
        public void UpdatePackageIsAppliedToACopyOfTheProgram()
        {
            string root = testDir;
            // Walks up one directory at a time until it finds the one holding Pos.slnx, and takes
            // that folder as the repository root.
            while (!File.Exists(Path.Combine(root, "Pos.slnx")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string erpDir = Copy(Path.Combine(root, "build", "erp"), TempDir("UpdateErp"));
            // Removing ErpState.json keeps any state file from the build folder out of the copied
            // service.
            File.Delete(Path.Combine(erpDir, "App_Data", "ErpState.json"));

            // 程序目录：升级程序及其程序集、出厂数据库
            string app = TempDir("UpdateApp");
            // Copies only the top-level files. The recursive Copy of factory then overwrites them,
            // so the factory databases end up in the program folder's root.
            foreach (string file in Directory.GetFiles(testDir))
                File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
            Copy(Path.Combine(testDir, "factory"), app);
            string pos = "Data Source=" + Path.Combine(app, "posdata.s3db");
            string master = "Data Source=" + Path.Combine(app, "masterForm");

            // Port 0 lets the system pick a free port; the listener is stopped at once so AppHost
            // can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            AppHost host = AppHost.Start(erpDir, port);
            try
            {
                // 本机 1.0 / 0.94 之前的版本、缺 Stock 表；服务器（种子）报 1.0 / 0.94，即 011 UpdateSqlGenerator 的版本
                Exec(master, "INSERT INTO PosZTInfo(WebServiceUrl,ServerDbName,PosId,IsUseing,IsSelect,CreateTime) VALUES(@url,'demo',1,1,1,'2026-01-01 00:00:00')",
                    string.Format("http://127.0.0.1:{0}/", port));
                // With a local suffix of 0.93, the till sits below the 0.94 the server reports, so
                // the updater has a version to apply.
                Exec(master, "UPDATE PosVersionData SET SubValue='0.93' WHERE SubName='PosVersionSuffix'");
                // Dropping Stock gives the upgrade SQL a table to create, which is checked at the
                // end.
                Exec(pos, "DROP TABLE Stock");
                // The package name carries the version pair 1.0 and 0.94. Entries under
                // UpdateFiles/ land relative to the program folder, as the check on
                // print/update.txt shows.
                using (var zip = new ZipOutputStream(File.Create(Path.Combine(erpDir, "Pos", "LiveUpdate", "Pos_Touch_1.0_0.94.zip"))) { Password = "<zip-password>" })
                {
                    zip.PutNextEntry(new ZipEntry("UpdateFiles/print/update.txt"));
                    byte[] text = Encoding.UTF8.GetBytes("1.0 / 0.94");
                    zip.Write(text, 0, text.Length);
                    // 新版本的功能键；本机的键（本机没有 keys 文件，与出厂时一样：默认的键）留下
                    zip.PutNextEntry(new ZipEntry("UpdateFiles/data/keys"));
                    // The package sets LockForm to F9 and adds btnNewFunction on F10. After the
                    // merge, LockForm must stay Pause, the till's own default, while
                    // btnNewFunction arrives with F10.
                    new BinaryFormatter().Serialize(zip, HotKeys("LockForm", Keys.F9, "btnNewFunction", Keys.F10));
                }

                var start = new ProcessStartInfo("mono", "PosLiveUpdate_Touch.exe") { WorkingDirectory = app, UseShellExecute = false };
                // MONO_IOMAP=all makes mono match file paths without regard to case and accept
                // backslash separators.
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (Process updater = Process.Start(start))
                {
                    // The updater gets 120000 ms, two minutes, and is killed if it is still
                    // running then.
                    if (!updater.WaitForExit(120000))
                        updater.Kill();
                    Assert.True(updater.HasExited && updater.ExitCode == 0, "the updater did not finish");
                }

                // 文件已覆盖到程序目录，升级sql已执行，新版本号已写入；重新启动的POS（SplashForm）合并快捷键、删除更新文件夹
                Assert.Equal("1.0 / 0.94", File.ReadAllText(Path.Combine(app, "print", "update.txt")));
                // The update folder is named by today's date. The restarted till deletes it, so
                // its removal shows the till started again; the loop polls up to 600 times 100 ms,
                // 60 seconds in all.
                string update = Path.Combine(app, "update", DateTime.Today.ToString("yyyy-MM-dd"));
                for (int i = 0; i < 600 && Directory.Exists(update); i++)
                    Thread.Sleep(100);
                Assert.False(Directory.Exists(update), "the till did not start again after the update");
                Dictionary<string, HotKeyModel> merged;
                using (FileStream keys = File.OpenRead(Path.Combine(app, "keys")))
                    merged = (Dictionary<string, HotKeyModel>)new BinaryFormatter().Deserialize(keys);
                Assert.Equal(Keys.Pause, merged["LockForm"].KeysDown.KeyCode);
                Assert.Equal(Keys.F10, merged["btnNewFunction"].KeysDown.KeyCode);
                Assert.NotNull(Row(pos, "SELECT name FROM sqlite_master WHERE type='table' AND name='Stock'"));
                Assert.Equal("0.94", Row(master, "SELECT SubValue FROM PosVersionData WHERE SubName='PosVersionSuffix'")["SubValue"]);
            }
            finally
            {
                // 关掉重新启动的POS
                foreach (Process process in Process.GetProcesses())
                    if (File.Exists("/proc/" + process.Id + "/cmdline") && File.ReadAllText("/proc/" + process.Id + "/cmdline").Contains(app))
                        process.Kill();
                host.Stop();
                Directory.Delete(erpDir, true);
                Directory.Delete(app, true);
            }
        }

        [Fact]
        public void UpgradeKeepsATableThatIsThereAndRuns()
        {
            // Overwrites any databases left in the test folder with factory copies, so every run
            // starts from the factory state.
            File.Copy(Path.Combine(testDir, "factory", "posdata.s3db"), Path.Combine(testDir, "posdata.s3db"), true);
            File.Copy(Path.Combine(testDir, "factory", "masterForm"), Path.Combine(testDir, "masterForm"), true);
            // This row must still be there after the upgrade, showing an existing table is kept,
            // not rebuilt.
            Exec(Settings.DbConnectionString, "INSERT INTO sysgonggao(title) VALUES('通知')");
            Exec(Settings.DbConnectionString, "DROP TABLE Stock");

            // WorkerReportsProgress must be true, because BackgroundWorker.ReportProgress throws
            // InvalidOperationException when it is false.
            Assert.True(new UpdateForm().UpdateDataBase("1.0", "0.94", new BackgroundWorker { WorkerReportsProgress = true }));

            Assert.Equal("通知", Row(Settings.DbConnectionString, "SELECT title FROM sysgonggao")["title"]);
            Assert.NotNull(Row(Settings.DbConnectionString, "SELECT name FROM sqlite_master WHERE type='table' AND name='Stock'"));
        }

        /// <summary>
        /// Reads the arguments in pairs: a name at each even index, its Keys value at the next odd
        /// one. A repeated name keeps its last key, and an odd count throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static Dictionary<string, HotKeyModel> HotKeys(params object[] nameAndKey)
        {
            var keys = new Dictionary<string, HotKeyModel>();
            for (int i = 0; i < nameAndKey.Length; i += 2)
            {
                var model = new HotKeyModel { FullName = (string)nameAndKey[i] };
                model.KeysDown.KeyCode = (Keys)nameAndKey[i + 1];
                keys[(string)nameAndKey[i]] = model;
            }
            return keys;
        }

        private static void Exec(string connection, string sql, string url = null)
        {
            using (var db = new DBHelper(connection))
            {
                // The parameter is bound only when a url is given; the other statements have no
                // placeholders.
                if (url != null)
                    db.AddParameter("@url", url);
                db.ExecuteNonQuerySQL(sql);
            }
        }

        private static System.Data.DataRow Row(string connection, string sql)
        {
            using (var db = new DBHelper(connection))
                return db.ExecuteFirstRowSQL(sql);
        }

        private static string TempDir(string name)
        {
            // A hyphen-free GUID suffix gives each call its own folder under the system temp path.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), name + Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>
        /// Copies files and subfolders recursively, overwriting existing files. It returns the
        /// target so a call can be used as a path.
        /// </summary>
        private static string Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
            return to;
        }
    }
}
