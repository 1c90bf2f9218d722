/*
 * Passes promotion lookups for the buy-threshold gift scheme to a data service that the factory
 * creates once. Before returning the detail rows, it normalises their amount and quantity columns.
 */
namespace Calmebex.PosBLL
{
    using System.Data;
    using Calmebex.PosDAL.IDAL;
    using Calmebex.PosDAL.DALFactory;

    /// <summary>
    /// 买满赠促销方案显示
    /// </summary>
    public class BuyOverHandselGifShowManager
    {
        private static IBuyOverHandselGifShowService Service = AbstractDALFactory<IBuyOverHandselGifShowService>.ChooseFactory();

        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        public static DataTable GetPromoDetailData(string promoid, string where)
        {
            DataTable dt = Service.GetPromoDetailData(promoid, where);
            if (dt == null) return null;
            //转换数量金额精度
            foreach (DataRow row in dt.Rows)
            {
                // Rows are changed in place, and the table must have buytotal, othertotal and qty
                // columns or the indexer throws.
                row["buytotal"] = DigitUtils.ToTotal(row["buytotal"]);
                row["othertotal"] = DigitUtils.ToTotal(row["othertotal"]);
                row["qty"] = DigitUtils.ToQty(row["qty"]);
            }
            return dt;
        }
    }
}
