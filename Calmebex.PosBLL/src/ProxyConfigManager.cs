/*
 * Saves and reads proxy settings through a factory-picked service and builds an IWebProxy from the
 * stored address, port and credentials.
 */
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL;
using Calmebex.PosModel;
using System.Net;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 代理配置管理
    /// </summary>
    public static class ProxyConfigManager
    {
        private static IProxyConfigService  Service = PosDAL.DALFactory.AbstractDALFactory<IProxyConfigService>.ChooseFactory();
        /// <summary>
        /// 保存代理设置
        /// </summary>
        /// <param name="model"></param>
        public static void Save(ProxyModel model)
        {
            // A port of 0 is replaced by 80 on the caller's model before it is saved.
            if (model.Port == 0) model.Port = 80;
            Service.Save(model);
            RegisterWebProxy();
        }
        /// <summary>
        /// 获取系统使用的WebProxy对象
        /// </summary>
        /// <returns></returns>
        public static IWebProxy GetWebProxy()
        {
            var ps = GetProxyConfig();
            // A missing configuration or an empty address returns null, meaning no proxy is used.
            if (ps == null || string.IsNullOrEmpty(ps.Address))
            {
                return null;
            }
            // Address and port are joined as "address:port". false means local addresses are not
            // bypassed and also go through the proxy.
            var proxy = new WebProxy(ps.Address + ":" + ps.Port.ToString(), false);
            // Credentials are attached when a user name or a domain is set; a password alone does
            // not set them.
            if (!string.IsNullOrEmpty(ps.UserName) || !string.IsNullOrEmpty(ps.Domain))
            {
                proxy.Credentials = new NetworkCredential(ps.UserName, ps.PassWord, ps.Domain);
            }
            return proxy;
        }
        /// <summary>
        /// 获取代理配置
        /// </summary>
        /// <returns></returns>
        public static ProxyModel GetProxyConfig()
        {
            return Service.GetProxyConfig();
        }

        public static void RegisterWebProxy()
        {
        }
    }
}
