using Calmebex.PosModel;
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Payment methods used when one bill is paid several ways.
    /// </summary>
    public interface IMultAccountPayService
    {
        /// <summary>
        /// 获取付款方式项数据
        /// </summary>
        /// <returns>返回带有付款方式项信息的DataTable</returns>
        DataTable GetAcItemsDataSource();
        /// <summary>
        /// 通过付款方式ID获取付款方式名称
        /// </summary>
        /// <param name="atypeid">付款方式编号</param>
        /// <returns>付款方式名称</returns>
        string GetAtypeName(int atypeid);
    }
}
