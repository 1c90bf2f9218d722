/*
 * Feeds the upload of locally stored POS sales bills and deposit bills. The Get methods pick bills
 * whose IsUpLoad is not 1 (and, for sales bills, whose draft is 0), and the Update methods set
 * IsUpLoad to 1 for a comma-separated list of ids. The count methods report how many bills are
 * still pending. Every method opens its own DBHelper and catches database errors: it returns an
 * empty DataSet, null or 0, or only logs the error, so a failure shows up as missing data rather
 * than an exception.
 */
using Calmebex.AppUtils;
using Logging = Calmebex.AppUtils.Logging;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Calmebex.PosDAL.Sqllit
{
    class PosBillUpLoadService : IPosBillUpLoadService
    {
        /// <summary>
        /// 获取POS销售单据
        /// </summary>
        /// <returns></returns>
        public DataSet GetPosBill(int count)
        {
            // Created before the try block, so an exception inside it still returns an empty
            // DataSet, never null.
            DataSet ds = new DataSet();
            //查询并返回前n条数据集
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    dBHelper.AddParameter("@count", count);
                    // Three statements fill three tables in order: bill headers, their detail
                    // lines with Ptype's baseUnitId joined in, and their multi-payment rows. The
                    // second and third statements repeat the same pending, non-draft filter and
                    // LIMIT @count in a subquery to choose the bills whose rows they return.
                    string sql = "select * from PosSaleBillIndex where IsUpLoad<>1 and draft=0 limit @count;";
                    sql = sql + " select a.*,b.baseUnitId as baseUnitId from PosSaleBill a INNER JOIN Ptype b on a.pid=b.pid where  a.BillnumberID IN (select PosBillnumberID from PosSaleBillIndex where IsUpLoad<>1 and draft=0 limit @count);";
                    sql = sql + " select * from PosMulAccount where BillnumberID in (select PosBillnumberID from PosSaleBillIndex where IsUpLoad<>1 and draft=0 limit @count);";
                    ds = dBHelper.ExecuteDataSet(sql);
                }
                catch { }
            }
            return ds;
        }
        /// <summary>
        /// 获取POS销售单据明细
        /// </summary>
        /// <param name="billNumberID"></param>
        /// <returns></returns>
        public DataTable GetPosBillDetail(int billNumberID)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    dBHelper.AddParameter("@BillNumberID", billNumberID);
                    // The inner join keeps only lines whose product has a PType_Units_Ext row with
                    // IsDefaultUnit = 1, and it exposes that unit's UnitsID as BaseUnitId.
                    string sql = "select a.*,b.UnitsID as BaseUnitId from PosSaleBill a INNER JOIN PType_Units_Ext b ON a.PID = b.PID  where b.IsDefaultUnit = 1 AND  billnumberid=@billNumberID";
                    return dBHelper.ExecuteDataTable(sql);
                }
                catch
                {
                    // null, not an empty table, tells the caller the query failed.
                    return null;
                }
            }
        }


        /// <summary>
        /// 获取寄存单据明细
        /// </summary>
        /// <param name="billNumberID"></param>
        /// <returns></returns>
        public DataTable GetDepositBillDetail(int billNumberID)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    dBHelper.AddParameter("@BillNumberID", billNumberID);
                    // All detail lines of one deposit bill, matched on depositbillid.
                    string sql = "select a.* from DepositBillDetail a where a.depositbillid=@billNumberID";
                    return dBHelper.ExecuteDataTable(sql);
                }
                catch
                {
                    // null marks a failed query, as in GetPosBillDetail.
                    return null;
                }
            }
        }


        /// <summary>
        /// 获取销售单据的多结算方式
        /// </summary>
        /// <param name="billNumberID"></param>
        /// <returns></returns>
        public DataTable GetPosBillMultAccount(int billNumberID)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    dBHelper.AddParameter("@BillNumberID", billNumberID);
                    // Every payment row of one sales bill; a bill paid one way may still have a
                    // single row here.
                    string sql = "select * from PosMulAccount where  BillNumberID=@BillNumberID";
                    return dBHelper.ExecuteDataTable(sql);
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 更新单据状态
        /// </summary>
        public void UpdateBillState(string billnumberids)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    // The ids are bound as parameters by AddIdParameters, e.g. "12,'13'" becomes
                    // in (@id0,@id1). Failures are only written to the debug log, so the caller
                    // cannot tell whether the bills were marked.
                    string sql = string.Format("update PosSaleBillIndex set IsUpLoad=1 where posbillnumberid in ({0})", AddIdParameters(dBHelper, billnumberids));
                    dBHelper.ExecuteNonQuerySQL(sql);
                }
                catch (Exception ex)
                {
                    Logging.Log.DebugFormat("修改上传状态失败:{0}", ex.Message);
                }
            }
        }

        /// <summary>
        /// 更新寄存单据上传状态
        /// </summary>
        public void UpdateDepositBillState(string billnumberids)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    // The same marking as UpdateBillState, applied to DepositBillIndex by
                    // depositbillid.
                    string sql = string.Format("update DepositBillIndex set IsUpLoad=1 where depositbillid in ({0})", AddIdParameters(dBHelper, billnumberids));
                    dBHelper.ExecuteNonQuerySQL(sql);
                }
                catch (Exception ex)
                {
                    Logging.Log.DebugFormat("修改寄存单据上传状态失败:{0}", ex.Message);
                }
            }
        }

        /// <summary>
        /// 将逗号分隔的单据ID逐个作为参数添加，返回参数名列表
        /// </summary>
        private static string AddIdParameters(DBHelper dBHelper, string ids)
        {
            List<string> names = new List<string>();
            // Empty entries are dropped and a null string is treated as empty, which adds no
            // parameters and leaves the IN list empty.
            foreach (string id in (ids ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Names are numbered by position, so each id gets its own parameter: @id0, @id1
                // and so on.
                string name = "@id" + names.Count;
                // Surrounding spaces and single quotes are stripped, so both 12 and '12' bind as
                // 12.
                dBHelper.AddParameter(name, id.Trim().Trim('\''));
                names.Add(name);
            }
            // The joined names are placed inside the IN (...) by the caller; the values themselves
            // never enter the SQL text.
            return string.Join(",", names);
        }

        /// <summary>
        /// 获取待上传单据数量
        /// </summary>
        public int GetNeedUpdateCount()
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    // Counts only pending non-draft bills dated on or before the day of the newest
                    // dayBanalces row; if that table has no row, the subquery is NULL and nothing
                    // is counted.
                    string sql = "select count(1) as count from  PosSaleBillIndex where date(billtime) <=(select date(ofday) from dayBanalces order by ofday desc limit 1) and isupload<>1 and draft=0";
                    var row = dBHelper.ExecuteFirstRowSQL(sql);
                    return int.Parse(row["count"].ToString());
                }
                catch
                {
                    // Any failure reports 0 pending bills.
                    return 0;
                }
            }
        }
        /// <summary>
        /// 获取待上传单据数量
        /// </summary>
        public int GetReleaseMacNeedUpdateCount()
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    // The same count without the day-balance date limit.
                    string sql = "select count(1) as count from  PosSaleBillIndex where isupload<>1 and draft=0";
                    var row = dBHelper.ExecuteFirstRowSQL(sql);
                    return int.Parse(row["count"].ToString());
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 获取待上传寄存单据数量
        /// </summary>
        public int GetReleaseDepositBillNeedUpdateCount()
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    // Only IsUpLoad is checked for deposit bills; there is no draft condition.
                    string sql = "select count(1) as count from DepositBillIndex where isupload<>1";
                    var row = dBHelper.ExecuteFirstRowSQL(sql);
                    return int.Parse(row["count"].ToString());
                }
                catch
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 获取待上传寄存单据
        /// </summary>
        public DataSet GetDepositBill(int count)
        {
            DataSet ds = new DataSet();
            //查询并返回前n条数据集
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    dBHelper.AddParameter("@count", count);
                    // Only the header table is returned; detail lines come per bill from
                    // GetDepositBillDetail.
                    string sql = "select * from DepositBillIndex where IsUpLoad<>1  limit @count;";
                    ds = dBHelper.ExecuteDataSet(sql);
                }
                catch { }
            }
            return ds;
        }
    }

}
