/*
 * Holds a plugin's server and client assembly names, with Check rejecting either one when it is
 * null or empty.
 */
namespace Galbenia.Web.SilverlightPlugin.Models
{
    using System;

    public sealed class Plugin
    {
        /// <summary>
        /// 服务端程序集。
        /// </summary>
        public string ServerAssembly { get; set; }

        /// <summary>
        /// 客户端程序集。
        /// </summary>
        public string ClientAssembly { get; set; }

        /// <summary>
        /// Throws InvalidOperationException for the first missing value, checking ServerAssembly
        /// before ClientAssembly.
        /// </summary>
        internal void Check()
        {
            if (string.IsNullOrEmpty(ServerAssembly))
                throw new InvalidOperationException("插件没有指定服务端程序集属性 ServerAssembly");
            if (string.IsNullOrEmpty(ClientAssembly))
                throw new InvalidOperationException("插件没有指定客户端程序集属性 ClientAssembly");
        }
    }
}
