/*
 * Returns the month-end configuration for one year and month pair.
 */
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    public interface IPosMonthEndConfigService
    {
        PosMonthEndConfig GetPosMonthEndConfig(int year, int month);
    }
}
