/*
 * Forwards header lookups for near-expiry discount promotions to a data service that the factory
 * creates once, on first use.
 */
using System.Data;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 临期商品折扣促销方案显示
    /// </summary>
    public class GoodsNearOutDateDiscountShowManager
    {
        private static IGoodsNearOutDateDiscountShowService Service = AbstractDALFactory<IGoodsNearOutDateDiscountShowService>.ChooseFactory();

        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }
    }
}
