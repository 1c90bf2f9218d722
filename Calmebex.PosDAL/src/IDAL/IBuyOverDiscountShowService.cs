/*
 * Declares lookups for a promotion's header row and its detail rows for a given money total.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
   public interface IBuyOverDiscountShowService
    {
        DataRow GetPromoIndexData(string promoid);
        DataTable GetPromoDetailData(string promoid, decimal totalmoney);
    }
}
