/*
 * Reads the till's system data and its normal configuration, saves that configuration from a
 * model, and returns the till id.
 */
using System.Data;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    public interface IPosComSysdataService
    {
        DataTable GetPosComSysdata();
        DataTable GetNormalConfigInfo();
        bool SaveNormalConfigInfo(PosComSysSataMD config);
        string GetPosID();
    }
}
