using System.Collections.Generic;
using System.Data;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Drawer clearing for an employee: finding out whether it is already done, collecting the
    /// totals, and saving the clearing record.
    /// </summary>
    public interface IClearPosService
    {

        /// <summary>
        /// 是否完成付款
        /// </summary>
        /// <returns></returns>
        bool IsFinishOutMoney();
        
        /// <summary>
        /// 根据员工ID获取清机信息，当EID=0时，取所有员工的清机信息
        /// </summary>
        /// <param name="EID"></param>
        /// <returns></returns>
        ClearPosEntity GetClearPosData(int EID);

        /// <summary>
        /// 根据查询条件获取清机信息
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        List<ClearPosEntity> GetClearPosData(Dictionary<string, string> queryParameter);


        /// <summary>
        /// 根据EID获取主账号余额统计
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        List<BillAccout> GetAccountMoney(int eid, string startTime);

        /// <summary>
        /// 查询当前用户是否已清机
        /// </summary>
        /// <param name="EID"></param>
        /// <returns></returns>
        bool IsClearOver(int EID);

        /// <summary>
        /// 获取清机单号
        /// </summary>
        /// <param name="EID"></param>
        /// <returns></returns>
        string GetClearID(int EID);

        /// <summary>
        /// 获取上次清机时间
        /// </summary>
        /// <param name="EID"></param>
        /// <returns></returns>
        string GetClearStartTime(int EID);


        /// <summary>
        /// 获取POSCashDetail表中的数据总和（收银差异）EID=0获取所有账号
        /// </summary>
        /// <param name="EID"></param>
        /// <returns></returns>
        DataTable GetTotalMoney(int EID, string starttime);


        /// <summary>
        /// Money put into the drawer since the start time; an EID of 0 follows the all-employees
        /// rule of GetClearPosData.
        /// </summary>
        decimal GetInMoney(int EID, string starttime);

        /// <summary>
        /// Money taken out of the drawer since the start time; read it next to GetInMoney so both
        /// cover the same window.
        /// </summary>
        decimal GetOutMoney(int EID, string starttime);

        /// <summary>
        /// Saves the clearing record under the clearing number id, normally the one GetClearID
        /// returned for the same employee.
        /// </summary>
        bool SavePosClearInfo(ClearPosEntity data, string id);
    }
}
