/*
 * Saves a proxy configuration model and reads a single one back.
 */
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    public interface IProxyConfigService
    {
        void Save(ProxyModel config);
        ProxyModel GetProxyConfig();
    }
}
