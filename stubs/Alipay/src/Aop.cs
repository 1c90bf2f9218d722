// Stand-in for the Alipay SDK (AopSdk, namespace Aop.Api): the client, the trade pay/query/cancel requests and their
// responses that 006 AliPay/AliBarcodePay.cs uses. A call is posted as a form (app_id, method, biz_content ...) to
// the gateway address given to the client and the "<method>_response" object of the JSON answer is read back.
// A gateway that cannot be reached gives a null response, as the real client does on a client error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web.Script.Serialization;
using Aop.Api.Request;
using Aop.Api.Response;

namespace Aop.Api
{
    /// <summary>
    /// 网关的一个应答：公共的 code、sub_code、sub_msg
    /// </summary>
    public abstract class AopResponse
    {
        /// <summary>
        /// The real AopResponse also carries Msg, Body and IsError; this stub has only these three,
        /// filled by Fill.
        /// </summary>
        public string Code { get; set; }
        public string SubCode { get; set; }
        public string SubMsg { get; set; }

        /// <summary>
        /// 按属性名填值：TradeStatus 取 trade_status
        /// </summary>
        internal void Fill(IDictionary<string, object> values)
        {
            foreach (PropertyInfo p in GetType().GetProperties())
            {
                StringBuilder key = new StringBuilder();
                foreach (char c in p.Name)
                {
                    if (char.IsUpper(c) && key.Length > 0) key.Append('_');
                    key.Append(char.ToLowerInvariant(c));
                }
                object value;
                if (values.TryGetValue(key.ToString(), out value) && value != null)
                    p.SetValue(this, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), null);
            }
        }
    }

    public interface IAopRequest<T> where T : AopResponse
    {
        string GetApiName();
        Dictionary<string, string> GetParameters();
    }

    public interface IAopClient
    {
        T Execute<T>(IAopRequest<T> request) where T : AopResponse, new();
    }

    public class DefaultAopClient : IAopClient
    {
        private readonly string serverUrl, appId, format, version, signType, charset;

        /// <summary>
        /// privateKeyPem and alipayPulicKey are ignored here, and the form is sent without a sign
        /// parameter. The real DefaultAopClient signs each request with the merchant private key.
        /// </summary>
        public DefaultAopClient(string serverUrl, string appId, string privateKeyPem, string format, string version, string signType, string alipayPulicKey, string charset)
        {
            this.serverUrl = serverUrl;
            this.appId = appId;
            this.format = format;
            this.version = version;
            this.signType = signType;
            this.charset = charset;
        }

        public T Execute<T>(IAopRequest<T> request) where T : AopResponse, new()
        {
            Dictionary<string, string> form = new Dictionary<string, string>(request.GetParameters());
            form["app_id"] = appId;
            form["method"] = request.GetApiName();
            form["format"] = format;
            form["charset"] = charset;
            form["sign_type"] = signType;
            form["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            form["version"] = version;
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> item in form)
                body.AppendFormat("{0}{1}={2}", body.Length == 0 ? "" : "&", item.Key, Uri.EscapeDataString(item.Value ?? ""));
            try
            {
                HttpWebRequest http = (HttpWebRequest)WebRequest.Create(serverUrl);
                http.Method = "POST";
                http.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                http.Timeout = 30000;
                byte[] data = Encoding.UTF8.GetBytes(body.ToString());
                using (Stream s = http.GetRequestStream())
                    s.Write(data, 0, data.Length);
                string text;
                using (WebResponse response = http.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    text = reader.ReadToEnd();
                IDictionary<string, object> answer = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(text);
                object node;
                if (answer == null || !answer.TryGetValue(request.GetApiName().Replace('.', '_') + "_response", out node))
                    return null;
                T result = new T();
                result.Fill((IDictionary<string, object>)node);
                return result;
            }
            catch (WebException)
            {
                return null;
            }
            catch (UriFormatException)
            {
                return null;
            }
        }
    }
}

namespace Aop.Api.Request
{
    public abstract class AopTradeRequest
    {
        public string BizContent { get; set; }

        public Dictionary<string, string> GetParameters()
        {
            return new Dictionary<string, string> { { "biz_content", BizContent } };
        }
    }

    public class AlipayTradePayRequest : AopTradeRequest, IAopRequest<AlipayTradePayResponse>
    {
        public string GetApiName() { return "alipay.trade.pay"; }
    }

    public class AlipayTradeQueryRequest : AopTradeRequest, IAopRequest<AlipayTradeQueryResponse>
    {
        public string GetApiName() { return "alipay.trade.query"; }
    }

    public class AlipayTradeCancelRequest : AopTradeRequest, IAopRequest<AlipayTradeCancelResponse>
    {
        public string GetApiName() { return "alipay.trade.cancel"; }
    }

    public class AlipayTradeRefundRequest : AopTradeRequest, IAopRequest<AlipayTradeRefundResponse>
    {
        public string GetApiName() { return "alipay.trade.refund"; }
    }
}

namespace Aop.Api.Response
{
    public class AlipayTradePayResponse : AopResponse
    {
    }

    public class AlipayTradeQueryResponse : AopResponse
    {
        public string TradeStatus { get; set; }
        public string OutTradeNo { get; set; }
    }

    public class AlipayTradeCancelResponse : AopResponse
    {
        public string RetryFlag { get; set; }
        public string Action { get; set; }
    }

    public class AlipayTradeRefundResponse : AopResponse
    {
        public string TradeNo { get; set; }
    }
}
