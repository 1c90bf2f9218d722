/*
 * Stores membership card recharge records and totals them by staff id and time. Add inserts the
 * record and, on the same connection, adds its CheckOutMoney to today's poscashflow cash total.
 * Query, getVipCardCheckOutMoney and getVipCardPerMoney read records or sums after a start time
 * for one eid.
 */
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 会员卡数据服务类
    /// </summary>
    public class VipCardRechargeRecordService : IVipCardRechargeRecordService
    {
        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public bool Add(VipCardRechargeRecord record)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                dBHelper.AddParameter("@PaySTyle", record.PaySTyle);
                dBHelper.AddParameter("@CheckOutMoney", record.CheckOutMoney);
                dBHelper.AddParameter("@ChargeMoney", record.ChargeMoney);
                dBHelper.AddParameter("@ChargeTime", record.ChargeTime);
                dBHelper.AddParameter("@VipCardCode", record.VipCardCode);
                dBHelper.AddParameter("@PreMoney", record.PreMoney);
                dBHelper.AddParameter("@EID", record.Eid);
                // The insert uses the seven parameters bound above, with ChargeMoney and
                // CheckOutMoney kept as separate amounts.
                var res1 = dBHelper.ExecuteNonQuerySQL("insert into VipCardRechargeRecord(PaySTyle,ChargeMoney,CheckOutMoney,ChargeTime,VipCardCode,PreMoney,Eid) values(@PaySTyle,@ChargeMoney,@CheckOutMoney,@ChargeTime,@VipCardCode,@PreMoney,@Eid)");
                #region 增加现金流水
                //需要将会员充值行为，归集到现金流水表里
                string zjtsql = string.Format("update poscashflow set cashtotal = Round(cashtotal+{0},2) where flowdate='{1}'", record.CheckOutMoney, DateTime.Now.ToString("yyyy-MM-dd"));
                // CheckOutMoney is added to the cashtotal of the poscashflow row whose flowdate is
                // today's yyyy-MM-dd, rounded to 2 decimals; for example, 100.50 plus 20 gives
                // 120.50. If no row has today's date, nothing is updated.
                var res2 = dBHelper.ExecuteNonQuerySQL(zjtsql);
                #endregion
                // True only when the two results add up to at least 2, e.g. 1 inserted record plus
                // 1 updated cash-flow row; if today's cash-flow row is missing, the method returns
                // false even though the record was inserted.
                return res1 + res2 >= 2;
            }
        }
        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="eid">平台的ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public List<VipCardRechargeRecord> Query(int eid, DateTime startTime, DateTime endTime)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                dBHelper.AddParameter("@StartTime", startTime);
                dBHelper.AddParameter("@EndTime", endTime);
                dBHelper.AddParameter("@Eid", eid);
                // The time window excludes startTime and includes endTime.
                var records = dBHelper.ExecuteDataTable("select * from VipCardRechargeRecord where chargetime>@starttime and chargetime <=@endtime and eid=@eid");
                // Rows are mapped to VipCardRechargeRecord objects by ModelHelper.
                return ModelHelper.CreateModelCollection<VipCardRechargeRecord>(records);
            }
        }
        /// <summary>
        /// 查询会员卡充值总金额
        /// </summary>
        /// <param name="eid">平台的ID</param>
        /// <param name="startTime">开始时间</param>
        /// <returns></returns>
        public decimal getVipCardCheckOutMoney(int eid, DateTime startTime)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                dBHelper.AddParameter("@StartTime", startTime);
                dBHelper.AddParameter("@Eid", eid);
                // Sums CheckOutMoney for this eid's recharges strictly after startTime, with no
                // upper bound.
                var records = dBHelper.ExecuteFirstRowSQL("select sum(CheckOutMoney) as checkoutmoney from VipCardRechargeRecord where chargetime>@starttime and eid=@eid");
                // SUM over no rows is NULL, so both a missing row and DBNull give 0.
                if (records == null || records["checkoutmoney"] == DBNull.Value)
                    return new decimal(0);
                return Convert.ToDecimal(records["checkoutmoney"]);
            }
        }
        /// <summary>
        /// Sums premoney from vipchargeindex for this eid's bills dated strictly after startTime;
        /// like the checkout total, it returns 0 when nothing matches.
        /// </summary>
        public decimal getVipCardPerMoney(int eid, DateTime startTime)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                dBHelper.AddParameter("@StartTime", startTime);
                dBHelper.AddParameter("@Eid", eid);
                var records = dBHelper.ExecuteFirstRowSQL(@"SELECT
	sum(premoney) as premoney
FROM
	vipchargeindex
WHERE
	billdate > @starttime and eid=@eid");
                if (records == null || records["premoney"] == DBNull.Value)
                    return new decimal(0);
                return Convert.ToDecimal(records["premoney"]);
            }
        }
    }
}
