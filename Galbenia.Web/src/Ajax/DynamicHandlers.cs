/*
 * Serves script web service calls over HTTP. CreateHandler reads the service name from the
 * app-relative path and the method name from the path info, then picks a handler subclass from the
 * session needs and the X-ServerAsync header, and stores the method data on that handler.
 * ProcessRequest runs ExecuteWebServiceCall, which checks login, reads parameters from the POST
 * body (JSON, or a multipart form with uploaded files), invokes the method and writes the
 * serialized result. For Silverlight clients the result is gzip-compressed above a size threshold.
 * Any failure is written back as a serialized error object, and the async variants run the same
 * call on a new background thread.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using Galbenia.Types;
using Galbenia.Web.Common;
using Galbenia.Web.Handlers;
using Galbenia.Web.Script;

namespace Galbenia.Web.Ajax {
    /// <summary>
    /// A new instance is built for each call (IsReusable is false) because each instance carries
    /// the method data of one call.
    /// </summary>
    internal class AjaxHandler : IHttpHandler {
        private const string JsonContentType = "application/json";

        /// <summary>
        /// Set only by the private CreateHandler before the handler is returned, and ProcessRequest
        /// depends on it.
        /// </summary>
        private WebServiceMethodData _webServiceMethodData;
        /// <summary>
        /// Shared by all handlers and set once in the static constructor.
        /// </summary>
        private static bool silverlightEnableCompression;
        private static int silverlightDataCompressThreshold;

        /// <summary>
        /// The defaults are compression on and a threshold of 1024 characters. A non-negative
        /// integer setting such as "4096" replaces the threshold, while "-1" or "abc" turns
        /// compression off entirely. A missing or empty setting keeps the defaults, and 0 makes
        /// every non-empty result a candidate.
        /// </summary>
        static AjaxHandler() {
            // 如果需要调整SilverLight的数据压缩阀值，可修改下面的设置

            silverlightEnableCompression = true;   // 是否在SilverLight调用时进行数据压缩
            silverlightDataCompressThreshold = 1024;  // SilverLight调用的数据压缩阀值

            string s = ConfigurationManager.AppSettings["Silverlight.DataCompressThreshold"];
            if (!string.IsNullOrEmpty(s)) {
                int v;
                if (int.TryParse(s, out v) && v >= 0) {
                    silverlightDataCompressThreshold = v;
                }
                else {
                    silverlightEnableCompression = false;
                }
            }
        }

        internal static IHttpHandler CreateHandler(HttpContext context) {
            // The path info must be a '/' followed by at least one character, so "/GetData" gives
            // method "GetData", while "" or "/" is rejected.
            if (context.Request.PathInfo.Length < 2 || context.Request.PathInfo[0] != '/') {
                throw new InvalidOperationException("Invalid web service call, expected path info of /js/<Method>.");
            }

            // The app-relative path starts with "~/", which Substring(2) strips, so "~/a/b" gives
            // the service name "a/b".
            string serviceName = context.Request.AppRelativeCurrentExecutionFilePath.Substring(2);
            WebServiceData webServiceData = WebServiceData.GetWebServiceData(serviceName);
            string methodName = context.Request.PathInfo.Substring(1);

            return CreateHandler(
                webServiceData,
                methodName,
                context.Request.Headers["X-ServerAsync"] == "true"
                );
        }

        private static IHttpHandler CreateHandler(WebServiceData webServiceData, string methodName, bool serverAsync) {
            WebServiceMethodData methodData = webServiceData.GetMethodData(methodName);

            AjaxHandler handler;
            // Session state is needed if either the service or the method asks for it. The marker
            // interface on the chosen subclass tells ASP.NET how to load the session. Async takes
            // priority, and its session handler is read-write even when the method is read-only.
            if (webServiceData.RequiresSession || methodData.RequiresSession) {
                if (serverAsync)
                    handler = new AjaxAsyncHandlerWithSession();
                else if (methodData.ReadOnlySession)
                    handler = new AjaxHandlerWithReadOnlySession();
                else
                    handler = new AjaxHandlerWithSession();
            }
            else {
                handler = serverAsync ? new AjaxAsyncHandler() : new AjaxHandler();
            }

            handler._webServiceMethodData = methodData;

            return handler;
        }

        /// <summary>
        /// Turns off server output caching and sets max-age to zero, so every call reaches the
        /// method.
        /// </summary>
        private static void InitializeCachePolicy(HttpContext context) {
            context.Response.Cache.SetNoServerCaching();
            context.Response.Cache.SetMaxAge(TimeSpan.Zero);
        }

        /// <summary>
        /// The prefix match is case-sensitive, so "Application/JSON" is not treated as a JSON call.
        /// </summary>
        private static bool IsJsonCall(string contentType) {
            return contentType.StartsWith(JsonContentType); // 会有ContentEncoding混上来。
        }
        private static bool IsJsonCall(HttpContext context) {
            return IsJsonCall(context.Request.ContentType);
        }
        /// <summary>
        /// Calls that are not JSON get their result labelled text/html.
        /// </summary>
        private static string GetResponseContentType(bool isJsonCall) {
            return isJsonCall ? JsonContentType : "text/html";
        }
        /// <summary>
        /// Builds the dictionary from parameter name to raw value. A JSON body is one object whose
        /// keys are the parameter names, and an empty body means no arguments. A multipart body is
        /// bundled into one object that is passed as the method's single parameter.
        /// </summary>
        private static IDictionary<string, object> GetRawParamsFromPostRequest(HttpContext context, JavaScriptSerializer serializer, WebServiceMethodData methodData) {
            HttpRequest request = context.Request;
            string contentType = request.ContentType;

            if (contentType.StartsWith(JsonContentType)) {
                using (TextReader reader = new StreamReader(request.InputStream)) {
                    string jsonString = reader.ReadToEnd();
                    if (string.IsNullOrEmpty(jsonString)) {
                        return new Dictionary<string, object>();
                    }
                    else
                        return serializer.Deserialize<IDictionary<string, object>>(jsonString);
                }
            }
            else if (contentType.StartsWith("multipart/form-data")) { // 支持文件上传的接收方法
                // All form data and files become one object, so only a method with exactly one
                // parameter can receive it.
                if (methodData.ParameterDatas.Count != 1) {
                    throw new InvalidOperationException(
                        string.Format("文件上传的接收方法“{0}”参数只能是一个，现在是 {1} 个",
                        methodData.MethodName,
                        methodData.ParameterDatas.Count
                        ));
                }

                IDictionary<string, object> rawParams;
                // The "_dataField" form field holds a JSON object with the non-file values. When
                // it is absent, the bundle starts empty.
                string dataField = request.Form["_dataField"];
                if (string.IsNullOrEmpty(dataField)) {
                    rawParams = new Dictionary<string, object>();
                }
                else {
                    rawParams = serializer.Deserialize<IDictionary<string, object>>(dataField);
                }
                // 加入web参数.
                Dictionary<string, List<HttpPostedFile>> filesByField = new Dictionary<string, List<HttpPostedFile>>();
                // Files are grouped by form field in upload order. With two files under "attach"
                // and one under "photo", "attach" maps to an array of 2 and "photo" to a single
                // HttpPostedFile.
                for (int i = 0; i < request.Files.Count; i++) {
                    string fieldName = request.Files.GetKey(i);
                    List<HttpPostedFile> files;
                    if (!filesByField.TryGetValue(fieldName, out files)) {
                        files = new List<HttpPostedFile>();
                        filesByField.Add(fieldName, files);
                    }
                    files.Add(request.Files[i]);
                }
                foreach (KeyValuePair<string, List<HttpPostedFile>> pair in filesByField) {
                    if (pair.Value.Count == 1)
                        rawParams.Add(pair.Key, pair.Value[0]);
                    else
                        rawParams.Add(pair.Key, pair.Value.ToArray());
                }
                IDictionary<string, object> paramsWrapper = new Dictionary<string, object>();
                string paramName = null;
                // Takes the name of the first and only parameter, since the count was checked
                // above.
                foreach (WebServiceParameterData parameterData in methodData.ParameterDatas) {
                    paramName = parameterData.ParameterInfo.Name;
                    break;
                }
                paramsWrapper.Add(paramName, rawParams);
                return paramsWrapper;
            }

            // Other content types, such as URL-encoded forms, are rejected.
            throw new InvalidOperationException("不支持的 ContentType：" + contentType);
        }

        private static IDictionary<string, object> GetRawParams(WebServiceMethodData methodData, HttpContext context) {
            // Only POST requests are accepted, and any other verb throws.
            if (context.Request.HttpMethod == "POST") {
                return GetRawParamsFromPostRequest(context, methodData.Owner.Serializer, methodData);
            }
            else {
                throw new InvalidOperationException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        "An attempt was made to call the method '{0}' using a {1} request, which is not allowed.",
                        methodData.MethodName,
                        "GET"
                    )
                );
            }
        }

        /// <summary>
        /// Sets the cache policy, runs the method, then serializes the result and writes it,
        /// compressing it when the conditions below hold.
        /// </summary>
        private static void InvokeMethod(HttpContext context, WebServiceMethodData methodData, IDictionary<string, object> rawParams) {
            InitializeCachePolicy(context);

            object target = null;
            // An instance method gets a fresh instance of the service type for each call, created
            // through its parameterless constructor.
            if (!methodData.IsStatic)
                target = Activator.CreateInstance(methodData.Owner.TypeData.Type);

            LogItem log = LogQueue.GetLogItem(context);
            // The value is -1 when no log item exists and 0 otherwise. It is passed by ref into
            // the call, and the value that comes back is stored on the log item.
            long businessElapsed = log == null ? -1 : 0;
            object result;
            try {
                result = methodData.CallMethodFromRawParams(target, rawParams, ref businessElapsed);
            }
            finally {
                // 返回值可能是 IEnumerable，所以不要 Dispose 了
                if (target != null) {
                    // Runs even when the call throws. The exception then reaches the catch in
                    // ExecuteWebServiceCall.
                    InternalUtils.CheckDispose(target);
                }
            }
            if (log != null) {
                log.BusinessElapsedMilliseconds = businessElapsed;
            }

            // The X-JSONFormat header chooses between strict JSON and JavaScript output in the
            // serialization below.
            context.Response.ContentType = GetResponseContentType(IsJsonCall(context));
            // 这里即使为null也送出去
            string resultString = methodData.Owner.Serializer.Serialize(result,
                context.Request.Headers["X-JSONFormat"] == "true" ?
                    Galbenia.Web.Ajax.JavaScriptSerializer.SerializationFormat.JSON : Galbenia.Web.Ajax.JavaScriptSerializer.SerializationFormat.JavaScript
                );
            // A null string leaves the response body empty.
            if (resultString != null) {
                bool isSilverlightClient;
                // Must run before GetBytes so that Silverlight output is encoded as UTF-8.
                InitResponseEncoding(context, out isSilverlightClient);

                HttpResponse response = context.Response;

                // All four conditions must hold. Length counts characters and must be strictly
                // greater than the threshold, so with 1024 a result of 1024 characters is sent
                // plain and one of 1025 is compressed.
                if (isSilverlightClient
                    && silverlightEnableCompression
                    && resultString.Length > silverlightDataCompressThreshold
                    && ResourceHandler.IsCompressionEnabled(context, true)) {
                    response.AddHeader("Content-encoding", "gzip");

                    // leaveOpen is true, so closing the gzip stream writes its trailer without
                    // closing the response output stream.
                    Stream stream = new GZipStream(response.OutputStream, CompressionMode.Compress, true);

                    byte[] bin = response.ContentEncoding.GetBytes(resultString);
                    stream.Write(bin, 0, bin.Length);
                    // Closing is what flushes the remaining compressed data and the gzip trailer.
                    stream.Close();
                }
                else {
                    response.Write(resultString);
                }
            }
        }

        /// <summary>
        /// 如果是Silverlight客户端则将内容编码设为UTF-8。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="isSilverlightClient"></param>
        /// <returns></returns>
        internal static void InitResponseEncoding(HttpContext context, out bool isSilverlightClient) {
            // Workaround: Firefox/Silverlight sometimes have trouble figuring out a character encoding when the charset is missing
            // So we'll explicitly provide UTF-8 encoding for Silverlight clients.
            string clientType = context.Request.Headers["X-ClientType"];
            // Only the exact header value "SLJson" marks a Silverlight client.
            isSilverlightClient = clientType == "SLJson";
            if (isSilverlightClient) {
                context.Response.ContentEncoding = Encoding.UTF8;
            }
        }

        /// <summary>
        /// Login is demanded only when both the service and the method require it. Every exception,
        /// including a login failure, is turned into an error response and does not propagate.
        /// </summary>
        internal static void ExecuteWebServiceCall(HttpContext context, WebServiceMethodData methodData) {
            try {
                if (!LoginPageInfo.CheckHasLogin(context, methodData.Owner.NeedLogin && methodData.NeedLogin)) {
                    throw new Exception("会话已失效，请重新登录！");
                }

                IDictionary<string, object> rawParams = GetRawParams(methodData, context);

                InvokeMethod(context, methodData, rawParams);
            }
            catch (Exception ex) {
                WriteExceptionJsonString(context, ex);
            }
        }

        internal static void WriteExceptionJsonString(HttpContext context, Exception ex) {
            // Discards anything written so far, including a gzip Content-encoding header, before
            // the error is written.
            context.Response.ClearHeaders();
            context.Response.ClearContent();
            context.Response.Clear();

            bool isSilveright;
            InitResponseEncoding(context, out isSilveright);
            bool useJsonHeader = IsJsonCall(context);
            context.Response.ContentType = GetResponseContentType(useJsonHeader);

            // Unwraps one level of reflection wrapping, so the message and type are those of the
            // method's own exception.
            if (ex is System.Reflection.TargetInvocationException) ex = ex.InnerException;
            string msg = ex.Message;
            // An out-of-memory error gets a fixed body message here, and a different fixed message
            // later in the header.
            if (ex is OutOfMemoryException) {
                msg = "服务器内存不够，请关掉部分窗口后重试！";
            }
            string jsonMessage = JavaScriptSerializer.SerializeInternal(new _ScriptWebServiceError(
                msg,
                ex.StackTrace,
                ex.GetType().FullName));
            // JSON calls from non-Silverlight clients get status 500, a jsonerror header, the
            // message in a jsonmessage header, and the body as UTF-8 without a byte order mark.
            // Other calls write the body with the status left unchanged.
            if (useJsonHeader && !isSilveright) {
                context.Response.StatusCode = 500;
                context.Response.StatusDescription = HttpWorkerRequest.GetStatusDescription(500);

                context.Response.AddHeader("jsonerror", "true");
                // Changing msg now affects only the header, because jsonMessage was already
                // serialized.
                if (ex is OutOfMemoryException) {
                    msg = "结果记录数太大，请调整查询条件后重试";
                }
                context.Response.AddHeader("jsonmessage", msg);

                using (StreamWriter sw = new StreamWriter(context.Response.OutputStream, new UTF8Encoding(false))) {
                    sw.Write(jsonMessage);
                    sw.Flush();
                }
            }
            else {
                context.Response.Write(jsonMessage);
            }

            // Logging happens after the response is written, and only when NeedLog approves the
            // exception.
            if (InternalUtils.NeedLog(ex))
                InternalUtils.LogError("WebService调用出错", ex, context.Request);
        }

        /// <summary>
        /// Virtual so the async subclass can set HttpContext.Current before the shared call runs.
        /// </summary>
        public virtual void ProcessRequest(HttpContext context) {
            ExecuteWebServiceCall(context, this._webServiceMethodData);
        }

        public bool IsReusable {
            get { return false; }
        }
    }
    /// <summary>
    /// The public fields form the error object that is serialized to the client.
    /// </summary>
    public class _ScriptWebServiceError {
        public string Message;
        public string StackTrace;
        public string ExceptionType;

        public _ScriptWebServiceError(string msg, string stack, string type) {
            Message = msg;
            StackTrace = stack;
            ExceptionType = type;
        }
    }

    /// <summary>
    /// The read-write session marker makes ASP.NET load the session for this handler.
    /// </summary>
    internal class AjaxHandlerWithSession : AjaxHandler, IRequiresSessionState {
    }

    /// <summary>
    /// The read-only session marker makes ASP.NET load the session without write access.
    /// </summary>
    internal class AjaxHandlerWithReadOnlySession : AjaxHandler, IReadOnlySessionState {
    }

    internal class AjaxAsyncHandler : AjaxHandler, IHttpAsyncHandler {
        /// <summary>
        /// Starts one dedicated background thread per request and returns the state at once, so the
        /// call never completes synchronously.
        /// </summary>
        public IAsyncResult BeginProcessRequest(HttpContext context, AsyncCallback cb, object extraData) {
            var asyncRequestState = new AjaxAsyncHandler.AsyncRequestState(context, cb, extraData);
            var asyncRequest = new AsyncRequest(asyncRequestState, ProcessRequest);
            new Thread(asyncRequest.ProcessRequest) { IsBackground = true }.Start();
            return asyncRequestState;
        }

        public override void ProcessRequest(HttpContext context) {
            // The new thread has no current context, so one is set for code that reads
            // HttpContext.Current.
            HttpContext.Current = context;
            base.ProcessRequest(context);
        }

        /// <summary>
        /// Nothing is left to do here, because the result or error was already written on the
        /// worker thread.
        /// </summary>
        public void EndProcessRequest(IAsyncResult result) {
        }

        private delegate void ProcessRequestDelegate(HttpContext context);

        /// <summary>
        /// Completion state for one async request. The wait handle is created only when someone
        /// asks for it.
        /// </summary>
        private class AsyncRequestState : IAsyncResult {
            internal HttpContext _context;
            internal AsyncCallback _cb;
            internal object _extraData;

            private bool _isCompleted;
            private ManualResetEvent _callCompleteEvent;

            public AsyncRequestState(HttpContext context, AsyncCallback cb, object extraData) {
                _context = context;
                _cb = cb;
                _extraData = extraData;
            }

            /// <summary>
            /// Sets the flag, signals the event if it was created, and then calls ASP.NET's
            /// callback to end the request.
            /// </summary>
            internal void CompleteRequest() {
                _isCompleted = true;

                // Pairs with the lock in AsyncWaitHandle, so creating the event and setting it
                // cannot interleave.
                lock (this) {
                    if (_callCompleteEvent != null)
                        _callCompleteEvent.Set();
                }

                if (_cb != null)
                    _cb(this);
            }

            public object AsyncState {
                get { return _extraData; }
            }

            public bool CompletedSynchronously {
                get { return false; }
            }

            public bool IsCompleted {
                get { return _isCompleted; }
            }

            public WaitHandle AsyncWaitHandle {
                get {
                    lock (this) {
                        if (_callCompleteEvent == null)
                            _callCompleteEvent = new ManualResetEvent(false);

                        return _callCompleteEvent;
                    }
                }
            }
        }

        private class AsyncRequest {
            private AsyncRequestState _asyncRequestState;
            private ProcessRequestDelegate _processRequestDelegate;

            public AsyncRequest(AsyncRequestState ars, ProcessRequestDelegate prd) {
                _asyncRequestState = ars;
                _processRequestDelegate = prd;
            }

            /// <summary>
            /// ExecuteWebServiceCall catches exceptions from the service call, so CompleteRequest
            /// follows the call.
            /// </summary>
            public void ProcessRequest() {
                _processRequestDelegate(_asyncRequestState._context);
                _asyncRequestState.CompleteRequest();
            }
        }
    }

    /// <summary>
    /// Chosen for every async call that needs session state.
    /// </summary>
    internal class AjaxAsyncHandlerWithSession : AjaxAsyncHandler, IRequiresSessionState {

    }
}
