/*
 * Looks up the flow-number configuration used for bill numbers, keyed by till code.
 */
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    public interface IPosFlowNoConfigService
    {
        PosFlowNoConfigModel GetFlowNoConfig(string posCode);
    }
}
