/*
 * Holds proxy server settings; Port is an int with no range check, and the credential fields are
 * plain strings.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 代理服务器设置（ProxyConfig）
    /// </summary>
    public class ProxyModel
    {
        public string Address { get; set; }
        public int Port { get; set; }
        public string UserName { get; set; }
        public string PassWord { get; set; }
        public string Domain { get; set; }
    }
}
