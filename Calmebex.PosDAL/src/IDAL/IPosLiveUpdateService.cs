namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Database updates: running update scripts and keeping version numbers.
    /// </summary>
    public interface IPosLiveUpdateService
    {
        /// <summary>
        /// Runs the given update script and reports whether it succeeded.
        /// </summary>
        bool UpdateSql(string updateSql);
        /// <summary>
        /// Sets the stored database version.
        /// </summary>
        bool UpdateDBVersion(string version);
        string GetDBPosVersion();
        string GetDBPosVersionSuffix();
        string GetDBPosLiveUpdate();
        bool UpdateDBPosLiveUpdate(string newVersion);
        void UpdateIsNewUpdate();
        int GetPosUpdateNumber();
        void InitPosVerNum();

        /// <summary>
        /// Runs the given update script on the master database and reports whether it succeeded.
        /// </summary>
        bool UpdateMasterSql(string updateSql);
        /// <summary>
        /// Sets the POS version and version suffix kept in the master database.
        /// </summary>
        bool UpdateDBVersion(string newPosVersion, string newPosVersionSuffix);

    }
}
