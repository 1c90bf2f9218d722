/*
 * An xUnit class fixture that copies build/erp from the repository root into a fresh temp folder,
 * drops its saved state, and serves the copy with AppHost on a free loopback port. The resulting
 * base address is exposed as ServiceUrl.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using AjaxHost;

namespace Erp.Tests
{
    /// <summary>
    /// The stub on a free 127.0.0.1 port: a fresh copy of build/erp (seed data, no state) served by the example host.
    /// </summary>
    public sealed class ErpFixture : IDisposable
    {
        private readonly AppHost host;
        private readonly string appDir;

        public ErpFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder to the first directory that contains Pos.slnx.
            while (!File.Exists(Path.Combine(root, "Pos.slnx")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            appDir = Path.Combine(Path.GetTempPath(), "ErpTest" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(root, "build", "erp"), appDir);
            // Deleting ErpState.json means the server starts from its seed data alone.
            File.Delete(Path.Combine(appDir, "App_Data", "ErpState.json"));

            // Binding to port 0 lets the OS choose a free port, which is read and then released
            // for AppHost to use.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            host = AppHost.Start(appDir, port);
            ServiceUrl = string.Format("http://127.0.0.1:{0}/", port);
        }

        /// <summary>The address the till's first-run setup stores (MasterFormManager.ServiceUrl).</summary>
        public string ServiceUrl { get; private set; }

        /// <summary>
        /// Recursive copy; File.Copy does not overwrite, which works here because the target folder
        /// is new.
        /// </summary>
        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        public void Dispose()
        {
            host.Stop();
            // An IOException during cleanup is ignored, so a file still in use does not fail the
            // test run.
            try { Directory.Delete(appDir, true); } catch (IOException) { }
        }
    }
}
