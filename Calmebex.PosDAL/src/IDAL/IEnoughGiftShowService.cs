using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Reads a spend-over gift promotion, plus product names for the gifts.
    /// </summary>
    public interface IEnoughGiftShowService
    {
        /// <summary>
        /// 通过促销表编号获取促销表数据
        /// </summary>
        /// <param name="promoid">促销表编号</param>
        /// <returns>包含促销表数据的dataRow</returns>
        DataRow GetPromoIndexData(string promoid);
        /// <summary>
        /// 通过促销表编号获取促销详细表数据
        /// </summary>
        /// <param name="promoid">促销表编号</param>
        /// <returns>包含促销详细表数据的dataTable</returns>
        DataTable GetPromoDetailData(string promoid, string where);
        /// <summary>
        /// 通过商品编号查询商品名称
        /// </summary>
        /// <param name="pid">商品编号</param>
        /// <returns>商品名称</returns>
        DataRow GetPtypeInfo(string pid);
    }
}
