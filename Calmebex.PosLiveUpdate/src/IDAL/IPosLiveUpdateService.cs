/*
 * Defines the database side of a live update: running update SQL on the local and listening
 * databases, and reading or changing the stored POS version, suffix and version number.
 */
namespace Calmebex.PosLiveUpdate.IDAL
{
	public interface IPosLiveUpdateService
	{
        /// <summary>
        /// 执行更新sql
        /// </summary>
        /// <param name="updateSql">更新sql</param>
        bool UpdateSql(string updateSql);

        /// <summary>
        /// 执行更新侦听区sql
        /// </summary>
        /// <param name="updateSql">更新sql</param>
        bool UpdateMasterSql(string updateSql);

        /// <summary>
        /// 修改本地数据库内的POS版本号
        /// </summary>
        bool UpdateDBVersion(string newPosVersion, string newPosVersionSuffix);

        string GetDBPosVersion();

        string GetDBPosVersionSuffix();

        int GetDBPosVersionNum();

        bool UpdateLocalPosVerNum(string PosVerNum);
        
    }
}
