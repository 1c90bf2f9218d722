/*
 * Forwards cash drawer queries and additions to the IPosCashFlowService, which the factory creates
 * once. The total, the current record and each addition therefore all go through the same service
 * instance.
 */
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 钱箱现金（PosCashFlow）
    /// </summary>
    public static class PosCashFlowManager
    {
        private static IPosCashFlowService service = AbstractDALFactory<IPosCashFlowService>.ChooseFactory();

        /// <summary>
        /// 钱箱现金合计
        /// </summary>
        public static decimal GetPosCashFlowTotal()
        {
            return service.GetPosCashFlowTotal();
        }

        /// <summary>
        /// 当前钱箱现金
        /// </summary>
        public static PosCashFlow GetCurrentPosCash()
        {
            return service.GetCurrentPosCash();
        }

        /// <summary>
        /// 当天钱箱现金加上一笔（入款为正、出款为负），当天还没有记录时新增一条
        /// </summary>
        public static void AddPosCashFlow(PosCashFlow posCashFlow)
        {
            service.AddPosCashFlow(posCashFlow);
        }
    }
}
