using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Reads a spend-over money-off promotion; it has no detail-row method.
    /// </summary>
    public interface IEnoughMinusTotalShowService
    {
        /// <summary>
        /// 通过促销表编号获取促销表数据
        /// </summary>
        /// <param name="promoid">促销表编号</param>
        /// <returns>包含促销表数据的dataRow</returns>
        DataRow GetPromoIndexData(string promoid);
        /// <summary>
        /// 通过商品编号查询商品名称
        /// </summary>
        /// <param name="pid">商品编号</param>
        /// <returns></returns>
        DataRow GetPtypeInfo(string pid);
    }
}
