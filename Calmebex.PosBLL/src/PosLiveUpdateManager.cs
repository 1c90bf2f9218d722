/*
 * Passes every version and upgrade operation straight to one IPosLiveUpdateService created by the
 * factory, adding no logic of its own. It covers reading the stored version, its suffix, the
 * update program version and the POS version number. It also runs upgrade scripts against the
 * local or the listening-area database and writes new version values and flags.
 */
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 程序版本和在线升级：版本号、升级程序版本、收银机版本序号记在侦听区 PosVersionData；
    /// 升级程序（PosLiveUpdate）用它执行升级脚本、写入新版本号。
    /// </summary>
    public static class PosLiveUpdateManager
    {
        private static IPosLiveUpdateService service = AbstractDALFactory<IPosLiveUpdateService>.ChooseFactory();

        /// <summary>
        /// 没有收银机版本序号时记为 1
        /// </summary>
        public static void InitPosVerNum()
        {
            service.InitPosVerNum();
        }

        public static string GetDBPosVersion()
        {
            return service.GetDBPosVersion();
        }

        public static string GetDBPosVersionSuffix()
        {
            return service.GetDBPosVersionSuffix();
        }

        /// <summary>
        /// 本地收银机版本序号
        /// </summary>
        public static int GetPosNumber()
        {
            // Delegates to GetPosUpdateNumber on the service, although the name here is shorter.
            return service.GetPosUpdateNumber();
        }

        /// <summary>
        /// 本地升级程序的版本
        /// </summary>
        public static string GetDBPosLiveUpdate()
        {
            return service.GetDBPosLiveUpdate();
        }

        public static bool UpdateDBPosLiveUpdate(string newVersion)
        {
            return service.UpdateDBPosLiveUpdate(newVersion);
        }

        /// <summary>
        /// 升级后第一次下载数据完成，清除账套的新升级标记
        /// </summary>
        public static void UpdateIsNewUpdate()
        {
            service.UpdateIsNewUpdate();
        }

        /// <summary>
        /// 在本地数据库执行升级脚本
        /// </summary>
        public static bool UpdateSql(string updateSql)
        {
            // The script text is passed through unchanged, and the service's success flag is
            // returned.
            return service.UpdateSql(updateSql);
        }

        /// <summary>
        /// 在侦听区数据库执行升级脚本
        /// </summary>
        public static bool UpdateMasterSql(string updateSql)
        {
            return service.UpdateMasterSql(updateSql);
        }

        /// <summary>
        /// 写入升级后的POS版本号
        /// </summary>
        public static bool UpdateDBVersion(string newPosVersion, string newPosVersionSuffix)
        {
            // The number and the suffix are written together in a single service call.
            return service.UpdateDBVersion(newPosVersion, newPosVersionSuffix);
        }
    }
}
