/*
 * Sends HTTP requests to a server and turns the replies into results. WebServiceRequest builds a
 * URL and posts a JSON string through the older ServiceRequest, which returns the raw reply text
 * or a fixed error message. ServiceRequest<Tv> takes a ServiceRequestParams and has
 * CreateWebRequest build the request and write any POST body on a pool thread under a timed wait.
 * It then wraps the reply, via RetrunString and DateReplace, in a Status/ErrMsg/Value JSON
 * envelope that LitJson maps onto HttpRequestResult. Unless IgnoreConnectionFalied is set, a
 * failed POST write clears NetWork.IsNetWorking and a WebException clears IsNetConnect.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Threading;
using System.Text.RegularExpressions;
using LitJson;
using Calmebex.Enums;
using System.Windows.Forms;
using System.Diagnostics;
using Calmebex.AppUtils.Logging;
using System.Management;
using System.Net.NetworkInformation;
using System.IO.Compression;
using System.Net.Sockets;

namespace Calmebex.AppUtils
{
   /// <summary>
   /// WebService网络请求类
   /// </summary>
    public class InvokeService
    {
        /// <summary>
        /// Shared process-wide connection flag; in this class it is only ever written by
        /// ServiceRequest&lt;Tv&gt;, and only to false.
        /// </summary>
        public static bool IsNetConnect = true;

        /// <summary>
        ///  http://localhost:8080/GalbeniaServer/GalbeniaServer.Pos
        /// </summary>
        /// <param name="WebServiceUrl"></param>
        /// <param name="MethodName"></param>
        /// <param name="Parms"></param>
        /// <returns></returns>
        public static string WebServiceRequest(string WebServiceUrl, string MethodName, string Parms)
        {
            // Plain concatenation, so the base must end with a slash: base "X/" with method
            // "Login" gives "X/GalbeniaServer/GalbeniaServer.Pos.Login".
            string url = WebServiceUrl + "GalbeniaServer/GalbeniaServer.Pos." + MethodName;
            return ServiceRequest(Parms, url);
        }

        /// <summary>
        /// 旧的请求平台方法。
        /// </summary>
        /// <param name="Parms"></param>
        /// <param name="serverPostUrl"></param>
        /// <returns></returns>
        private static string ServiceRequest(string Parms, string serverPostUrl)
        {
            // Any failure, from URL creation to reading the reply, returns a fixed message string
            // in place of the body, so callers always get a string and never an exception.
            try
            {
                var encoding = new UTF8Encoding();
                byte[] bytesToPost = encoding.GetBytes(Parms);
                var request = WebRequest.Create(serverPostUrl) as HttpWebRequest;
                request.Method = "POST";
                request.UserAgent = " Mozilla/4.0(POS)";
                request.ContentType = "application/json; charset=utf-8";
                // Length is the UTF-8 byte count, not the character count, so multi-byte text in
                // Parms is sized correctly.
                request.ContentLength = bytesToPost.Length;
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytesToPost, 0, bytesToPost.Length);
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var respReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                string respContent = respReader.ReadToEnd();
                return respContent;
                }
            }
            catch (Exception)
            {
                return "连接服务器失败，请确认服务器地址！";
            }
        }

        /// <summary>
        /// 新的请求平台方法
        /// </summary>
        /// <param name="reParams"></param>
        /// <returns></returns>
        public static HttpRequestResult<Tv, String> ServiceRequest<Tv>(ServiceRequestParams reParams)
        {
            try
            {
                // CreateWebRequest has already written any POST body, or thrown a WebException
                // that lands in the catch below, before GetResponse is called here.
                HttpWebRequest request = CreateWebRequest(reParams);
                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    using (var respReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        // The reply text goes through DateReplace and is stored as the envelope's
                        // Value with Status true and an empty ErrMsg; LitJson then maps that
                        // envelope onto the result struct.
                        var res= JsonMapper.ToObject<HttpRequestResult<Tv, String>>(RetrunString(true, "", respReader.ReadToEnd()).ToJson());
                        // res is a local copy of the struct, so filling its cookie container here
                        // is what reaches the caller; a container created here holds only this
                        // response's cookies.
                        if (response.Cookies.Count > 0)
                        {
                            if (res.myCookieContainer == null)
                                res.myCookieContainer = new CookieContainer();
                            res.myCookieContainer.Add(response.Cookies);
                        }
                        return res;
                    }
                }
            }
            catch (WebException ex)
            {
                {
                    // Callers that tolerate an unreachable server set IgnoreConnectionFalied so
                    // the shared flag is left as it is.
                    if (!reParams.IgnoreConnectionFalied)
                    {
                        IsNetConnect = false;
                    }
                    Log.Error(ex);
                    Log.Error(ex.Status);
                    Log.Error(ex.Response);
                    WebResponse response = ex.Response;
                    // No response means the server was not reached (DNS, refused, timeout), so
                    // only the exception message is available.
                    if (ex.Response == null)
                    {
                        return JsonMapper.ToObject<HttpRequestResult<Tv, String>>(RetrunString(false, ex.Message, "").ToJson());
                    }
                    
                    // An HTTP error status such as 500 still carries a body; that body becomes
                    // ErrMsg so server-side error text reaches the caller.
                    using (Stream errorStream = response.GetResponseStream())
                    using (StreamReader respReader = new StreamReader(errorStream, Encoding.UTF8))
                    {
                        return JsonMapper.ToObject<HttpRequestResult<Tv, String>>(RetrunString(false, respReader.ReadToEnd(), "").ToJson());
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                // ErrMsg here is the exception's full ToString text, stack trace included, because
                // RetrunString calls ToString on whatever object it receives.
                return JsonMapper.ToObject<HttpRequestResult<Tv, String>>(RetrunString(false, ex, "").ToJson());
            }
        }

        /// <summary>
        /// 整理返值String(通用）
        /// </summary>
        /// <param name="Status">成功失败状态</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="Value">返回json值</param>
        /// <returns></returns>
        internal static JsonData RetrunString(bool Status, object errMsg, String Value)
        {
            // Builds the common envelope that every branch of ServiceRequest<Tv> maps from, so
            // success and failure produce the same shape.
            JsonData result = new JsonData();
            result["Status"] = Status;
            result["ErrMsg"] = errMsg.ToString();
            result["Value"] = new JsonData(DateReplace(Value));
            return result;
        }
        /// <summary>
        /// 转换 返回值中的时间格式
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        internal static string DateReplace(string result)
        {
            // Every literal is matched, wherever it stands. For example "new Date(1500000000000)"
            // becomes "\/Date(1500000000000)\/", with quotes; what follows it is left as is.
            Regex regex = new Regex(@"new Date\((?<value>[0-9]\d*)\)");
            // The evaluator is called once per match and its return value replaces the matched
            // text.
            return regex.Replace(result, new MatchEvaluator(ReplacetimeValue));
        }
        /// <summary>
        /// 转换 返回值中的时间格式
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        internal static string ReplacetimeValue(Match match)
        {
            string noteValue = "";
            // The whole match is swapped for the quoted form; Groups[1] is the named "value" group
            // because it is the pattern's only group, so "new Date(42)" becomes "\/Date(42)\/" in
            // quotes.
            noteValue = match.Value.Replace(match.Value.ToString(), string.Format("\"\\/Date({0})\\/\"", match.Groups[1].Value.ToString().Trim()));
            return noteValue;
        }

        /// <summary>
        /// 创建默认的webRequest实例
        /// </summary>
        /// <param name="reParams">请求参数</param>
        /// <returns></returns>
        internal static HttpWebRequest CreateWebRequest(ServiceRequestParams reParams)
        {
            HttpWebRequest request = WebRequest.Create(reParams.Address) as HttpWebRequest;
            // AutomaticDecompression on the next line lets GetResponse hand back plain text from
            // gzip or deflate replies.
            request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.Method = reParams.HttpMethodType.ToString();
            request.ContentType = reParams.ContentType;
            request.KeepAlive = reParams.KeepAlive;
            request.CookieContainer = reParams.myCookieContainer;
            request.UserAgent = "Mozilla/4.0(POS)";
            // A null proxy sends the request directly and skips proxy lookup.
            request.Proxy = null;
            // A Timeout of zero or less leaves the request's own timeout unchanged and writes
            // 30000 back into reParams; that value then bounds the wait for the POST write below.
            if (reParams.Timeout>0)
                request.Timeout = reParams.Timeout;
            else
                reParams.Timeout = 30000;
            StringBuilder p = new StringBuilder();
            // With no MethodParams the body stays empty, so a POST is sent with ContentLength 0.
            if (reParams.MethodParams != null)
            {
                p.Append(reParams.MethodParams.ToJson());
            }
            try
            {
                // Only POST writes a body; for any other method the built text is unused and the
                // request is returned unsent.
                if (reParams.HttpMethodType == HttpMethod.POST)
                {
                    var bytesToPost = new UTF8Encoding().GetBytes(p.ToString());
                    request.ContentLength = bytesToPost.Length;
                    bool success = false;
                    AutoResetEvent autoResetEvent = new AutoResetEvent(false);

                    // A new instance per call serves only as a holder for the completion event, so
                    // callbacks from concurrent requests cannot reach each other's wait handle.
                    InvokeService service = new InvokeService();
                    // Only a WebException counts as failure; a null argument (the write finished)
                    // or any other exception type sets success to true. Either way the waiting
                    // thread is released.
                    service.OnCompeleteReceive += delegate(Exception exception)
                    {
                        //成功了，设置为true
                        if (exception is WebException)
                        {
                            
                            Debug.WriteLine("服务器连接异常"+exception);
                            success = false;
                            autoResetEvent.Set();
                        }
                        else
                        {
                            success = true;
                            autoResetEvent.Set();
                        }
                    };
                    // The body is written on a pool thread so the caller can stop waiting after
                    // Timeout milliseconds instead of blocking on a stalled connection.
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        Exception ex = null;
                        try
                        {
                            using (var stream = request.GetRequestStream())
                            {
                                stream.Write(bytesToPost, 0, bytesToPost.Length);
                            }
                        }
                        catch (Exception e)
                        {
                            ex = e;
                        }

                        // The handler is called directly through the backing field from the pool
                        // thread, so it runs there and not on the caller's thread.
                        if (service.k != null)
                        {
                            service.k(ex);
                        }
                    });
                    // The return value is ignored; on a timeout success is still false, while the
                    // pool thread may go on writing in the background.
                    autoResetEvent.WaitOne(reParams.Timeout);
                    // With IgnoreConnectionFalied set, a failed or timed-out write is not reported
                    // and the request is returned anyway.
                    if (!reParams.IgnoreConnectionFalied)
                    {
                        if (!success)
                        {
                            NetWork.IsNetWorking = false;
                            throw new WebException( "服务器断开连接");
                        }
                    }
                }
            }
            catch (Exception)
            {
                // This also catches the WebException thrown just above and replaces it with the
                // same message, so callers see one exception kind for every failure here.
                NetWork.IsNetWorking = false;
                throw new WebException("服务器断开连接");
            }

           
            return request;
        }

        // Define a handler name for call back
        public delegate void DoCompleteReceive(Exception ex);

        /// <summary>
        /// Backing delegate for OnCompeleteReceive; null while no handler is attached.
        /// </summary>
        DoCompleteReceive k;

        public event DoCompleteReceive OnCompeleteReceive
        {
            // Lock-free add: combine the handler with the current list, then swap it in only if
            // the field still holds the list just read; if another thread changed it, retry with
            // the new value.
            add
            {
                DoCompleteReceive k = this.k;
                DoCompleteReceive d2;
                do
                {
                    d2 = k;
                    
                    DoCompleteReceive d3 = (DoCompleteReceive)System.Delegate.Combine(d2, value);
                    k = System.Threading.Interlocked.CompareExchange<DoCompleteReceive>(ref this.k, d3, d2);
                }
                while (k != d2);
            }
            // Removal uses the same compare-and-retry loop, so concurrent add and remove calls
            // cannot lose each other's changes.
            remove
            {
                DoCompleteReceive k = this.k;
                DoCompleteReceive d2;
                do
                {
                    d2 = k;
                    DoCompleteReceive d3 = (DoCompleteReceive)System.Delegate.Remove(d2, value);
                    k = System.Threading.Interlocked.CompareExchange<DoCompleteReceive>(ref this.k, d3, d2);
                }
                while (k != d2);
            }
        }
    }

    #region 平台请求过程中的辅助类
    /// <summary>
    /// Carries the settings that CreateWebRequest reads and ServiceRequest&lt;Tv&gt; checks; the
    /// defaults give a JSON POST without keep-alive and a timeout of 0, which CreateWebRequest
    /// turns into a 30000 ms wait.
    /// </summary>
    public class ServiceRequestParams
    {
        /// <summary>
        /// 地址
        /// </summary>
        private string address;
        /// <summary>
        /// 传到服务器的参数
        /// </summary>
        private JsonData _methodParams;
        /// <summary>
        /// http请求方式
        /// </summary>
        private HttpMethod methodType = HttpMethod.POST;
        /// <summary>
        /// http contenttype
        /// </summary>
        private string contentType = "application/json; charset=utf-8";
        /// <summary>
        /// 是否开启HTTP长连接
        /// </summary>
        private bool keepAlive = false;
        /// <summary>
        /// cookie
        /// </summary>
        private CookieContainer cookieContainer;
        /// <summary>
        /// 超时时间
        /// </summary>
        private int timeOut = 0;
        /// <summary>
        /// Defaults to false, so connection failures clear the shared network flags unless a caller
        /// opts out.
        /// </summary>
        private bool ignoreConnectionFalied;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public JsonData MethodParams
        {
            get { return _methodParams; }
            set { _methodParams = value; }
        }

        public HttpMethod HttpMethodType
        {
            get { return methodType; }
            set { methodType = value; }
        }

        public string ContentType
        {
            get { return contentType; }
            set { contentType = value; }
        }

        public bool KeepAlive
        {
            get { return keepAlive; }
            set { keepAlive = value; }
        }

        /// <summary>
        /// Passed to the request as its cookie store; when null, the request keeps no cookies.
        /// </summary>
        public CookieContainer myCookieContainer
        {
            get
            {
                return this.cookieContainer;
            }
            set
            {
                this.cookieContainer = value;
            }
        }

        public int Timeout
        {
            get { return timeOut; }
            set { timeOut = value; }
        }

        public bool IgnoreConnectionFalied
        {
            get { return this.ignoreConnectionFalied; }
            set { this.ignoreConnectionFalied = value; }
        }

    }
    #endregion

    #region http请求后返回的结果
    /// <summary>
    /// Filled by LitJson from the Status/ErrMsg/Value envelope built in RetrunString; on failure
    /// Value keeps its default and ErrMsg holds the reason.
    /// </summary>
    public struct HttpRequestResult<TValue, TErrMsg>
    {
        /// <summary>
        /// 状态
        /// </summary>
        private bool status;
        /// <summary>
        /// 错误信息
        /// </summary>
        private TErrMsg errMsg;
        /// <summary>
        /// 返回值
        /// </summary>
        private TValue value;

        /// <summary>
        /// Not part of the mapped envelope; ServiceRequest&lt;Tv&gt; sets it afterwards, and only
        /// when the response carried cookies.
        /// </summary>
        private CookieContainer cookieContainer;

        /// <summary>
        /// 状态（成功true，失败false）
        /// </summary>
        public bool Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// 错误信息
        /// </summary>
        public TErrMsg ErrMsg
        {
            get { return errMsg; }
            set { errMsg = value; }
        }
        /// <summary>
        /// 返回值
        /// </summary>
        public TValue Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public CookieContainer myCookieContainer
        {
            get
            {
                return this.cookieContainer;
            }
            set
            {
                this.cookieContainer = value;
            }
        }
        
    }
    #endregion
}
