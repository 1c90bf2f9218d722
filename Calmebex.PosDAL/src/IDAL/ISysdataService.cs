/*
 * Returns system data as one table, with no parameters to narrow it.
 */
using System.Data;


namespace Calmebex.PosDAL.IDAL
{
    public interface ISysdataService
    {
        DataTable GetData();
    }
}
