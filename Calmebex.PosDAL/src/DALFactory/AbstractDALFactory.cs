/*
 * Declares the abstract factory through which the data layer hands out its data-access services;
 * each Create method returns an interface, so callers depend only on the contract and never on the
 * storage engine. ChooseFactory is the entry point: it reads the configured database type and
 * returns the matching concrete factory, whose Create methods then build the service objects.
 * Adding a service means adding an abstract method here and overriding it in every concrete
 * factory, or those factories stop compiling.
 */
using Calmebex.PosDAL.IDAL;
using Calmebex.Enums;
using Calmebex.PosDAL.Sqllit;
using Calmebex.AppUtils;


namespace Calmebex.PosDAL.DALFactory
{
    internal abstract class AbstractDALFactory
    {
        internal abstract IPtypeService CreatePtypeService();

        internal abstract ILoginService CreateLoginService();
        /// <summary>
        /// 系统业务数据 同步接口
        /// </summary>
        /// <returns></returns>
        internal abstract ISysdataService CreateSysdataService();

        internal abstract ICommonUtilsService CreateCommonUtilsService();

        internal abstract IPosSaleBillService CreatePosSaleBillService();

        internal abstract IPosConfigInfo CreatePosConfigInfo();

        internal abstract ITranQueryService CreateTranQueryService();

        internal abstract IPosLiveUpdateService CreatePosLiveUpdateService();

        internal abstract IPosCashFlowService CreatePosCashFlowService();

        internal abstract IPosCashDetailService CreatePosCashDetailService();

        internal abstract IClearPosService CreateClearPosService();

        internal abstract ISyncModelService CreateSyncModelService();

        internal abstract IPosBillUpLoadService CreatePosBillUpLoadServer();

        internal abstract IPosComSysdataService CreatePosComSysdataService();

        /// <summary>
        /// 促销方案公共处理类
        /// </summary>
        /// <returns></returns>
        internal abstract IPromoService CreatePromoService();

        /// <summary>
        /// 买满减总计   计算类
        /// </summary>
        /// <returns></returns>
        internal abstract IBuyOverMinusTotalShowService CreateBuyOverMinusTotalShowService();

        /// <summary>
        /// 买满赠 B1商品买送 计算类
        /// </summary>
        /// <returns></returns>
        internal abstract IBuyOverHandselGifShowService CreateBuyOverHandselGifShowService();

        /// <summary>
        /// 买满减总计促销方案显示
        /// </summary>
        /// <returns></returns>
        internal abstract IEnoughMinusTotalShowService CreateEnoughMinusTotalShowService();

        /// <summary>
        /// 买满赠送促销方案显示
        /// </summary>
        /// <returns></returns>
        internal abstract IEnoughGiftShowService CreateEnoughGiftShowService();

        /// <summary>
        /// 选择数据访问工厂（目前只创建sqllit工厂）
        /// </summary>
        /// <returns></returns>
        internal static AbstractDALFactory ChooseFactory()
        {
            // The choice is made on every call from whatever Settings returns at that moment, and
            // no factory is cached here.
            DataBaseType db = Settings.DbTypeConfig; 
            AbstractDALFactory adf = null;

            switch (db)
            {
                case DataBaseType.Sqllit:
                    adf = new SqlliteDALFactory();
                    break;
                // Any database type other than Sqllit falls through here and leaves adf null.
                default:
                    break;
            }

            // For an unsupported database type callers receive null and must check for it before
            // calling a Create method, or they get a NullReferenceException.
            return adf;
        }
    }
}
