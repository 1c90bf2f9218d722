/*
 * Keeps the current ledger record, loaded from the IPosZTInfo service the first time CurrentLedger
 * is read and reused afterwards. The server address, database name, POS number and new-update flag
 * are all read through that cached record, so they reflect the last load. The remaining methods
 * pass data clearing, clear-time bookkeeping and password handling straight to the same service.
 */
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 当前账套（侦听区 masterForm 的 PosZTInfo 中在用的一条）：服务器地址、账套库、机号，以及本地数据清理。
    /// 账套第一次用到时读入，置 CurrentLedger 为 null 或调用 GetcurrentLedger 后重新读取。
    /// </summary>
    public static class MasterFormManager
    {
        private static IPosZTInfo ztInfoService = AbstractDALFactory<IPosZTInfo>.ChooseFactory();
        private static PosZTInfoModel currentLedger;

        /// <summary>
        /// 当前账套
        /// </summary>
        public static PosZTInfoModel CurrentLedger
        {
            get
            {
                // A null result is not cached, so the service is queried again on every read until
                // it returns a record.
                if (currentLedger == null)
                    currentLedger = ztInfoService.GetCurrentLedger();
                return currentLedger;
            }
            set { currentLedger = value; }
        }

        /// <summary>
        /// 重新读取当前账套
        /// </summary>
        public static void GetcurrentLedger()
        {
            // Replaces the cached record unconditionally, even with null.
            currentLedger = ztInfoService.GetCurrentLedger();
        }

        /// <summary>
        /// 服务器地址
        /// </summary>
        public static string ServiceUrl
        {
            get { return CurrentLedger.WebServiceUrl; }
        }

        /// <summary>
        /// 服务器上的账套数据库
        /// </summary>
        public static string DataBase
        {
            get { return CurrentLedger.ServerDbName; }
        }

        /// <summary>
        /// 本机POS号
        /// </summary>
        public static int PosId
        {
            get { return CurrentLedger.PosId; }
        }

        /// <summary>
        /// 本机仓库（POS配置）
        /// </summary>
        public static int KID
        {
            // Unlike the other values, this comes from PosConfigInfo rather than the ledger, so
            // reloading the ledger does not change it.
            get { return PosConfigInfo.KID; }
        }

        /// <summary>
        /// 1：程序升级后还没有下载过数据
        /// </summary>
        public static int IsNewUpdate
        {
            get { return CurrentLedger.IsNewUpdate; }
        }

        /// <summary>
        /// 清除多少天前已上传的数据
        /// </summary>
        public static bool DataClear(int days)
        {
            return ztInfoService.DataClear(days);
        }

        public static string GetLastClearTime()
        {
            return ztInfoService.GetLastClearTime();
        }

        public static void WriteLastClearTime()
        {
            ztInfoService.WriteLastClearTime();
        }

        /// <summary>
        /// 操作员（系统管理员）原密码是否正确
        /// </summary>
        public static bool ValidatePassword(Operator _operator)
        {
            return ztInfoService.ValidatePassword(_operator);
        }

        /// <summary>
        /// 修改操作员（系统管理员）密码
        /// </summary>
        public static void ModflyPassword(Operator _operator)
        {
            ztInfoService.ModflyPassword(_operator);
        }
    }
}
