using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Reads a discount promotion for goods close to their expiry date.
    /// </summary>
    public interface IGoodsNearOutDateDiscountShowService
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
        DataTable GetPromoDetailData(string promoid);
    }
}
