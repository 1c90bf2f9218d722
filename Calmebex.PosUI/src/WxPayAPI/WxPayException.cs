/*
 * Exception type that carries only a message string, passed straight to System.Exception.
 */
using System;

namespace WxPayAPI
{
    using System;
    using System.Security.Permissions;

    /// <summary>
    /// 微信支付类异常
    /// </summary>
    public class WxPayException : System.Exception
    {
        public WxPayException(string msg)
            : base(msg)
        {
        }
    }

}
