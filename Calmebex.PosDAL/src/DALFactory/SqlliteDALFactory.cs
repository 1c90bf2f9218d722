/*
 * Supplies the SQLite-backed implementation of every abstract Create method of the base factory,
 * and is what ChooseFactory returns when the configured database type is Sqllit. Each method
 * constructs a new service from the Sqllit namespace and returns it through its interface, so the
 * caller never names a concrete class. No instance is cached or shared here, so two calls give two
 * separate objects.
 */
using Calmebex.Enums;
using Calmebex.AppUtils;
using Calmebex.PosDAL.Sqllit;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.DALFactory
{
    internal class SqlliteDALFactory : AbstractDALFactory
    {
        /// <summary>
        /// Each override below follows one pattern: a new object per call, returned as the
        /// interface type. Swapping an implementation means changing only the class constructed
        /// here.
        /// </summary>
        internal override IPtypeService CreatePtypeService()
        {
            return new PtypeService();
        }



        internal override ILoginService CreateLoginService()
        {
            return new LoginService();
        }

        internal override ISysdataService CreateSysdataService()
        {
            return new SysdataService();
        }

        internal override ICommonUtilsService CreateCommonUtilsService()
        {
            return new CommonUtilsService();
        }

        internal override IPosSaleBillService CreatePosSaleBillService()
        {
            return new PosSaleBillService();
        }

        internal override IPosConfigInfo CreatePosConfigInfo()
        {
            return new PosConfigInfo();
        }

        internal override ITranQueryService CreateTranQueryService()
        {
            return new TranQueryService();
        }

        internal override IPosLiveUpdateService CreatePosLiveUpdateService()
        {
            return new PosLiveUpdateService();
        }

        internal override IPosCashFlowService CreatePosCashFlowService()
        {
            return new PosCashFlowService();
        }

        internal override IPosCashDetailService CreatePosCashDetailService()
        {
            return new PosCashDetailService();
        }

        internal override IClearPosService CreateClearPosService()
        {
            return new ClearPosService();
        }

        internal override ISyncModelService CreateSyncModelService()
        {
            return new SyncModelService();
        }

        /// <summary>
        /// The override keeps the base's CreatePosBillUpLoadServer name while building a
        /// PosBillUpLoadService, so renaming one side without the other breaks the override.
        /// </summary>
        internal override IPosBillUpLoadService CreatePosBillUpLoadServer()
        {
            return new PosBillUpLoadService();
        }

        internal override IPosComSysdataService CreatePosComSysdataService()
        {
            return new PosComSysdataService();
        }

        /// <summary>
        /// 促销方案公共处理类
        /// </summary>
        /// <returns></returns>
        internal override IPromoService CreatePromoService()
        {
            return new PromoService();
        }

        /// <summary>
        /// The promotion calculation and display services are created without constructor
        /// arguments, like every other service in this factory.
        /// </summary>
        internal override IBuyOverMinusTotalShowService CreateBuyOverMinusTotalShowService()
        {
            return new BuyOverMinusTotalShowService();
        }

        internal override IBuyOverHandselGifShowService CreateBuyOverHandselGifShowService()
        {
            return new BuyOverHandselGifShowService();
        }

        internal override IEnoughMinusTotalShowService CreateEnoughMinusTotalShowService()
        {
            return new EnoughMinusTotalShowService();
        }

        internal override IEnoughGiftShowService CreateEnoughGiftShowService()
        {
            return new EnoughGiftShowService();
        }
    }
}
