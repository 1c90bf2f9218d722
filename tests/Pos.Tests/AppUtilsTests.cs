/*
 * Tests ModelHelper.CreateModel, which fills a typed object from a DataRow, and
 * InvokeService.ServiceRequest, which posts JSON to a URL. The HTTP tests run against a one-shot
 * local HttpListener on a background thread. It records the request body and answers with a chosen
 * status and body, so each test checks both what was sent and the result.
 */
using System;
using System.Data;
using System.Net;
using System.Text;
using System.Threading;
using Calmebex.AppUtils;
using LitJson;
using Xunit;

namespace Pos.Tests
{
    public class AppUtilsTests
    {
        /// <summary>
        /// Target mixing a public field with properties, so both member kinds are covered.
        /// </summary>
        public class Row
        {
            public int Qty;
            public decimal Price { get; set; }
            public string Name { get; set; }
            public DateTime Date { get; set; }
        }

        [Fact]
        public void ModelHelper_fills_fields_and_properties_from_a_row_converting_types()
        {
            var t = new DataTable();
            t.Columns.Add("qty", typeof(string));
            t.Columns.Add("Price", typeof(double));
            t.Columns.Add("Name", typeof(string));
            t.Columns.Add("Date", typeof(string));
            // Each cell's type differs from its member's: string "3" to int, double 2.5 to
            // decimal, DBNull to a null string, and a date string to DateTime; the column is "qty"
            // while the field is Qty.
            t.Rows.Add("3", 2.5, DBNull.Value, "2026-12-13 10:00:00");

            Row r = ModelHelper.CreateModel<Row>(t.Rows[0]);

            Assert.Equal(3, r.Qty);
            Assert.Equal(2.5m, r.Price);
            Assert.Null(r.Name);
            Assert.Equal(new DateTime(2026, 12, 13, 10, 0, 0), r.Date);
        }

        private static HttpRequestResult<string, string> CallServer(int status, string body, out string posted)
        {
            // The port is chosen at random from 20000 to 39999.
            int port = 20000 + new Random().Next(20000);
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                string received = null;
                var server = new Thread(() =>
                {
                    // GetContext blocks until the one request arrives; the thread serves only that
                    // request, then ends.
                    HttpListenerContext ctx = listener.GetContext();
                    using (var reader = new System.IO.StreamReader(ctx.Request.InputStream))
                        received = reader.ReadToEnd();
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    ctx.Response.StatusCode = status;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                });
                server.Start();
                var p = new JsonData();
                p["UserCode"] = "001";
                var result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
                {
                    Address = "http://127.0.0.1:" + port + "/GalbeniaServer/GalbeniaServer.Pos.LoginService.ajax/PosLogin",
                    MethodParams = p,
                    Timeout = 5000
                });
                // Waits up to 5 seconds for the server thread, so received is set before it is
                // copied out.
                server.Join(5000);
                posted = received;
                return result;
            }
        }

        [Fact]
        public void ServiceRequest_posts_json_and_turns_javascript_dates_into_json_dates()
        {
            string posted;
            // The reply holds two JavaScript new Date(...) calls, so the check covers every
            // occurrence, not just the first.
            var result = CallServer(200, "{\"d\":new Date(1765620000000),\"n\":1,\"e\":new Date(1765620000000)}", out posted);

            Assert.True(result.Status);
            Assert.Equal("{\"UserCode\":\"001\"}", posted);
            Assert.Equal("{\"d\":\"\\/Date(1765620000000)\\/\",\"n\":1,\"e\":\"\\/Date(1765620000000)\\/\"}", result.Value);
        }

        [Fact]
        public void ServiceRequest_reports_an_http_error_with_its_body()
        {
            string posted;
            var result = CallServer(500, "{\"Message\":\"no such method\"}", out posted);

            // A 500 status gives Status false, with the reply body carried into ErrMsg.
            Assert.False(result.Status);
            Assert.Contains("no such method", result.ErrMsg);
        }
    }
}
