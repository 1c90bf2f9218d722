using System;
using System.Linq;
using System.Net;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Validation.Validators;
using Xunit;

namespace Galbenia.Tests
{
    public class NumberQuery
    {
        [MaxValue(10)]
        public int Count;
    }

    /// <summary>A pager over the numbers 1..Count (5 until a query sets it).</summary>
    public class NumberPager : PagerDataSource
    {
        private int itemCount = 5;

        public override void SetQueryParams(IHashObject queryParams)
        {
            itemCount = ConvertToType<NumberQuery>(queryParams).Count;
        }

        public override int GetItemCount()
        {
            return itemCount;
        }

        public override object GetItemList(int first, int count)
        {
            return Enumerable.Range(first + 1, Math.Min(count, itemCount - first)).ToArray();
        }
    }

    /// <summary>
    /// 002's DataService (the grids' paging) through the Ajax handler on the host.
    /// </summary>
    public class DataServiceTests : IClassFixture<HostFixture>
    {
        private readonly HostFixture host;
        private readonly CookieContainer cookies = new CookieContainer();

        public DataServiceTests(HostFixture host)
        {
            this.host = host;
            host.Send("POST", host.ServiceUrl("KeepPager"), "application/json", "{\"pagerId\":\"numbers\"}", cookies).Close();
        }

        private HttpWebResponse GetPagerData(string queryParams, int first, int count)
        {
            return host.Send("POST", host.BaseUrl + "Galbenia.Web.Script.DataService.ajax/GetPagerData", "application/json",
                "{\"pagerId\":\"numbers\",\"queryParams\":" + queryParams + ",\"orders\":null,\"filter\":null,\"first\":" + first + ",\"count\":" + count + "}", cookies);
        }

        private static IHashObject Read(HttpWebResponse response)
        {
            return (IHashObject)JavaScriptSerializer.CreateInstance().DeserializeObject(Encoding.UTF8.GetString(HostFixture.ReadAll(response)));
        }

        [Fact]
        public void GetPagerData_AnswersAPageOfThePagerKeptInTheSession()
        {
            IHashObject page = Read(GetPagerData("null", 1, 2));

            Assert.Equal(5, page["itemCount"]);
            Assert.Equal(new object[] { 2, 3 }, page["itemList"]);
        }

        [Fact]
        public void QueryAboveItsMaxValue_IsRefused()
        {
            Assert.Equal(new object[] { 1, 2, 3, 4, 5 }, Read(GetPagerData("{\"Count\":5}", 0, 10))["itemList"]);

            HttpWebResponse refused = GetPagerData("{\"Count\":12}", 0, 10);
            Assert.Equal(500, (int)refused.StatusCode);
            Assert.Contains("必须小于等于“10”", (string)Read(refused)["Message"]);
        }
    }
}
