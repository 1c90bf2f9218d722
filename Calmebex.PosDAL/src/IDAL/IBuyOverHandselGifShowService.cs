/*
 * Reads one promotion's index row by id and its detail table, narrowed by a where string.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IBuyOverHandselGifShowService
    {
        DataRow GetPromoIndexData(string promoid);
        DataTable GetPromoDetailData(string promoid, string where);
    }

}
