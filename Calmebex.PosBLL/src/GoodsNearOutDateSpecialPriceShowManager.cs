/*
 * Passes a promotion ID to a directly created near-expiry special-price service and returns its
 * header row or detail table unchanged, without the DAL factory.
 */
using System.Data;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.Sqllit;
using Calmebex.PosModel;

namespace Calmebex.PosBLL
{
    public class GoodsNearOutDateSpecialPriceShowManager
    {
        private static IGoodsNearOutDateSpecialPriceService Service = new GoodsNearOutDateSpecialPriceShowService();  

        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        public static DataTable GetPromoDetailData(string promoid)
        {
            return Service.GetPromoDetailData(promoid);
        }
    }
}
