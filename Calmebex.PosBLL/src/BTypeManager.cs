/*
 * Exposes one static lookup that passes a key to a shared BTypeService instance and returns its
 * DataTable unchanged, with no caching or reshaping.
 */
namespace Calmebex.PosBLL
{
    using System.Data;
    using Calmebex.PosDAL.IDAL;
    using Calmebex.PosDAL;
    using Calmebex.PosModel;
    using Calmebex.AppUtils;
    using Calmebex.PosDAL.Sqllit;

    /// <summary>
    /// 单据类型管理
    /// </summary>
    public static class BTypeManager
    {
        private static readonly BTypeService Service = new BTypeService();

        public static DataTable Get(string key)
        {
            return Service.Get(key);
        }
    }
}
