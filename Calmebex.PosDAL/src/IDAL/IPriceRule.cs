using System.Data;
namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Price lookups by product, unit, customer and card.
    /// </summary>
    public interface IPriceRule
    {
        /// <summary>
        /// 通过传入 商品编号，用户编号，vip卡编号，商品计量单位编号获取价格
        /// </summary>
        /// <param name="pid">商品编号</param>
        /// <param name="eid">用户编号</param>
        /// <param name="vipcard">VIP卡编号</param>
        /// <param name="unitid">计量单位编号</param>
        /// <returns></returns>
        DataRow GetRowPrice(string pid, string eid, string vipcard, string unitid, string unitrate, bool IsCombinePrice, string itemid, string iscombined, int bid);

        /// <summary>
        /// 获取指定商品的零售价
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        decimal GetRowStypePrice(string pid, string unitid, bool isstypeprice, string preprice);
        /// <summary>
        /// The same price, looked up without a unit id.
        /// </summary>
        decimal GetRowStypePrice(string pid, bool isstypeprice, string preprice);

        /// <summary>
        /// 获取指定计价商品的计价价格
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        decimal GetRowWeightPrice(string pid, bool isstypeprice, string preprice);
        /// <summary>
        /// The same weighed price, for a given unit id.
        /// </summary>
        decimal GetRowWeightPrice(string pid, string unitid, bool isstypeprice, string preprice);
    }
}
