/*
 * Reads one promotion's index row and its full detail table by promotion id.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IBuyOverMinusTotalShowService
    {
        DataRow GetPromoIndexData(string promoid);
        DataTable GetPromoDetailData(string promoid);
    }

}
