// Stand-in for the Alipay face-to-face payment library (Com.Alipay): the refund call that 006 Balance/AliBuyBack.cs
// makes, sent as alipay.trade.refund through the Aop.Api client stand-in to the same gateway.
using System.Collections.Generic;
using System.Web.Script.Serialization;
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;
using Com.Alipay.Business;
using Com.Alipay.Domain;
using Com.Alipay.Model;

namespace Com.Alipay
{
    public interface IAlipayTradeService
    {
        AlipayF2FRefundResult tradeRefund(AlipayTradeRefundContentBuilder builder);
    }

    public class F2FBiz
    {
        public static IAlipayTradeService CreateClientInstance(string serverUrl, string appId, string merchant_private_key, string version, string sign_type, string alipay_public_key, string charset)
        {
            return new AlipayTradeImpl(new DefaultAopClient(serverUrl, appId, merchant_private_key, "json", version, sign_type, alipay_public_key, charset));
        }
    }

    internal class AlipayTradeImpl : IAlipayTradeService
    {
        private readonly IAopClient client;

        internal AlipayTradeImpl(IAopClient client)
        {
            this.client = client;
        }

        public AlipayF2FRefundResult tradeRefund(AlipayTradeRefundContentBuilder builder)
        {
            AlipayTradeRefundRequest request = new AlipayTradeRefundRequest();
            request.BizContent = new JavaScriptSerializer().Serialize(new Dictionary<string, string>
            {
                { "out_trade_no", builder.out_trade_no },
                { "out_request_no", builder.out_request_no },
                { "refund_amount", builder.refund_amount },
                { "refund_reason", builder.refund_reason }
            });
            AlipayF2FRefundResult result = new AlipayF2FRefundResult();
            result.response = client.Execute(request);
            result.Status = result.response == null ? ResultEnum.UNKNOWN
                : result.response.Code == "10000" ? ResultEnum.SUCCESS
                : result.response.Code == "40004" ? ResultEnum.FAILED : ResultEnum.UNKNOWN;
            return result;
        }
    }
}

namespace Com.Alipay.Domain
{
    public class AlipayTradeRefundContentBuilder
    {
        public string out_trade_no { get; set; }
        public string out_request_no { get; set; }
        public string refund_amount { get; set; }
        public string refund_reason { get; set; }
    }
}

namespace Com.Alipay.Business
{
    public class AlipayF2FRefundResult
    {
        public ResultEnum Status { get; set; }
        public AlipayTradeRefundResponse response { get; set; }
    }
}

namespace Com.Alipay.Model
{
    public enum ResultEnum
    {
        SUCCESS,
        FAILED,
        UNKNOWN
    }
}
