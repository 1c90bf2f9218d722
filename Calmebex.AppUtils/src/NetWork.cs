using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using Calmebex.Enums;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 网络状态
    /// </summary>
    public static class NetWork
    {
        /// <summary>
        /// Starts online, so the first switch to offline raises the event.
        /// </summary>
        private static NetWorkStatus systemNetWorkStatus = NetWorkStatus.Connect;

        /// <summary>
        /// 联机/单机状态，改变时发出 NetWorkEventChanged
        /// </summary>
        public static NetWorkStatus SystemNetWorkStatus
        {
            get { return systemNetWorkStatus; }
            set
            {
                // Setting the current value again raises nothing.
                if (systemNetWorkStatus == value) return;
                systemNetWorkStatus = value;
                var handler = NetWorkEventChanged;
                // The event is raised on the thread that set the property, with a null sender.
                if (handler != null) handler(null, new NetWorkStateChangeEventArg(value));
            }
        }

        /// <summary>
        /// 最近一次服务请求是否连通
        /// </summary>
        public static bool IsNetWorking { get; set; } = true;

        public static event NetWorkStateChangeHander<NetWorkStateChangeEventArg> NetWorkEventChanged;

        /// <summary>
        /// 请求服务地址：返回HTTP状态码；超时返回 -100，连不上返回 -200
        /// </summary>
        public static int HttpRequestState(string url, int timeout)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Timeout = timeout;
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    IsNetWorking = true;
                    return (int)response.StatusCode;
                }
            }
            catch (WebException ex)
            {
                // An HTTP error status also arrives as a WebException. With a response, the server
                // was reached, so this counts as connected and the status is returned, for example
                // 404.
                var response = ex.Response as HttpWebResponse;
                if (response != null)
                {
                    IsNetWorking = true;
                    return (int)response.StatusCode;
                }
                IsNetWorking = false;
                // Both failure codes are negative, so callers can tell them apart from any HTTP
                // status.
                return ex.Status == WebExceptionStatus.Timeout ? -100 : -200;
            }
            catch (Exception)
            {
                IsNetWorking = false;
                return -200;
            }
        }

        /// <summary>
        /// 后台请求服务地址，在窗体线程上回调是否连通
        /// </summary>
        public static void HttpRequestState(Control owner, string url, int timeout, ResultState callback)
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                // Only status 200 counts as connected. Any other code, including other 2xx codes,
                // gives false.
                bool ok = HttpRequestState(url, timeout) == 200;
                // BeginInvoke needs a created handle. Without one the callback runs on the pool
                // thread instead.
                if (owner != null && owner.IsHandleCreated)
                    owner.BeginInvoke(callback, ok);
                else
                    callback(ok);
            });
        }
    }

    public class NetWorkStateChangeEventArg : EventArgs
    {
        public NetWorkStateChangeEventArg(NetWorkStatus status)
        {
            NetWorkStatusCode = status;
        }

        public NetWorkStatus NetWorkStatusCode { get; private set; }
    }

    /// <summary>
    /// 网卡连接状态的监听
    /// </summary>
    public static class NetworkStatus
    {
        private static NetworkStatusChangedHandler handlers;

        public static event NetworkStatusChangedHandler AvailabilityChanged
        {
            add
            {
                // The platform event is hooked when a handler is added while none is registered.
                // If hooking fails, the failure is logged and the handler is still stored.
                if (handlers == null)
                {
                    try { NetworkChange.NetworkAvailabilityChanged += OnAvailabilityChanged; }
                    catch (Exception ex) { Logging.Log.Error("无法监听网络状态", ex); }
                }
                handlers += value;
            }
            remove { handlers -= value; }
        }

        private static void OnAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            // The copy means a remove on another thread cannot null the delegate between the check
            // and the call.
            var h = handlers;
            if (h != null) h(sender, new NetworkStatusChangedArgs(e.IsAvailable));
        }
    }

    public class NetworkStatusChangedArgs : EventArgs
    {
        public NetworkStatusChangedArgs(bool isAvailable)
        {
            IsAvailable = isAvailable;
        }

        public bool IsAvailable { get; private set; }
    }
}
