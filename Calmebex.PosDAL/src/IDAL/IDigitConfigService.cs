/*
 * Returns the digit configuration settings as a single table, with no filter.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IDigitConfigService
    {
        DataTable GetDigitConfig();
    }
}
