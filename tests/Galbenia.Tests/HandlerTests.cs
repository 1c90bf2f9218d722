/*
 * Tests of the handlers served by AjaxHost, called over HTTP: JSON web-method calls, error
 * responses, refusal of GET, session-held pagers whose query parameters are validated, the captcha
 * image and the Excel report export. Requests go through HostFixture.Send, which returns error
 * statuses instead of throwing. Bodies are read with HostFixture.ReadAll and parsed by
 * JavaScriptSerializer. Tests that rely on the session reuse one CookieContainer across their
 * requests so the server sees the same session.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Calmebex.AppUtils;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using LitJson;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Galbenia.Tests
{
    /// <summary>
    /// 002's handlers as the host calls them.
    /// </summary>
    public class HandlerTests : IClassFixture<HostFixture>
    {
        private const string Json = "application/json; charset=utf-8";
        private readonly HostFixture host;

        public HandlerTests(HostFixture host)
        {
            this.host = host;
        }

        private static IHashObject ReadJsonObject(HttpWebResponse response)
        {
            // Reads and disposes the response, decodes the body as UTF-8 and casts the result to
            // IHashObject, so it suits only bodies that hold a JSON object.
            return (IHashObject)JavaScriptSerializer.CreateInstance().DeserializeObject(Encoding.UTF8.GetString(HostFixture.ReadAll(response)));
        }

        [Fact]
        public void AjaxCall_IsAnsweredWithJsonThatTheTillReads()
        {
            var result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = host.ServiceUrl("CheckPosVersion"),
                MethodParams = JsonMapper.ToObject("{\"database\":\"demo\"}"),
                IgnoreConnectionFalied = true
            });

            Assert.True(result.Status, result.ErrMsg);
            // The method returns an array holding one dictionary; element 0 is that row.
            JsonData row = JsonMapper.ToObject(result.Value)[0];
            Assert.Equal("demo", (string)row["db"]);
            // The expected value is TestService's fixed DateTime, taken as local time and
            // expressed as milliseconds since the Unix epoch in UTC, then wrapped as /Date(ms)/.
            long ms = (long)(new DateTime(2020, 1, 2, 3, 4, 5).ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
            Assert.Equal("/Date(" + ms + ")/", (string)row["UpdateTime"]);
        }

        [Fact]
        public void FailedOrUnknownMethod_IsAnsweredAs500WithJsonErrorHeaders()
        {
            // Fail throws InvalidOperationException. Its message must appear both in the
            // jsonmessage header and in the body's Message, and ExceptionType carries the
            // exception's full type name.
            HttpWebResponse failed = host.Send("POST", host.ServiceUrl("Fail"), Json, "{}");
            Assert.Equal(500, (int)failed.StatusCode);
            Assert.Equal("true", failed.Headers["jsonerror"]);
            Assert.Equal("no stock", failed.Headers["jsonmessage"]);
            IHashObject error = ReadJsonObject(failed);
            Assert.Equal("no stock", error["Message"]);
            Assert.Equal(typeof(InvalidOperationException).FullName, error["ExceptionType"]);

            // A method name that does not exist gets the same 500 status and error header, and the
            // message names the missing method.
            HttpWebResponse unknown = host.Send("POST", host.ServiceUrl("NoSuchMethod"), Json, "{}");
            Assert.Equal(500, (int)unknown.StatusCode);
            Assert.Equal("true", unknown.Headers["jsonerror"]);
            Assert.Contains("NoSuchMethod", (string)ReadJsonObject(unknown)["Message"]);
        }

        [Fact]
        public void Get_IsRefused()
        {
            HttpWebResponse response = host.Send("GET", host.ServiceUrl("CheckPosVersion"), null, null);

            // The refusal comes with a text/html content type, yet its body is still a JSON object
            // with a Message.
            Assert.StartsWith("text/html", response.ContentType);
            Assert.Contains("using a GET request, which is not allowed", (string)ReadJsonObject(response)["Message"]);
        }

        /// <summary>A session that keeps the pager "numbers".</summary>
        private CookieContainer SessionWithPager()
        {
            var cookies = new CookieContainer();
            // KeepPager stores a NumberPager under "numbers". The response is closed unread, and
            // the container keeps the session cookie for later calls.
            host.Send("POST", host.ServiceUrl("KeepPager"), Json, "{\"pagerId\":\"numbers\"}", cookies).Close();
            return cookies;
        }

        /// <summary>DataService's GetPagerData (the grids' paging).</summary>
        private HttpWebResponse GetPagerData(CookieContainer cookies, string queryParams, int first, int count)
        {
            // first and count give the page bounds. queryParams is inserted as raw JSON text, and
            // with null the pager keeps its default of 5 items.
            return host.Send("POST", host.BaseUrl + "Galbenia.Web.Script.DataService.ajax/GetPagerData", Json,
                "{\"pagerId\":\"numbers\",\"queryParams\":" + queryParams + ",\"orders\":null,\"filter\":null,\"first\":" + first + ",\"count\":" + count + "}", cookies);
        }

        [Fact]
        public void GetPagerData_AnswersAPageOfThePagerKeptInTheSession()
        {
            // Over the numbers 1 to 5, first 1 and count 2 give Enumerable.Range(2, min(2, 4)),
            // which is {2, 3}.
            IHashObject page = ReadJsonObject(GetPagerData(SessionWithPager(), "null", 1, 2));

            Assert.Equal(5, page["itemCount"]);
            Assert.Equal(new object[] { 2, 3 }, page["itemList"]);
        }

        [Fact]
        public void PagerQueryAboveItsMaxValue_IsRefused()
        {
            CookieContainer cookies = SessionWithPager();
            // Count 5 is within MaxValue(10), so all five numbers come back even though 10 were
            // asked for: Range(1, min(10, 5)).
            Assert.Equal(new object[] { 1, 2, 3, 4, 5 }, ReadJsonObject(GetPagerData(cookies, "{\"Count\":5}", 0, 10))["itemList"]);

            // Count 12 exceeds MaxValue(10), so the call fails with a 500 whose message states the
            // upper bound.
            HttpWebResponse refused = GetPagerData(cookies, "{\"Count\":12}", 0, 10);
            Assert.Equal(500, (int)refused.StatusCode);
            Assert.Contains("必须小于等于“10”", (string)ReadJsonObject(refused)["Message"]);
        }

        [Fact]
        public void PagerQueryShorterThanItsMinLength_IsRefused()
        {
            CookieContainer cookies = SessionWithPager();
            // "ab" meets MinLength(2).
            Assert.Equal(5, ReadJsonObject(GetPagerData(cookies, "{\"Count\":5,\"Name\":\"ab\"}", 0, 10))["itemCount"]);

            // A single character breaks MinLength(2) and is refused with a message stating the
            // minimum length.
            HttpWebResponse refused = GetPagerData(cookies, "{\"Count\":5,\"Name\":\"a\"}", 0, 10);
            Assert.Equal(500, (int)refused.StatusCode);
            Assert.Contains("长度必须大于等于“2”", (string)ReadJsonObject(refused)["Message"]);
        }

        [Fact]
        public void Captcha_StoresItsCodeForTheSession()
        {
            var cookies = new CookieContainer();
            // The later lookup reads the session key VerificationCode_login and expects 5 digits,
            // which ties ID=login to the key name and Len=5 to the code length.
            HttpWebResponse image = host.Send("GET", host.BaseUrl + "VerificationCode.axd?ID=login&Len=5", null, null, cookies);
            Assert.Equal("image/gif", image.ContentType);
            // The first three bytes of a GIF file are the ASCII signature "GIF".
            Assert.Equal("GIF", Encoding.ASCII.GetString(HostFixture.ReadAll(image), 0, 3));

            HttpWebResponse stored = host.Send("POST", host.ServiceUrl("GetSessionValue"), Json, "{\"key\":\"VerificationCode_login\"}", cookies);
            string code = (string)JavaScriptSerializer.CreateInstance().DeserializeObject(Encoding.UTF8.GetString(HostFixture.ReadAll(stored)));
            Assert.Matches("^[0-9]{5}$", code);
        }

        [Fact]
        public void Export_WritesTheReportRowsToAnExcelFile()
        {
            // The report has one master field, and three detail columns: text, a two-decimal
            // Number column with thousands separators, and a 行号 column that has no data in the
            // rows.
            string data = "{\"reportName\":\"销售[日报]\",\"masterFields\":[{\"name\":\"门店\",\"value\":\"一店\"}]," +
                "\"detailFields\":[{\"name\":\"商品\",\"dataField\":\"name\"},{\"name\":\"金额\",\"dataField\":\"money\",\"columnType\":\"Number\",\"decimalDigits\":2,\"displayThousandSeperator\":true},{\"name\":\"行号\",\"dataField\":\"行号\"}]," +
                "\"detailData\":{\"itemList\":[{\"name\":\"苹果\",\"money\":1234.5},{\"name\":\"梨\",\"money\":3}]}}";
            // The JSON goes as URL-encoded form data in the field "data".
            HttpWebResponse response = host.Send("POST", host.BaseUrl + "Report/Export.axd", "application/x-www-form-urlencoded", "data=" + HttpUtility.UrlEncode(data));

            Assert.Equal("application/vnd.ms-excel", response.ContentType);
            ISheet sheet = new HSSFWorkbook(new MemoryStream(HostFixture.ReadAll(response))).GetSheetAt(0);
            // Square brackets are swapped for full-width ones in the sheet name, while the title
            // in row 0 keeps the original text.
            Assert.Equal("销售【日报】", sheet.SheetName);
            Assert.Equal("销售[日报]", sheet.GetRow(0).GetCell(0).StringCellValue);
            // Row 1 holds the master field as a name/value pair, with the value in column 1. Row 3
            // holds the column headers, and data starts at row 4.
            Assert.Equal("一店", sheet.GetRow(1).GetCell(1).StringCellValue);
            Assert.Equal("金额", sheet.GetRow(3).GetCell(1).StringCellValue);
            IRow apple = sheet.GetRow(4);
            Assert.Equal("苹果", apple.GetCell(0).StringCellValue);
            Assert.Equal(1234.5, apple.GetCell(1).NumericCellValue);
            // decimalDigits 2 together with the thousands separator produce the format 0,0.00.
            Assert.Equal("0,0.00", apple.GetCell(1).CellStyle.GetDataFormatString());
            // The 行号 column is filled with the 1-based row number, so the second data row gets 2.
            Assert.Equal(1, apple.GetCell(2).NumericCellValue);
            Assert.Equal("梨", sheet.GetRow(5).GetCell(0).StringCellValue);
            Assert.Equal(2, sheet.GetRow(5).GetCell(2).NumericCellValue);
        }
    }
}
