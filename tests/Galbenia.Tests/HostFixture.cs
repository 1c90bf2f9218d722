/*
 * Test-side pieces for the AjaxHost tests. TestService supplies the web methods. NumberQuery and
 * NumberPager form a session-held pager whose query fields carry validation attributes.
 * HostFixture starts AjaxHost over a temp application folder whose bin holds this assembly, which
 * is how the host finds TestService. It also builds method URLs, sends requests that return error
 * responses like any other, and reads response bodies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using System.Web;
using AjaxHost;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Validation.Validators;

namespace Galbenia.Tests
{
    /// <summary>
    /// A [WebService] of the kind the ERP server hosts, called by the tests through the host.
    /// </summary>
    [WebService]
    public class TestService
    {
        [WebMethod]
        public object CheckPosVersion(string database)
        {
            // The DateTime in the dictionary is what the handler tests expect back as /Date(ms)/.
            return new object[] { new Dictionary<string, object> { { "PosVersion", "1.0" }, { "UpdateTime", new DateTime(2020, 1, 2, 3, 4, 5) }, { "db", database } } };
        }

        [WebMethod]
        public string Fail()
        {
            throw new InvalidOperationException("no stock");
        }

        [WebMethod(EnableSession = true)]
        public object GetSessionValue(string key)
        {
            // EnableSession makes HttpContext.Current.Session available. An unknown key yields
            // null.
            return HttpContext.Current.Session[key];
        }

        /// <summary>Keeps a pager data source in the session, as a page with a grid does.</summary>
        [WebMethod(EnableSession = true)]
        public void KeepPager(string pagerId)
        {
            // Every call stores a new pager, so its item count starts again at 5.
            HttpContext.Current.Session[pagerId] = new NumberPager();
        }
    }

    public class NumberQuery
    {
        /// <summary>
        /// The tests expect a query with Count above 10 to be refused with a 500.
        /// </summary>
        [MaxValue(10)]
        public int Count;

        /// <summary>
        /// The default value satisfies MinLength(2) when a query leaves Name out.
        /// </summary>
        [MinLength(2)]
        public string Name = "numbers";
    }

    /// <summary>A pager over the numbers 1..Count (5 until a query sets it).</summary>
    public class NumberPager : PagerDataSource
    {
        private int itemCount = 5;

        public override void SetQueryParams(IHashObject queryParams)
        {
            // JSON fields are mapped onto NumberQuery. The tests show that a query breaking its
            // attributes is refused at this point.
            itemCount = ConvertToType<NumberQuery>(queryParams).Count;
        }

        public override int GetItemCount()
        {
            return itemCount;
        }

        public override object GetItemList(int first, int count)
        {
            // The numbers run from first+1 and stop at itemCount. For example, itemCount 5, first
            // 1 and count 2 give {2, 3}. If first is beyond itemCount the length is negative, and
            // Enumerable.Range throws.
            return Enumerable.Range(first + 1, Math.Min(count, itemCount - first)).ToArray();
        }
    }

    /// <summary>
    /// One AjaxHost for all tests: a temporary application folder whose bin/ holds this assembly.
    /// </summary>
    public sealed class HostFixture : IDisposable
    {
        private readonly AppHost host;
        private readonly string appDir;

        public HostFixture()
        {
            appDir = Path.Combine(Path.GetTempPath(), "AjaxHostTest" + Guid.NewGuid().ToString("N"));
            string bin = Path.Combine(appDir, "bin");
            Directory.CreateDirectory(bin);
            // Placing this assembly in bin/ is what lets the host find TestService.
            File.Copy(typeof(TestService).Assembly.Location, Path.Combine(bin, Path.GetFileName(typeof(TestService).Assembly.Location)));
            // Binding to port 0 lets the OS choose a free port, which is read and then released
            // for AppHost.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            host = AppHost.Start(appDir, port);
            BaseUrl = string.Format("http://127.0.0.1:{0}/", port);
        }

        public string BaseUrl { get; private set; }

        public string ServiceUrl(string method)
        {
            // Method URLs take the form GalbeniaServer/<TestService full name>.ajax/<method>.
            return BaseUrl + "GalbeniaServer/" + typeof(TestService).FullName + ".ajax/" + method;
        }

        /// <summary>Sends a request; an error status is returned like any other.</summary>
        public HttpWebResponse Send(string method, string url, string contentType, string body, CookieContainer cookies = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            // A null container means no cookies are sent or kept, so each such call starts a new
            // session.
            request.CookieContainer = cookies;
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = contentType;
                using (Stream s = request.GetRequestStream())
                    s.Write(bytes, 0, bytes.Length);
            }
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                return (HttpWebResponse)ex.Response;
            }
        }

        public static byte[] ReadAll(HttpWebResponse response)
        {
            // The response is disposed after reading, so callers must not use it again.
            using (response)
            using (var ms = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(ms);
                return ms.ToArray();
            }
        }

        public void Dispose()
        {
            host.Stop();
            try { Directory.Delete(appDir, true); } catch (IOException) { }
        }
    }
}
