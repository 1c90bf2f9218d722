/*
 * Returns the product shortcut key configuration as one table, with no filter.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IPtypeShortCutService
    {
        //获取快捷键配置信息
        DataTable GetPtypeShortCutConfig();
    }
}
