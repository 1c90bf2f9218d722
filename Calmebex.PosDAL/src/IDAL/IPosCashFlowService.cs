using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Records the cash flow of the till and the cashier on duty.
    /// </summary>
    public interface IPosCashFlowService
    {
        /// <summary>
        /// 向POSCashFlow表中插入数据
        /// </summary>
        /// <param name="posCashFlow"></param>
        void AddPosCashFlow(PosCashFlow posCashFlow);

        /// <summary>
        /// 更新POSCashFlow表中数据
        /// </summary>
        /// <param name="posCashFlow"></param>
        void UpdatePosCashFlow(PosCashFlow posCashFlow);

        /// <summary>
        /// 获取PosCashFlow中所有数据总和（POS机总收银额）
        /// </summary>
        /// <returns></returns>
        decimal GetPosCashFlowTotal();

        /// <summary>
        /// 获取POSCashFlow中数据的记录数
        /// </summary>
        /// <returns></returns>
        int GetPosCashFlowCount();

        /// <summary>
        /// 获取POSCashFlow中当前的收银员
        /// </summary>
        /// <returns></returns>
        PosCashFlow GetCurrentPosCash();
    }
}
