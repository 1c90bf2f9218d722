/*
 * Updates, adds and deletes old till sync records; every call except the delete takes a SyncModel.
 */
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    public interface ISyncModelService
    {
        //更新pos同步数据
        void SysncPosData(SyncModel Model);
        //同步pos数据
        void AddSyncPosData(SyncModel Model);

        //删除旧记录
        void DeleteOldData();
    }
}
