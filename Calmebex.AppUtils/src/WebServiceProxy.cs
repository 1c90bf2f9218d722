/*
 * Runs one HTTP service call at a time in the background and delivers the parsed HttpRequestResult
 * to a caller's handler. ServiceRequest masks the owning form with a translucent panel and a
 * spinner, then starts a thread that begins an asynchronous request. responseCallback checks the
 * status and starts chained 1024-byte reads, which readDataCallback collects in memory until the
 * stream ends and then parses. Every path that reaches DoGetData lowers the static busy counter,
 * runs the handler, and removes the mask and spinner. busyCount is static, so a pending call in
 * any instance with the same TValue and TErrMsg makes all such instances refuse new calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using LitJson;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ZalneVio.Controls;
using Calmebex.AppUtils.Logging;
namespace Calmebex.AppUtils
{
    /// <summary>
    /// 异步服务请求Proxy
    /// </summary>
    public class WebServiceProxy<TValue, TErrMsg>
    {
        #region parameters

        /// <summary>
        /// 请求结束委托对
        /// </summary>
        public delegate void ReadDataComplectedEventHandler(HttpRequestResult<TValue, TErrMsg> result);

        /// <summary>
        /// 服务数据请求完成事件
        /// </summary>
        public event ReadDataComplectedEventHandler OnReadDataComplected ;

        /// <summary>
        /// This thread only starts the asynchronous request; the response and body reads arrive
        /// later on thread-pool callbacks.
        /// </summary>
        private System.Threading.Thread serviceThread;

        /// <summary>
        /// Set in ServiceRequest before the thread starts and read by StartServiceThread on that
        /// thread.
        /// </summary>
        private ServiceRequestParams _reParams;

        /// <summary>
        /// When set, the handler is marshalled onto this form's UI thread and the mask and spinner
        /// are drawn on it; when null, the handler runs on whichever thread produced the result.
        /// </summary>
        private System.Windows.Forms.Form owningForm;

        /// <summary>
        /// 可编辑(为TRUE时，不屏蔽鼠标事件)
        /// </summary>
        private bool _ableEdit = false;

        /// <summary>
        /// 加载提示LOGO显示的标志
        /// </summary>
        private bool loadingLogoVisible = true;

        /// <summary>
        /// 网页请求的堆栈数
        /// </summary>
        private static int busyCount = 0;

        /// <summary>
        /// 界面上的所有控件集合，用于控制画面上不能触碰的控件
        /// </summary>
        private Dictionary<Control, bool> formControlList;

        /// <summary>
        /// 模糊框名称字符串
        /// </summary>
        private string keyName = "opactiyPl";

        /// <summary>
        /// 委托事件删除控件
        /// </summary>
        /// <param name="control"></param>
        public delegate void DoControlEnventHandler(Control control);

        /// <summary>
        /// 委托事件修改TAB显性值
        /// </summary>
        /// <param name="control"></param>
        /// <param name="enable"></param>
        public delegate void SetTabStopEnventHandler(Control control, bool enable);

        #endregion

        #region Properties

        /// <summary>
        /// 调用的窗体设置
        /// </summary>
        public Form OwningForm 
        {
            get { return this.owningForm; }
            set { this.owningForm = value; }
        }

        /// <summary>
        /// Ables the edit.
        /// </summary>
        public bool ableEdit
        {
            get { return this._ableEdit; }
            set { this._ableEdit = value; }
        }

        /// <summary>
        /// 显示网络提示Logo
        /// </summary>
        public bool LoadingLogoVisible
        {
            get { return this.loadingLogoVisible; }
            set { this.loadingLogoVisible = value; }
        }

        /// <summary>
        /// 是否繁忙的
        /// </summary>
        /// <value>如果忙碌则true, 否则为false.</value>
        public bool IsBusy { get { return busyCount > 0; } }

        #endregion

        #region 构造函数
        /// <summary>
        /// Initializes a new instance of the <see cref="WebServiceProxy&lt;TValue, TErrMsg&gt;"/> class.
        /// </summary>
        public WebServiceProxy()
        {
        }
 
        /// <summary>
        /// Initializes a new instance of the <see cref="WebServiceProxy&lt;TValue, TErrMsg&gt;"/> class.
        /// </summary>
        /// <param name="form">The form.</param>
        public WebServiceProxy(Form form)
        {
            this.owningForm = form;
        }
        #endregion

        #region Web请求的回调函数
        /// <summary>
        /// Reads the data callback.
        /// </summary>
        /// <param name="ar">The asynchronous.</param>
        protected void readDataCallback(IAsyncResult ar)
        {
            try
            {
                // The state object comes from responseCallback for the first read and from this
                // method itself for each following read.
                WebReqState state = ar.AsyncState as WebReqState;
                // A new container is built on every chunk, and only the one built on the final
                // read is attached to the result.
                System.Net.CookieContainer cookieUrl = new System.Net.CookieContainer();
                if (state.WebResponse.Cookies.Count > 0)
                    cookieUrl.Add(state.WebResponse.Cookies);
                // EndRead returns 0 only at end of stream; for example, a 3000-byte body might
                // arrive as 1024, 1024 and 952 bytes, followed by 0.
                int numBytes = state.OrginalStream.EndRead(ar);

                if (numBytes > 0)
                {
                    state.ms.Write(state.Buffer, 0, numBytes);
                    // Chaining the next read from inside the callback keeps the whole body read
                    // asynchronous without blocking a thread.
                    state.OrginalStream.BeginRead(state.Buffer, 0, 1024, new AsyncCallback(readDataCallback), state);
                }
                else
                {
                    // The stream and response are closed before parsing so the connection is
                    // released even if parsing throws.
                    state.OrginalStream.Close();
                    state.WebResponse.Close();

                    if (OnReadDataComplected != null)
                    {
                        // Decodes as UTF-8, the encoding the server answers in.
                        string result = System.Text.Encoding.UTF8.GetString(state.ms.ToArray());

                        // The raw text goes through InvokeService.RetrunString marked as success,
                        // is serialized with ToJson, and is mapped by LitJson onto the typed
                        // result; a mapping error falls into the catch below.
                        HttpRequestResult<TValue, TErrMsg> serviceResult = JsonMapper.ToObject<HttpRequestResult<TValue, TErrMsg>>(Calmebex.AppUtils.InvokeService.RetrunString(true, "", result).ToJson());
                        serviceResult.myCookieContainer = cookieUrl;
                        DoGetData(serviceResult);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A failure here is logged and becomes a failed result, so the caller's handler
                // still runs and the form is restored.
                Log.Error("读取服务器数据异常", ex);
                DoGetData(JsonMapper.ToObject<HttpRequestResult<TValue, TErrMsg>>(Calmebex.AppUtils.InvokeService.RetrunString(false, ex, "").ToJson()));
            }
        }


        /// <summary>
        /// Responses the callback.
        /// </summary>
        /// <param name="ar">The asynchronous.</param>
        protected void responseCallback(IAsyncResult ar)
        {

            // AsyncState is the request object that StartServiceThread passed to BeginGetResponse.
            HttpWebRequest request = ar.AsyncState as HttpWebRequest;
            if (request == null)
                return;
            // EndGetResponse throws on HTTP error statuses and network failures; such a failure
            // becomes a failed result.
            HttpWebResponse response;
            try
            {
                // HttpWebRequest throws WebException for 4xx and 5xx statuses and for network
                // failures, so those cases are handled here.
                response = request.EndGetResponse(ar) as HttpWebResponse;
            }
            catch (System.Exception ex)
            {
                Log.Error("获取服务器响应数据异常", ex);
                DoGetData(JsonMapper.ToObject<HttpRequestResult<TValue, TErrMsg>>(Calmebex.AppUtils.InvokeService.RetrunString(false, ex, "").ToJson()));
                return;
            }
            // Only non-200 responses that do not throw reach this branch, for example 204 No
            // Content, and the status name becomes the error message.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                // 执行失败
                DoGetData(JsonMapper.ToObject<HttpRequestResult<TValue, TErrMsg>>(Calmebex.AppUtils.InvokeService.RetrunString(false, response.StatusCode.ToString(), "").ToJson()));
                response.Close();
                return;
            }
            try
            {

                WebReqState state = new WebReqState();
                state.WebResponse = response;
                // The response is decompressed here when needed, so the chained reads always see
                // plain bytes.
                Stream orginalStream = GZip(response);
                state.OrginalStream = orginalStream;
                orginalStream.BeginRead(state.Buffer, 0, 1024, new AsyncCallback(readDataCallback), state);

            }
            catch (System.Exception ex)
            {
                Log.Error("获取服务器响应数据异常", ex);
            }
        }
        #endregion

        /// <summary>
        ///从网络得到的数据后得到，返回相应的线程
        /// </summary>
        /// <param name="re">The re.</param>
        private void DoGetData(HttpRequestResult<TValue, TErrMsg> re)
        {
            // The counter drops before the handler runs, so a handler that starts a new
            // ServiceRequest is not refused as busy.
            busyCount--;
            if (owningForm != null)
            {
                try
                {
                    // DialogResult is re-checked before each step because the handler may close
                    // the form by setting it, and then the remaining UI updates are skipped.
                    if (OwningForm.DialogResult == DialogResult.None)
                    {
                        // Invoke blocks this background thread until the handler finishes on the
                        // UI thread, and the exceptions it raises are caught below.
                        OwningForm.Invoke(this.OnReadDataComplected, re);
                    }
                    if (OwningForm.DialogResult == DialogResult.None)
                    {
                        // These are queued with BeginInvoke after the synchronous handler call, so
                        // the spinner and mask are removed only after the handler returns.
                        OwningForm.BeginInvoke(new DoControlEnventHandler(HideLoadingProgress), OwningForm);
                    }
                    if (OwningForm.DialogResult == DialogResult.None)
                    {
                        OwningForm.BeginInvoke(new DoControlEnventHandler(EnableFouced), OwningForm);
                    }
                    if (OwningForm.DialogResult == DialogResult.None)
                    {
                        OwningForm.BeginInvoke(new SetTabStopEnventHandler(SetTabStop), OwningForm,true);
                    }
                }
                catch (System.Exception ex)
                {
                    Calmebex.AppUtils.Logging.Log.Error("获取远程数据后未知错误：", ex);
                }
                
            }
            else if (OnReadDataComplected != null)
            {
                try
                {
                    // Without a form, this runs on a thread-pool callback thread or, after a
                    // failure to start the request, on the service thread.
                    OnReadDataComplected(re);
                }
                catch (System.Exception ex)
                {
                    Calmebex.AppUtils.Logging.Log.Error("获取远程数据后未知错误：", ex);
                }
            }
        }

        /// <summary>
        /// 调用Web服务请求
        /// </summary>
        /// <param name="reParams">The re parameters.</param>
        /// <param name="OnSuccess">The on success.</param>
        public void ServiceRequest(ServiceRequestParams reParams, ReadDataComplectedEventHandler OnSuccess)
        {
            // A second call while any request of this generic type is pending is dropped silently,
            // and its handler is never called.
            if (IsBusy)
            {
                return;
            }
            try
            {
                if (OwningForm != null)//只有窗体有异步线程操作的时候，才会初始化界面
                {
                    if (OwningForm.DialogResult == DialogResult.None) 
                    {
                        // Removing the handler before adding it keeps exactly one Layout
                        // subscription across repeated requests.
                        OwningForm.Layout -= new LayoutEventHandler(parForm_Layout);
                        OwningForm.Layout += new LayoutEventHandler(parForm_Layout);
                        //线程中改变启用状态
                        OwningForm.BeginInvoke(new DoControlEnventHandler(UnableFouced), OwningForm);
                        //线程中加载LOGO，方法中有Invoke方法
                        OwningForm.BeginInvoke(new DoControlEnventHandler(ShowLaodingProgress), OwningForm);
                        //线程修改TAB是否可以Focus
                        OwningForm.BeginInvoke(new SetTabStopEnventHandler(SetTabStop), OwningForm,false);
                    }
                }
                // Stored before the thread starts, so StartServiceThread always sees this call's
                // parameters.
                _reParams = reParams;
                // Assigning the event replaces any handler left over from a previous request
                // instead of adding another one.
                OnReadDataComplected = OnSuccess;
                // Raised before the thread starts, so the count is already up before any callback
                // can lower it in DoGetData.
                busyCount++;


                serviceThread = new System.Threading.Thread(StartServiceThread);
                serviceThread.IsBackground = true;
                serviceThread.Start();
            }
            catch (System.Exception ex)
            {
                Calmebex.AppUtils.Logging.Log.Error("异步调用后执行错误{0}", ex);
            }
        }

        /// <summary>
        /// Starts the service thread.
        /// </summary>
        private void StartServiceThread()
        {
            try
            {
                // A failure while building the request or calling BeginGetResponse becomes a
                // failed result, delivered on this thread.
                HttpWebRequest request = InvokeService.CreateWebRequest(_reParams);
                request.BeginGetResponse(new AsyncCallback(responseCallback), request);
            }
            catch (System.Exception ex)
            {
                HttpRequestResult<TValue, TErrMsg> serviceResult = JsonMapper.ToObject<HttpRequestResult<TValue, TErrMsg>>(Calmebex.AppUtils.InvokeService.RetrunString(false, ex, "").ToJson());
                
                DoGetData(serviceResult);
            }
        }


        /// <summary>
        /// 数据解压
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private Stream GZip(HttpWebResponse response)
        {
            // The Content-Encoding header is matched without regard to case; any other encoding
            // returns the raw response stream.
            if (response.ContentEncoding.ToLower().Contains("gzip"))
                return new System.IO.Compression.GZipStream(response.GetResponseStream(), System.IO.Compression.CompressionMode.Decompress);
            else
                return response.GetResponseStream();
        }


        #region 框架自带的等待区域和相关操作

        /// <summary> 
        /// 显示等待遮罩LOGO
        /// </summary>
        private void ShowLaodingProgress(Control control)
        {
            // When the logo is turned off, the mask panel is still added by UnableFouced, but no
            // spinner is shown.
            if (!loadingLogoVisible)
                return;

            // Any spinner left from an earlier request is removed, so only one is ever shown.
            foreach (Control cr in control.Controls)
            {
                if (cr is LoadingProgressPos)
                {
                    control.Controls.Remove(cr);
                }
            }

            LoadingProgressPos progress = new LoadingProgressPos();
            control.Controls.Add(progress);
            progress.BringToFront();
            progress .Height = 50;
            progress.Width = 50;
            // Centers the spinner horizontally and puts its bottom edge at mid-height, based on
            // the control's outer size; for an 800x600 form it lands at (375, 250).
            progress.Location = new System.Drawing.Point((control.Width / 2) - progress.Width / 2, control.Height / 2 - progress.Height);
            progress.Start();


        }

        /// <summary>
        /// 隐藏等待遮罩LOGO
        /// </summary>
        private void HideLoadingProgress(Control control) 
        {
            // This mirrors the check in ShowLaodingProgress, so the spinner is removed only when
            // that method added it.
            if (!loadingLogoVisible)
                return;

            foreach (Control cr in control.Controls)
            {
                if (cr is LoadingProgressPos)
                {
                    (cr as LoadingProgressPos).Stop();
                    control.Controls.Remove(cr);
                }
            }
        }

        /// <summary>
        /// 窗体重划时，重定位遮罩LOGO
        /// </summary>
        private void parForm_Layout(object sender, LayoutEventArgs e)
        {
            try
            {
                if (OwningForm == null)
                    return;
                foreach (Control cr in OwningForm.Controls)
                {
                    if (cr is LoadingProgressPos)
                    {
                        // Uses the same formula as ShowLaodingProgress so the spinner stays
                        // centered while the form resizes during a request.
                        cr.Location = new System.Drawing.Point((OwningForm.Width / 2) - cr.Width / 2, (OwningForm.Height / 2) - cr.Height);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Calmebex.AppUtils.Logging.Log.Error("异步调用后画面加载错误", ex);
            }
        }

        #endregion

        #region 控制界面输入
        /// <summary>
        /// 不能触碰处理
        /// </summary>
        /// <param name="control">The control.</param>
        private void UnableFouced(Control control)
        {
            formControlList = new Dictionary<Control, bool>();
            // With ableEdit set, no mask is added and the form stays usable during the request.
            if (_ableEdit)
                return;
            foreach (Control cr in control.Controls)
            {
                if (cr is OpacityPanelPos)
                {
                    //已存在模糊控件则移除
                    control.Controls.Remove(cr);
                }

            }
            // The panel covers the whole form, is anchored on all four sides so it resizes with
            // it, and is brought to the front so it catches mouse input meant for the controls
            // beneath.
            OpacityPanelPos op = new OpacityPanelPos();
            op.Name = keyName;
            control.Controls.Add(op);
            op.BringToFront();
            op.Opacity = 8;
            op.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            op.BorderColor = Color.Empty;
            op.Location = new System.Drawing.Point(0, 0);
            op.Size = new Size(control.Width, control.Height);

            // Moving focus onto the panel keeps keystrokes away from the masked controls until
            // EnableFouced removes it.
            owningForm.ActiveControl = op;
        }

        /// <summary>
        /// 恢复画面的可使用性
        /// </summary>
        private void EnableFouced(Control control)
        {
            if (_ableEdit)
                return;
            // The lookup uses the name set in UnableFouced, and the type check makes sure only
            // that mask panel is removed.
            Control ctro = control.Controls[keyName];
            if (ctro != null && ctro is OpacityPanelPos)
            {
                control.Controls.Remove(ctro);
            }
        }

        /// <summary>
        /// 设置TAB是否可以获得焦点
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="enable">是否可用</param>
        private void SetTabStop(Control control,bool enable)
        {
        }
        #endregion

    }
}
