/*
 * A console host that runs an ASP.NET application outside IIS. Main checks the arguments.
 * AppHost.Start copies the host assembly and its non-framework references into the folder's bin,
 * creates an ASP.NET application domain there and starts an HttpListener on 127.0.0.1. A
 * background thread wraps each listener request in a ListenerWorkerRequest and hands it to
 * HttpRuntime, where RouteModule picks handlers by path. The worker request holds the whole
 * response in memory and sends it with a Content-Length at the end, one connection per request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using Galbenia.Web.Ajax;

namespace AjaxHost
{
    /// <summary>
    /// AjaxHost.exe &lt;port&gt; &lt;application folder&gt;: serves the folder at http://127.0.0.1:&lt;port&gt;/ until stopped.
    /// The folder's bin/ holds the [WebService] assemblies.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Returns 1 with a usage line unless there are exactly two arguments, the first parses as
        /// an integer and the folder exists. Otherwise the main thread sleeps without a time limit
        /// while the listener thread serves.
        /// </summary>
        public static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port) || !Directory.Exists(args[1]))
            {
                Console.Error.WriteLine("usage: AjaxHost.exe <port> <application folder>");
                return 1;
            }
            AppHost.Start(args[1], port);
            Console.WriteLine("AjaxHost: http://127.0.0.1:{0}/ -> {1}", port, Path.GetFullPath(args[1]));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    /// <summary>
    /// Lives in the application's ASP.NET domain and feeds it the listener's requests.
    /// </summary>
    public class AppHost : MarshalByRefObject
    {
        /// <summary>
        /// Set by Listen. Closing it in Stop makes the blocked GetContext throw, which ends the
        /// serving thread.
        /// </summary>
        private HttpListener listener;

        /// <summary>
        /// Runs in the calling domain. The returned AppHost lives in the new ASP.NET domain and is
        /// reached through a remoting proxy, so Listen and the request loop run inside that domain.
        /// </summary>
        public static AppHost Start(string appDir, int port)
        {
            appDir = Path.GetFullPath(appDir);
            // ASP.NET loads the host type in the new domain from the application's bin/ (or the GAC).
            CopyToBin(typeof(AppHost).Assembly, Path.Combine(appDir, "bin"), new HashSet<string>());
            var host = (AppHost)ApplicationHost.CreateApplicationHost(typeof(AppHost), "/", appDir);
            host.Listen(port);
            return host;
        }

        /// <summary>
        /// Copies an assembly, then recursively everything it references, into bin. done holds the
        /// simple names already visited, which stops reference cycles and repeat copies.
        /// </summary>
        private static void CopyToBin(Assembly assembly, string bin, HashSet<string> done)
        {
            // Framework assemblies (GAC, Mono's own folder and its facades) are not copied.
            if (!done.Add(assembly.GetName().Name) || assembly.GlobalAssemblyCache
                || assembly.Location.StartsWith(Path.GetDirectoryName(typeof(object).Assembly.Location), StringComparison.Ordinal))
                return;
            Directory.CreateDirectory(bin);
            string target = Path.Combine(bin, Path.GetFileName(assembly.Location));
            // Copies only when the target is missing or older than the source, so a rerun leaves
            // an up-to-date bin alone and a rebuilt assembly replaces a stale one.
            if (!File.Exists(target) || File.GetLastWriteTimeUtc(target) < File.GetLastWriteTimeUtc(assembly.Location))
                File.Copy(assembly.Location, target, true);
            foreach (AssemblyName name in assembly.GetReferencedAssemblies())
            {
                Assembly reference;
                // A reference that cannot be found (FileNotFoundException derives from
                // IOException) is skipped together with its own references; other load errors
                // propagate.
                try { reference = Assembly.Load(name); }
                catch (IOException) { continue; }
                CopyToBin(reference, bin, done);
            }
        }

        public void Listen(int port)
        {
            HttpApplication.RegisterModule(typeof(RouteModule));
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    // GetContext blocks until a request arrives. Once the listener is closed it
                    // throws, and the loop ends.
                    try { context = listener.GetContext(); }
                    catch (Exception) { break; }
                    HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        /// <summary>
        /// Null gives this remote object an unlimited lease, so the proxy held by the starting
        /// domain does not expire while the host sits idle.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>
    /// Routes *.ajax to 002's handler factory and the handlers' paths to the handlers; everything else goes on
    /// to ASP.NET's own mapping (static files for GET).
    /// </summary>
    public class RouteModule : IHttpModule
    {
        /// <summary>
        /// The handler is chosen in PostResolveRequestCache, before ASP.NET maps a handler itself,
        /// and RemapHandler then takes precedence over that mapping. Matching is on the end of the
        /// file path, ignoring case. E.g. /a/Orders.ajax goes to the factory (any method part after
        /// .ajax is already split off as path info), and /x/Export.axd goes to the export handler.
        /// A path that matches none leaves handler null.
        /// </summary>
        public void Init(HttpApplication application)
        {
            application.PostResolveRequestCache += delegate
            {
                HttpContext context = application.Context;
                string path = context.Request.FilePath;
                IHttpHandler handler = null;
                if (path.EndsWith(".ajax", StringComparison.OrdinalIgnoreCase))
                    handler = new AjaxHandlerFactory().GetHandler(context, context.Request.HttpMethod, path, context.Request.PhysicalPath);
                else if (path.EndsWith("/VerificationCode.axd", StringComparison.OrdinalIgnoreCase))
                    handler = new Galbenia.Web.UI.VerificationCode();
                else if (path.EndsWith("/ChartData.axd", StringComparison.OrdinalIgnoreCase))
                    handler = new Galbenia.Web.UI.Chart.Data();
                else if (path.EndsWith("/Export.axd", StringComparison.OrdinalIgnoreCase))
                    handler = new Galbenia.Web.UI.Report.Export();
                if (handler != null)
                    context.RemapHandler(handler);
            };
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// One listener request as ASP.NET sees it. The answer is gathered and sent whole at the end of the request.
    /// </summary>
    internal class ListenerWorkerRequest : HttpWorkerRequest
    {
        private readonly HttpListenerContext context;
        private readonly string filePath;
        private readonly string pathInfo;
        /// <summary>
        /// The whole response body. Each SendResponseFrom call appends here, and nothing reaches
        /// the client until EndOfRequest.
        /// </summary>
        private readonly MemoryStream body = new MemoryStream();

        public ListenerWorkerRequest(HttpListenerContext context)
        {
            this.context = context;
            // "/Dir/Name.ajax/Method": the file path ends at the handler's extension, the rest is path info.
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
            // E.g. /Dir/Name.ajax/Save: i is the index of ".ajax/" and i + 5 is just past "ajax".
            // So filePath is /Dir/Name.ajax and pathInfo is /Save. Without ".ajax/" the whole path
            // is the file path and path info is empty.
            int i = path.IndexOf(".ajax/", StringComparison.OrdinalIgnoreCase);
            filePath = i < 0 ? path : path.Substring(0, i + 5);
            pathInfo = i < 0 ? string.Empty : path.Substring(i + 5);
        }

        public override string GetUriPath() { return filePath + pathInfo; }
        public override string GetFilePath() { return filePath; }
        public override string GetPathInfo() { return pathInfo; }
        public override string GetQueryString() { return context.Request.Url.Query.TrimStart('?'); }
        public override string GetRawUrl() { return context.Request.RawUrl; }
        public override string GetHttpVerbName() { return context.Request.HttpMethod; }
        // HTTP/1.0 keeps ASP.NET from chunking the body itself: the listener frames the answer.
        public override string GetHttpVersion() { return "HTTP/1.0"; }
        public override string GetRemoteAddress() { return context.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return context.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return context.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return context.Request.LocalEndPoint.Port; }
        public override string GetAppPath() { return HttpRuntime.AppDomainAppVirtualPath; }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
        public override string GetFilePathTranslated() { return MapPath(filePath); }

        /// <summary>
        /// Strips leading slashes and joins the rest to the application folder with the platform
        /// separator, e.g. /img/a.png becomes &lt;app&gt;/img/a.png. This matches the "/" virtual
        /// root given to CreateApplicationHost.
        /// </summary>
        public override string MapPath(string virtualPath)
        {
            string relative = virtualPath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
            return Path.Combine(HttpRuntime.AppDomainAppPath, relative);
        }

        /// <summary>
        /// ASP.NET asks by known-header index. The index is turned back into a header name and
        /// looked up in the listener's headers, which gives null when the header is absent.
        /// </summary>
        public override string GetKnownRequestHeader(int index)
        {
            return context.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return context.Request.Headers[name];
        }

        /// <summary>
        /// Returns only headers that ASP.NET has no index for, as name/value pairs, so known
        /// headers are not reported twice.
        /// </summary>
        public override string[][] GetUnknownRequestHeaders()
        {
            var headers = new List<string[]>();
            foreach (string name in context.Request.Headers.AllKeys)
            {
                if (GetKnownRequestHeaderIndex(name) < 0)
                    headers.Add(new[] { name, context.Request.Headers[name] });
            }
            return headers.ToArray();
        }

        /// <summary>
        /// Nothing is preloaded, so ASP.NET pulls the whole body through ReadEntityBody. A negative
        /// length, which the listener gives when the length is unknown, is reported as 0.
        /// </summary>
        public override byte[] GetPreloadedEntityBody() { return null; }
        public override bool IsEntireEntityBodyIsPreloaded() { return false; }
        public override int GetTotalEntityBodyLength() { return (int)Math.Max(context.Request.ContentLength64, 0); }

        /// <summary>
        /// Returning 0 tells ASP.NET the body is finished; a request without a body gets 0 at once.
        /// </summary>
        public override int ReadEntityBody(byte[] buffer, int size)
        {
            return context.Request.HasEntityBody ? context.Request.InputStream.Read(buffer, 0, size) : 0;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            context.Response.StatusCode = statusCode;
            context.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "content-length":
                case "transfer-encoding":
                case "connection":
                case "keep-alive":
                    break; // the listener sets these
                case "content-type":
                    context.Response.ContentType = value;
                    break;
                default:
                    // The listener carries only Latin-1 header text: other text (e.g. a Chinese jsonmessage) goes URL-encoded.
                    foreach (char c in value)
                    {
                        // A single character above 127 is enough to encode the whole value. E.g.
                        // Chinese text goes out as %-escaped UTF-8, while an all-ASCII value is
                        // sent unchanged.
                        if (c > 127)
                        {
                            value = HttpUtility.UrlPathEncode(value);
                            break;
                        }
                    }
                    context.Response.AddHeader(name, value);
                    break;
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            body.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename))
                Copy(file, offset, length);
        }

        /// <summary>
        /// The handle belongs to ASP.NET. Passing false for ownsHandle keeps disposing this stream
        /// from closing it.
        /// </summary>
        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            using (var file = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, false), FileAccess.Read))
                Copy(file, offset, length);
        }

        /// <summary>
        /// Seeks to offset and copies length bytes into body in 80 KB pieces. A negative length
        /// means up to the end, e.g. offset 100 of a 1000-byte file copies 900 bytes. The loop also
        /// stops if the file ends early.
        /// </summary>
        private void Copy(Stream file, long offset, long length)
        {
            file.Seek(offset, SeekOrigin.Begin);
            if (length < 0)
                length = file.Length - offset;
            var buffer = new byte[81920];
            int n;
            while (length > 0 && (n = file.Read(buffer, 0, (int)Math.Min(buffer.Length, length))) > 0)
            {
                body.Write(buffer, 0, n);
                length -= n;
            }
        }

        /// <summary>
        /// Does nothing, even on a final flush: the body is held until EndOfRequest.
        /// </summary>
        public override void FlushResponse(bool finalFlush)
        {
        }

        /// <summary>
        /// Sends the gathered answer in one piece with an exact Content-Length, which is set before
        /// anything is written to OutputStream. If sending fails, the connection is aborted instead
        /// of closed normally.
        /// </summary>
        public override void EndOfRequest()
        {
            try
            {
                context.Response.KeepAlive = false; // 每个请求一条连接：Mono 的客户端复用已被关闭的连接时读不到应答
                context.Response.ContentLength64 = body.Length;
                body.WriteTo(context.Response.OutputStream);
                context.Response.Close();
            }
            catch (Exception)
            {
                // the client went away
                context.Response.Abort();
            }
        }
    }
}
