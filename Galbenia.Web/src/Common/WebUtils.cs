/*
 * Provides web helpers. It builds the application root path and resolves "~/" URLs against it,
 * escapes and unescapes strings in a percent-encoded form, and writes error and shutdown records
 * to the log. LogApplicationError and LogError read the request from HttpContext.Current.
 * LogApplicationEnd reads non-public HttpRuntime fields by reflection, and StopMonitorDataDirs
 * reaches into the runtime's file change monitor to call a non-public stop method.
 */
using System;
using System.Reflection;
using System.Text;
using System.Web;
using Galbenia.Logging;

namespace Galbenia.Web.Common
{
    /// <summary>
    /// Web 相关的辅助方法
    /// </summary>
    public static class WebUtils
    {
        private const string cRoot = "/";

        /// <summary>
        /// 应用程序根路径，以“/”结尾
        /// </summary>
        public static string AppRootPath
        {
            get
            {
                string path = HttpRuntime.AppDomainAppVirtualPath;
                // The root virtual path "/" already ends in a slash and is returned as it is; any
                // other path such as "/shop" gets a slash appended, giving "/shop/".
                return cRoot.Equals(path) ? path : path + cRoot;
            }
        }

        public static string Escape(string str)
        {
            if (str == null)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                int code = ch;
                // Characters above 127 become "%u" plus four uppercase hex digits, so 'é' (233)
                // turns into "%u00E9". ASCII letters, digits and - _ / \ . are kept, and every
                // other ASCII character goes through Uri.HexEscape, so a space becomes "%20".
                if (code > 127)
                    sb.Append("%u").Append(code.ToString("X4"));
                else if (char.IsLetterOrDigit(ch) || ch == '-' || ch == '_' || ch == '/' || ch == '\\' || ch == '.')
                    sb.Append(ch);
                else
                    sb.Append(Uri.HexEscape(ch));
            }
            return sb.ToString();
        }

        public static string Unescape(string str)
        {
            if (str == null)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            int length = str.Length;
            int index = 0;
            // Only two-digit "%XX" sequences recognised by Uri.IsHexEncoding are decoded, with
            // HexUnescape moving index past all three characters; everything else, including a
            // "%u" prefix, is copied one character at a time.
            while (index != length)
            {
                if (Uri.IsHexEncoding(str, index))
                    sb.Append(Uri.HexUnescape(str, ref index));
                else
                    sb.Append(str[index++]);
            }
            return sb.ToString();
        }

        internal static string ConvertUrl(string url, string rootPath)
        {
            if (url != null)
            {
                url = url.Trim();
                // Only URLs starting with "~/" are rewritten. With AppRootPath "/shop/", rootPath
                // "res/" and url " ~/img/a.png ", the result is "/shop/res/img/a.png"; other URLs
                // come back trimmed, and null comes back as null.
                if (url.StartsWith("~/"))
                {
                    return AppRootPath + rootPath + url.Substring(2);
                }
            }
            return url;
        }

        public static string ConvertUrl(string url)
        {
            // A null rootPath adds nothing to the concatenation, so "~/a.aspx" maps directly under
            // the application root.
            return ConvertUrl(url, null);
        }

        public static void LogError(string message, Exception ex)
        {
            // Needs a current HttpContext, because its request is passed on together with the
            // message and the exception.
            InternalUtils.LogError(message, ex, HttpContext.Current.Request);
        }

        public static void LogApplicationError()
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
                return;

            Exception error = context.Error;
            // Unwraps the page framework's wrapper exception so the log shows the exception
            // actually thrown by page code.
            if (error is HttpUnhandledException && error.InnerException != null)
                error = error.InnerException;

            //404 错误不记录异常详情
            Exception logged = error;
            // A 404 is logged by URL and message only, without the exception object and its stack
            // trace.
            if (error is HttpException && ((HttpException)error).GetHttpCode() == 404)
            {
                logged = null;
            }
            Log.Error(context.Request.RawUrl + " 出错：" + error.Message, logged);
        }

        public static void LogApplicationEnd()
        {
            // Reads the non-public static runtime instance; when it is absent, nothing is logged.
            HttpRuntime runtime = (HttpRuntime)typeof(HttpRuntime).InvokeMember("_theRuntime",
                BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetField, null, null, null);
            if (runtime == null)
                return;

            string shutDownMessage = (string)runtime.GetType().InvokeMember("_shutDownMessage",
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField, null, runtime, null);
            string shutDownStack = (string)runtime.GetType().InvokeMember("_shutDownStack",
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField, null, runtime, null);
            // Logs the runtime's recorded shutdown reason and shutdown stack, separated by a line
            // break, under the "[AE]" tag.
            string message = string.Format("[AE] {0}\r\n{1}", shutDownMessage, shutDownStack);
            Log.Info(message);
        }

        public static void StopMonitorDataDirs()
        {
            // Each reflected member is looked up by name, so if any one is missing, the resulting
            // exception lands in the catch below and is logged instead of reaching the caller.
            try
            {
                PropertyInfo monitorProperty = typeof(HttpRuntime).GetProperty("FileChangesMonitor",
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                object monitor = monitorProperty.GetValue(null, null);
                FieldInfo dirsField = monitor.GetType().GetField("_dirMonSubdirs",
                    BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
                object dirs = dirsField.GetValue(monitor);
                MethodInfo stopMethod = dirs.GetType().GetMethod("StopMonitoring",
                    BindingFlags.Instance | BindingFlags.NonPublic);
                stopMethod.Invoke(dirs, new object[0]);
                Log.Info("[AS] StopMonitorDataDirs 成功");
            }
            catch (Exception ex)
            {
                Log.Error("[AS] StopMonitorDataDirs 失败", ex);
            }
        }
    }
}
