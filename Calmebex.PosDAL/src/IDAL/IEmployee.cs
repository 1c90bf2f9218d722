using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Employee and salesperson lookups.
    /// </summary>
    public interface IEmployee
    {
        /// <summary>
        /// All users.
        /// </summary>
        DataTable GetAllUser();
        /// <summary>
        /// All employees who can sell.
        /// </summary>
        DataTable GetAllSaleEmployee();
        /// <summary>
        /// 获取导购员列表
        /// </summary>
        /// <param name="strFilter"></param>
        /// <returns></returns>
        DataTable GetSaleManWithCondition(string strFilter);
        /// <summary>
        /// 获取eid的Fullname
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="iflogin">默认为false，如果为true：只查询user表eid</param>
        /// <returns></returns>
        DataRow GetEmployeeFullNameWithEID(int eid, bool iflogin = false);
    }
}
