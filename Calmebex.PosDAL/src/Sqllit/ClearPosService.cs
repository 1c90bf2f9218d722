/*
 * Reads and writes shift-handover (交接班) records kept in the PosClearBill table of a local SQLite
 * database. It also gathers the figures a handover needs from sale bills, multi-account payments,
 * coupon bills and cash in/out details, each limited to one employee and to records at or after a
 * shift start time. IsClearOver, GetClearID and GetClearStartTime look at the employee's
 * PosClearBill rows to find the open shift, its row ID and its start time. GetTotalMoney,
 * GetAccountMoney, GetInMoney and GetOutMoney collect money from that start time. SavePosClearInfo
 * then writes the totals into the row with that ID and marks it closed. Every method opens its own
 * DBHelper over Settings.DbConnectionString inside a using block, so no connection or parameter
 * state is shared between calls.
 */
using System;
using System.Collections.Generic;
using Calmebex.PosDAL.IDAL;
using Calmebex.DBUtility;
using Calmebex.PosModel;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.Enums;
using System.Text;

namespace Calmebex.PosDAL.Sqllit
{
    internal class ClearPosService : IClearPosService
    {
        /// <summary>
        /// Returns true only when today's PosCashFlow has at least one row with CashTotal equal to
        /// 0. The query selects the constant 1 and keeps at most one row, so any match gives a
        /// single cell holding 1.
        /// </summary>
        public bool IsFinishOutMoney()
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                // date('now','localtime') is the current local date, so a zero-total row from an earlier
                // day does not count.
                string sql = " SELECT 1 FROM PosCashFlow WHERE CashTotal=0 AND date(FlowDate)=date('now','localtime') ORDER BY FlowDate DESC LIMIT 1";
                DataTable tb = helper.ExecuteDataTable(sql);
                // A null table or an empty result both give false; the cell is compared as the
                // text "1", which is how the selected constant reads back.
                return tb != null && tb.Rows.Count > 0 && tb.Rows[0][0].ToString() == "1";
            }
        }
        #region 交接班
        /// <summary>
        /// Returns null when the employee has no handover rows at all. Otherwise it fills a
        /// ClearPosEntity from one row. Because of the LEFT JOIN, a missing PosloginUser row gives
        /// DBNull for FullName and usercode, which ToString turns into an empty string. The money
        /// columns go straight to Convert.ToDecimal, which throws on DBNull, so those columns must
        /// hold values.
        /// </summary>
        public ClearPosEntity GetClearPosData(int EID)
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                    string sql = @"SELECT a.eid,a.shift,a.starttime,a.endtime,a.inmoney,a.totalmoney,a.preferencemoney,a.totalinmoney,a.creditmoney
                                ,a.outmoney,a.differencemoney,a.isclear,b.FullName,b.usercode
                                ,a.CustomPay1Money,a.CustomPay2Money 
                             FROM PosClearBill a LEFT JOIN PosloginUser b ON a.EID=b.EID WHERE a.EID=@EID ORDER BY a.ID DESC ";
                helper.AddParameter("@EID", EID);
                DataTable dataTable = helper.ExecuteDataTable(sql);
                if (dataTable == null || dataTable.Rows.Count == 0)
                    return null;

                // If an employee has several handover rows, this takes the latest one (highest ID).
                DataRow row = dataTable.Rows[0];
                ClearPosEntity data = new ClearPosEntity();
                data.EID = Convert.ToInt32(row["eid"]);
                data.Usercode = row["usercode"].ToString();
                data.Employee = row["fullname"].ToString();
                data.Shift = row["shift"].ToString();
                data.StartTime = row["starttime"].ToString();
                data.EndTime = row["endtime"].ToString();
                data.InMoney = Convert.ToDecimal(row["inmoney"]);
                data.TotalMoney = Convert.ToDecimal(row["totalmoney"]);
                data.PreferenceMoney = Convert.ToDecimal(row["preferencemoney"]);
                data.TotalInMoney = Convert.ToDecimal(row["totalinmoney"]);
                data.CreditMoney = Convert.ToDecimal(row["creditmoney"]);
                data.OutMoney = Convert.ToDecimal(row["outmoney"]);
                data.DifferenceMoney = Convert.ToDecimal(row["differencemoney"]);
                // IsClear is 1 for a closed shift and 0 for an open one, matching the filters used
                // by IsClearOver and GetClearStartTime.
                data.IsClear = Convert.ToInt16(row["isclear"]);
                data.CustomPay1Money = Convert.ToDecimal(row["CustomPay1Money"]);
                data.CustomPay2Money = Convert.ToDecimal(row["CustomPay2Money"]);
                return data;
            }
        }

        /// <summary>
        /// Lists closed handovers whose shifts fall inside a day range, optionally narrowed by user
        /// code and employee name. The dictionary must contain all four keys UserCode, Employee,
        /// StartTime and EndTime, or its indexer throws KeyNotFoundException. Returns null rather
        /// than an empty list when nothing matches.
        /// </summary>
        public List<ClearPosEntity> GetClearPosData(Dictionary<string, string> queryParameter)
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                List<ClearPosEntity> list = new List<ClearPosEntity>();

                string usercode = queryParameter["UserCode"];
                string employee = queryParameter["Employee"];
                string starttime = queryParameter["StartTime"];
                string endTime = queryParameter["EndTime"];
                // A null or empty UserCode or Employee adds neither a parameter nor a condition,
                // so that filter is simply dropped. StartTime and EndTime are always bound because
                // the date condition is always part of the query.
                if (!string.IsNullOrEmpty(usercode))
                   helper.AddParameter("@UserCode", usercode);
                if (!string.IsNullOrEmpty(employee))
                    helper.AddParameter("@Employee", employee);
                helper.AddParameter("@StartTime", starttime);
                helper.AddParameter("@EndTime", endTime);

                StringBuilder sql = new StringBuilder();
                // Most payment columns are wrapped in IfNull(...,0) so that Convert.ToDecimal
                // always gets a number. jfpaymoney, VipCardChargeMoney and the coupon columns are
                // read raw and checked for DBNull in the loop.
                sql.Append(@"SELECT a.eid,a.shift,a.starttime,a.endtime,a.inmoney,a.totalmoney,a.preferencemoney,a.totalinmoney,a.creditmoney,a.outmoney,a.differencemoney,a.isclear,b.FullName,b.usercode,
                            IfNull(a.changeMoney,0) as changeMoney,IfNull(a.premoney,0) as premoney,IfNull(a.wxpaymoney,0) as wxpaymoney,a.jfpaymoney,IfNull(a.cashmoney,0) as cashmoney,IfNull(a.alipaymoney,0) as alipaymoney,IfNull(a.allinpaymoney,0) as allinpaymoney,IfNull(a.dealbtypemoney,0) as dealbtypemoney,IfNull(a.bankmoney,0) as bankmoney,IfNull(a.vipcardmoney,0) as vipcardmoney
                            ,IfNull(a.saveinczmoney,0) as saveinczmoney,IfNull(a.VipCardChargeMoney,0) as VipCardChargeMoney,a.CouponPayMoney,a.CouponOutMoney,a.CustomPay1Money,a.CustomPay2Money 
                        FROM PosClearBill a LEFT JOIN PosloginUser b ON a.EID=b.EID WHERE ");

                // Each optional condition ends in AND, so the next fragment can attach to it. The
                // WHERE clause is always completed by the date condition appended after them.
                if (!string.IsNullOrEmpty(usercode))
                    sql.Append(" b.UserCode=@UserCode AND ");

                if (!string.IsNullOrEmpty(employee))
                    sql.Append(" b.FullName=@Employee AND ");

                // date() drops the time part, so whole days are compared: a shift that starts at
                // any hour of the StartTime day and ends at any hour of the EndTime day is
                // included. IsClear=1 keeps open shifts out of the result.
                sql.Append(" date(a.StartTime)>=date(@StartTime) AND date(a.EndTime) <=date(@EndTime) AND IsClear=1 ");
                DataTable dataTable = helper.ExecuteDataTable(sql.ToString());
                if (dataTable == null || dataTable.Rows.Count == 0)
                    return null;

                // One entity per row, in the order the database returns them, since the query has
                // no ORDER BY.
                foreach (DataRow row in dataTable.Rows)
                {
                    ClearPosEntity data = new ClearPosEntity();
                    data.EID = Convert.ToInt32(row["eid"]);
                    data.Usercode = row["usercode"].ToString();
                    data.Employee = row["fullname"].ToString();
                    data.Shift = row["shift"].ToString();
                    data.StartTime = row["starttime"].ToString();
                    data.EndTime = row["endtime"].ToString();
                    data.InMoney = Convert.ToDecimal(row["inmoney"]);
                    data.TotalMoney = Convert.ToDecimal(row["totalmoney"]);
                    data.PreferenceMoney = Convert.ToDecimal(row["preferencemoney"]);
                    data.TotalInMoney = Convert.ToDecimal(row["totalinmoney"]);
                    data.CreditMoney = Convert.ToDecimal(row["creditmoney"]);
                    data.OutMoney = Convert.ToDecimal(row["outmoney"]);
                    data.DifferenceMoney = Convert.ToDecimal(row["differencemoney"]);
                    data.IsClear = Convert.ToInt16(row["isclear"]);
                    data.PreMoney= Convert.ToDecimal(row["premoney"]);
                    data.ChangeMoney = Convert.ToDecimal(row["changemoney"]);
                    data.DealBTypeMoney = Convert.ToDecimal(row["dealbtypemoney"]);
                    data.WxpayMoney = Convert.ToDecimal(row["wxpaymoney"]);
                    // jfpaymoney has no IfNull, so a NULL value leaves the default.
                    if (!(row["jfpaymoney"] is DBNull))
                        data.JFPayMoney = Convert.ToDecimal(row["jfpaymoney"]);
                    data.AlipayMoney = Convert.ToDecimal(row["alipaymoney"]);
                    data.AllInpayMoney = Convert.ToDecimal(row["allinpaymoney"]);
                    data.CashMoney = Convert.ToDecimal(row["cashmoney"]);
                    data.BankMoney = Convert.ToDecimal(row["bankmoney"]);
                    data.VipCardMoney = Convert.ToDecimal(row["vipcardmoney"]);
                    data.saveinczmoney= Convert.ToDecimal(row["saveinczmoney"]);
                    data.CustomPay1Money = Convert.ToDecimal(row["CustomPay1Money"]);
                    data.CustomPay2Money = Convert.ToDecimal(row["CustomPay2Money"]);
                    if (!(row["VipCardChargeMoney"] is DBNull)) //为空:代表没有使用会员卡
                    {
                        data.VipCardChargeMoney = Convert.ToDecimal(row["VipCardChargeMoney"]);
                    }
                    if (!(row["CouponPayMoney"] is DBNull)) //折价券支付
                    {
                        data.CouponPayMoney = Convert.ToDecimal(row["CouponPayMoney"]);
                    }
                    if (!(row["CouponOutMoney"] is DBNull)) //折价券发收
                    { 
                        data.CouponOutMoney = Convert.ToDecimal(row["CouponOutMoney"]);
                    }
                    list.Add(data);
                }
                return list;
            }
        }

        /// <summary>
        /// Returns true when the employee has no handover rows or the newest one (highest ID) has
        /// IsClear 1. False means the newest shift is still open.
        /// </summary>
        public bool IsClearOver(int EID)
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                string sql = "SELECT IsClear FROM PosClearBill WHERE EID=@EID ORDER BY ID DESC LIMIT 1";
                helper.AddParameter("@EID", EID);
                DataRow row = helper.ExecuteFirstRowSQL(sql);
                if (row == null) return true;
                return row["isclear"].ToString() == "1";
            }
        }

        /// <summary>
        /// Returns the ID of the employee's newest handover row as a string, or an empty string
        /// when there is none. SavePosClearInfo expects an ID of this kind.
        /// </summary>
        public string GetClearID(int EID)
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                string sql = "SELECT id FROM PosClearBill WHERE EID=@EID ORDER BY ID DESC LIMIT 1";
                helper.AddParameter("@EID", EID);
                DataRow row = helper.ExecuteFirstRowSQL(sql);
                if (row == null) return string.Empty;
                return row["id"].ToString();
            }
        }

        public string GetClearStartTime(int EID)
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                // The order is by ascending ID, so this returns the start time of the oldest row
                // that is still open, unlike the newest-row lookups above. It returns an empty
                // string when every row is closed or none exist.
                string sql = "SELECT StartTime FROM PosClearBill WHERE EID=@EID AND isclear=0 ORDER BY ID  LIMIT 1";
                helper.AddParameter("@EID", EID);
                DataRow row = helper.ExecuteFirstRowSQL(sql);
                if (row == null) return string.Empty;
                return row["starttime"].ToString();
            }
        }

        /// <summary>
        /// 获取总金额信息
        /// </summary>
        /// <param name="EID"></param>
        /// <param name="starttime"></param>
        /// <returns></returns>
        public DataTable GetTotalMoney(int EID, string starttime)
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                // Returns the raw non-draft sale bills for the employee, with their money columns
                // and Billtype, and leaves the summing to the caller. datetime() on both sides
                // makes billtime and the start time compare as times, not as plain text.
                string sql = @"SELECT
                Totalmoney,
                ChangeMoney,
                preferencemoney,
                totalinmoney,
                premoney,
                saveinczmoney,Billtype
                    FROM
                PosSaleBillIndex WHERE datetime(billtime)>= datetime(@starttime) AND EID=@EID AND draft=0";
                helper.AddParameter("@EID", EID);
                helper.AddParameter("@starttime", starttime);
                DataTable tb = helper.ExecuteDataTable(sql);
                return tb;
            }
        }

        /// <summary>
        /// 获取账户支付信息
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public List<BillAccout> GetAccountMoney(int eid, string startTime)
        {
            // Returns one BillAccout per payment line for the employee's sale bills and coupon
            // bills since the start time. Each line carries the bill type, amount, bill number and
            // a payment user code.
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                // The first UNION ALL branch joins sale bills to their PosMulAccount lines. A line
                // on a bank account whose PayStyle is none of the listed e-payment names is
                // relabelled 银行卡, and its UserCode comes from the PosPayType row whose FullName
                // equals the PayStyle. Lines with Comment '多账户' are all given PayStyle 银行卡 and
                // user code '10'. The second branch takes coupon bill payments and maps the
                // numeric PayStyle through the CASE to a user code. A NULL PayStyle counts as 0,
                // giving '10', and any unlisted number gives '700'.
                string strSql = $@"
                                SELECT billtype,atotal,billnumberid,usercode FROM PosSaleBillIndex A 
                                INNER JOIN (
	                                        SELECT CASE WHEN ifnull(B.IsBank,0)=1 AND IfNull(A.PayStyle,'')<>'支付宝' AND IfNull(A.PayStyle,'')<>'微信' AND IfNull(A.PayStyle,'')<>'积分收款' 
                                            AND IfNull(A.PayStyle,'')<>'易支付' THEN '银行卡' ELSE A.PaySTyle END AS PaySTyle,ATotal,BillNumberID,ppt.UserCode 
                                            FROM PosMulAccount A 
                                            LEFT JOIN Ac_Items B ON A.ATypeID=B.nId 
                                            LEFT JOIN PosPayType ppt ON A.PayStyle=ppt.FullName
                                            WHERE A.Comment<>'多账户'
                                            UNION ALL
                                            SELECT '银行卡' as PayStyle,Atotal,Billnumberid,'10' as UserCode
                                            FROM PosMulAccount A
                                            LEFT JOIN Ac_Items B ON A.ATypeID=B.nId 
                                            WHERE A.Comment='多账户'
                                ) B ON A.PosBillNumberID=B.BillNumberID  WHERE datetime(A.billtime)>= datetime(@starttime) AND A.EID=@EID AND draft=0
                               
                                UNION ALL

                                SELECT billtype,atotal,A.billnumberid,usercode FROM Coupon_BillIndex_Pos A 
                                INNER JOIN (
                                    SELECT money as atotal,billnumberid, Case ifnull(A.PayStyle,0) WHEN 0 then '10'
                                        when 2 then '5'
                                        when 3 then '6'
                                        when 7 then '8'
                                        when 9 then '10'
                                        when 10 then '9'
                                        when 13 then '998'
                                        when 14 then '999' 
                                        else '700'end usercode 
                                    FROM CouponBillMutAccount_Pos A 
                                    LEFT JOIN Ac_Items B ON A.ATypeID=B.nId 
                                ) B ON A.BillNumberID=B.BillNumberID  WHERE datetime(A.billtime)>= datetime(@starttime) AND A.EID=@EID ";
                // Both halves of the union use @EID and @starttime, so these two parameters serve
                // the whole statement.
                helper.AddParameter("@EID", eid);
                helper.AddParameter("@starttime", startTime);
                DataTable dt = helper.ExecuteDataTable(strSql);
                // The returned list is built from a reader over the same SQL text, mapped into
                // BillAccout objects by the helper.
                List<BillAccout> lst = helper.ReaderToList<BillAccout>(helper.ExecuteSQL1(strSql));
                return lst;

            }
        }


        /// <summary>
        /// 获取总入账
        /// </summary>
        /// <param name="EID"></param>
        /// <param name="starttime"></param>
        /// <returns></returns>
        public decimal GetInMoney(int EID, string starttime)
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                // Sums the TYPE=0 cash detail rows since the start time. CAST(total AS REAL) makes
                // text-stored totals add up as numbers, so "10.5" and "4.5" give 15, which becomes
                // 15m. GROUP BY EID means no matching rows yields no row at all, not a row with a
                // NULL sum.
                string sql = "SELECT SUM(CAST(total AS REAL)) AS total FROM PosCashDetail WHERE datetime(DateTime)>= datetime(@starttime) and TYPE=0 and EID=@EID GROUP BY EID;";
                helper.AddParameter("@EID", EID);
                helper.AddParameter("@starttime", starttime);
                DataRow row = helper.ExecuteFirstRowSQL(sql);
                // No row means no matching cash entries, so the total is 0.
                if (row == null)
                    return 0;
                return Convert.ToDecimal(row["total"]);
            }
        }

        /// <summary>
        /// 获取总出账
        /// </summary>
        /// <param name="EID"></param>
        /// <param name="starttime"></param>
        /// <returns></returns>
        public decimal GetOutMoney(int EID, string starttime)
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                // Same as GetInMoney but over TYPE=1 rows. With no matching rows the GROUP BY
                // yields no row, and the method returns 0.
                string sql = "SELECT SUM(CAST(total AS REAL)) AS total FROM PosCashDetail WHERE datetime(DateTime)>= datetime(@starttime) and TYPE=1 and EID=@EID GROUP BY EID;";
                helper.AddParameter("@EID", EID);
                helper.AddParameter("@starttime", starttime);
                DataRow row = helper.ExecuteFirstRowSQL(sql);
                if (row == null)
                    return 0;
                return Convert.ToDecimal(row["total"]);
            }
        }

        /// <summary>
        /// 对交接班实体类内容进行赋值保
        /// </summary>
        /// <param name="data"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool SavePosClearInfo(ClearPosEntity data, string id)
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                // Writes every total into the one PosClearBill row whose ID equals id and sets
                // IsClear to 1 in the same statement, which closes that shift.
                string sql = @" UPDATE PosClearBill 
                                SET    EndTime=@EndTime,
                                       InMoney=@InMoney,
                                       TotalMoney=@TotalMoney,
                                       PreferenceMoney=@PreferenceMoney,
                                       TotalInMoney=@TotalInMoney,
                                       OutMoney=@OutMoney,
                                       DifferenceMoney=@DifferenceMoney,
                                       IsClear=1,
                                       PreMoney=@PreMoney,
                                       ChangeMoney=@ChangeMoney,
                                       DealBTypeMoney=@DealBTypeMoney,
                                       VipCardMoney=@VipCardMoney,
                                       BankMoney=@BankMoney,
                                       CashMoney=@CashMoney,
                                       AlipayMoney=@AlipayMoney,
                                       WxPayMoney=@WxPayMoney,
                                       JFPayMoney=@JFPayMoney,
                                    saveinczmoney = @saveinczmoney,
                                    VipCardChargeMoney = @VipCardChargeMoney,
                                    CouponPayMoney = @CouponPayMoney,
                                    CouponOutMoney=@CouponOutMoney,
                                    AllInPayMoney=@AllInPayMoney,
                                    CustomPay1Money=@CustomPay1Money,
                                    CustomPay2Money=@CustomPay2Money
                                WHERE ID=@ID
                            ";
                // data.EndTime is used twice: it becomes this row's end time, and it is the cutoff
                // for the second update below.
                helper.AddParameter("@EndTime", data.EndTime);
                helper.AddParameter("@InMoney", data.InMoney.ToString());
                helper.AddParameter("@TotalMoney", data.TotalMoney.ToString());
                helper.AddParameter("@PreferenceMoney", data.PreferenceMoney.ToString());
                helper.AddParameter("@TotalInMoney", data.TotalInMoney.ToString());
                helper.AddParameter("@OutMoney", data.OutMoney.ToString());
                helper.AddParameter("@DifferenceMoney", data.DifferenceMoney.ToString());
                // id is the row key, such as the value returned by GetClearID. If it matches no
                // row, value is 0 and the method returns false.
                helper.AddParameter("@ID", id);
                helper.AddParameter("@PreMoney", data.PreMoney.ToString());
                helper.AddParameter("@ChangeMoney", data.ChangeMoney.ToString());
                helper.AddParameter("@DealBTypeMoney", data.DealBTypeMoney.ToString());
                helper.AddParameter("@VipCardMoney", data.VipCardMoney.ToString());
                helper.AddParameter("@BankMoney", data.BankMoney.ToString());
                helper.AddParameter("@CashMoney", data.CashMoney.ToString());
                helper.AddParameter("@AlipayMoney", data.AlipayMoney.ToString());
                helper.AddParameter("@WxPayMoney", data.WxpayMoney.ToString());
                helper.AddParameter("@AllInPayMoney", data.AllInpayMoney.ToString());
                helper.AddParameter("@JFPayMoney", data.JFPayMoney.ToString());
                helper.AddParameter("@saveinczmoney", data.saveinczmoney.ToString());
                helper.AddParameter("@VipCardChargeMoney", data.VipCardChargeMoney.ToString());
                helper.AddParameter("@CouponPayMoney", data.CouponPayMoney.ToString());
                helper.AddParameter("@CouponOutMoney", data.CouponOutMoney.ToString());
                helper.AddParameter("@CustomPay1Money", data.CustomPay1Money.ToString());
                helper.AddParameter("@CustomPay2Money", data.CustomPay2Money.ToString());
                int value = helper.ExecuteNonQuerySQL(sql);

                // Closes every row of the employee whose endtime is at or before the new end time,
                // including older rows left open. The row just updated has endtime equal to the
                // cutoff, so it matches too. The comparison has no datetime() wrapper, so it
                // depends on endtime values sharing one text format that sorts in time order.
                string sql1 = "UPDATE PosClearBill SET IsClear=1 WHERE EID=@eid AND endtime<=@endtime";
                helper.AddParameter("@eid", data.EID);
                helper.AddParameter("@endtime", data.EndTime);
                int value1 = helper.ExecuteNonQuerySQL(sql1);
                // True only when both updates changed at least one row.
                return value > 0 && value1 > 0;
            }
        }


        #endregion

    }

}
