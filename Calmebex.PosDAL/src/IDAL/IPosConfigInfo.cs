/*
 * Reads the till configuration: one settings row, the column layout for each till, and pay types.
 */
using System.Data;
namespace Calmebex.PosDAL.IDAL
{
    public interface IPosConfigInfo
    {
        DataRow GetRowData();
        DataTable GetPosColumnConfig(int posid);
        DataTable GetPosPayType();
    }
}
