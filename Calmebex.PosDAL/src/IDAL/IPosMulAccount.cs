/*
 * Reads how bills were paid across several accounts. It returns all records, totals collected up
 * to a time, and payment lists for each bill, including payments already refunded on earlier
 * return bills.
 */
using Calmebex.DBUtility;
using Calmebex.PosModel;
using System;

using System.Collections.Generic;
using System.Data;
namespace Calmebex.PosDAL.IDAL
{
    public interface IPosMulAccount
    {
        List<PosMulAccount> GetData();
        /// <summary>
        /// 汇总付账账号
        /// </summary>
        /// <param name="now"></param>
        DataTable GetCollectData(DateTime now);
        /// <summary>
        /// Narrows the collected totals to the listed bill numbers.
        /// </summary>
        DataTable GetCollectDataByBills(DateTime now, List<int> numbers);
        /// <summary>
        /// This overload runs against the DBHelper passed in by the caller.
        /// </summary>
        DataTable GetCollectData(DateTime now, DBHelper db);
        /// <summary>
        /// 根据单据编号获取付账方式信息
        /// </summary>
        /// <param name="orderId">编号ID</param>
        /// <returns></returns>
        List<PosPayAccount> GetDataById(String orderId);
        /// <summary>
        /// 原单以前的退货单的付款（已退的金额）
        /// </summary>
        /// <param name="orderId">原单编号ID</param>
        List<PosPayAccount> GetBackDataById(String orderId);
    }
}
