using Calmebex.PosModel;
using System.Collections.Generic;
using System.Data;
namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Records cash differences for this till.
    /// </summary>
    public interface IPosCashDetailService
    {
        /// <summary>
        /// 向POSCashDetail表中插入数据
        /// </summary>
        /// <param name="posCashDetail"></param>
        void AddPosCashDetail(PosCashDetail posCashDetail);

        /// <summary>
        /// 获取POSCashDetail表中的数据总和（收银差异）
        /// </summary>
        /// <returns></returns>
        decimal GetPosCashDetailSumTotal();

        /// <summary>
        /// 查询参数化收银差异
        /// </summary>
        /// <param name="parm">0:atypeid，1:Total，2:datetime</param>
        /// <returns></returns>
        DataTable GetCashDetail(Dictionary<string, string> parm);
    }
}
