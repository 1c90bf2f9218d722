/*
 * Reads and writes the POS general settings kept in the PosComSysdata table of the local database,
 * and reads the POS id from PosZTInfo in the master database. GetNormalConfigInfo first calls
 * Istabname, which adds the DefaultPrint column when it is missing, because its SELECT names that
 * column. SaveNormalConfigInfo updates the settings when any row exists and inserts one otherwise,
 * binding the same eighteen values from PosComSysSataMD in both branches.
 */
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Calmebex.PosDAL.Sqllit
{
    public class PosComSysdataService : IPosComSysdataService
    {
        /// <summary>
        /// Returns every row with sixteen setting columns; showyuandan and IsOpenBox are not
        /// included, and no column check runs first.
        /// </summary>
        public DataTable GetPosComSysdata()
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                string sql = @" SELECT  PromptMoney,
                                        MAXHangBillCount,
                                        ForceInOutMoney,
                                        AllowModifyQty,
                                        IfLogBill,
                                        IfLogCash,
                                        PromptDelayDays,
                                        AllowTransferGoods,
                                        PtypeCount,
                                        IfAutoClear,
                                        ForceScanCode,
                                        UseScoreNotScore,
                                        InputCardPassword,
                                        HideDayBalanceTotal,
                                        NotShowClearposMoney,
                                        DefaultPrint
                                FROM PosComSysdata ";
                var dt = dBHelper.ExecuteDataTable(sql);
                return dt;
            }
        }

        /// <summary>
        /// Returns a table holding the first settings row with all eighteen columns, or null when
        /// the table is empty.
        /// </summary>
        public DataTable GetNormalConfigInfo()
        {
            // Must run before the SELECT below, which names DefaultPrint; on a table without that
            // column the query would fail.
            Istabname();
            string sql = @"SELECT PromptMoney,MAXHangBillCount,ForceInOutMoney,AllowModifyQty,IfLogBill,IfLogCash,PromptDelayDays,AllowTransferGoods,PtypeCount,showyuandan,IsOpenBox,IfAutoClear,ForceScanCode,UseScoreNotScore,InputCardPassword,HideDayBalanceTotal,NotShowClearposMoney,DefaultPrint  FROM PosComSysdata LIMIT 1";
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                var dt = dBHelper.ExecuteDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt;
                }

                return null;
            }
        }

        /// <summary>
        /// 保存常规设置参数信息
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public bool SaveNormalConfigInfo(PosComSysSataMD config)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                // The presence of any row decides between UPDATE and INSERT.
                string sql = " SELECT 1 FROM PosComSysdata ";
                var row = dBHelper.ExecuteFirstRowSQL(sql);
                if (row != null)
                {
                    // The UPDATE has no WHERE clause, so it writes the values to every row in the
                    // table.
                    sql = @" UPDATE PosComSysdata 
                            SET PromptMoney=@PromptMoney,
                                MAXHangBillCount=@MAXHangBillCount,
                                ForceInOutMoney=@ForceInOutMoney,
                                AllowModifyQty=@AllowModifyQty,
                                IfLogBill=@IfLogBill,
                                IfLogCash=@IfLogCash,
                                PromptDelayDays=@PromptDelayDays,
                                AllowTransferGoods=@AllowTransferGoods,
                                PtypeCount=@PtypeCount,
                                showyuandan=@showyuandan,
                                IsOpenBox=@IsOpenBox,
                                IfAutoClear=@IfAutoClear,
                                ForceScanCode=@ForceScanCode,
                                UseScoreNotScore=@UseScoreNotScore,
                                InputCardPassword=@InputCardPassword,
                                HideDayBalanceTotal=@HideDayBalanceTotal,
                                NotShowClearposMoney=@NotShowClearposMoney,
                                DefaultPrint=@DefaultPrint                
                                ";
                    // Each placeholder in the UPDATE is bound from the matching PosComSysSataMD
                    // property; a new setting needs its column in the SQL, a binding here, and the
                    // same in the INSERT branch.
                    dBHelper.AddParameter("@PromptMoney", config.PromptMoney);
                    dBHelper.AddParameter("@MAXHangBillCount", config.MAXHangBillCount);
                    dBHelper.AddParameter("@ForceInOutMoney", config.ForceInOutMoney);
                    dBHelper.AddParameter("@AllowModifyQty", config.AllowModifyQty);
                    dBHelper.AddParameter("@IfLogBill", config.IfLogBill);
                    dBHelper.AddParameter("@IfLogCash", config.IfLogCash);
                    dBHelper.AddParameter("@PromptDelayDays", config.PromptDelayDays);
                    dBHelper.AddParameter("@AllowTransferGoods", config.AllowTransferGoods);
                    dBHelper.AddParameter("@PtypeCount", config.PtypeCount);
                    dBHelper.AddParameter("@showyuandan", config.showyuandan);
                    dBHelper.AddParameter("@IsOpenBox", config.IsOpenBox);
                    dBHelper.AddParameter("@IfAutoClear", config.IfAutoClear);
                    dBHelper.AddParameter("@ForceScanCode", config.ForceScanCode);
                    dBHelper.AddParameter("@UseScoreNotScore", config.UseScoreNotScore);
                    dBHelper.AddParameter("@InputCardPassword", config.InputCardPassword);
                    dBHelper.AddParameter("@HideDayBalanceTotal", config.HideDayBalanceTotal);
                    dBHelper.AddParameter("@NotShowClearposMoney", config.NotShowClearposMoney);
                    dBHelper.AddParameter("@DefaultPrint", config.DefaultPrint);
                    var isUpdateSuccess = dBHelper.ExecuteNonQuerySQL(sql);
                    // Success means the result was not -1, so a result of 0 still counts as saved.
                    return isUpdateSuccess != -1;
                }
                else
                {
                    // This INSERT writes the same columns as the UPDATE above, including
                    // showyuandan and IsOpenBox.
                    sql = @" INSERT INTO PosComSysdata(PromptMoney,MAXHangBillCount,ForceInOutMoney,AllowModifyQty,IfLogBill,IfLogCash,PromptDelayDays,AllowTransferGoods,PtypeCount,showyuandan,IsOpenBox,IfAutoClear,ForceScanCode,UseScoreNotScore,InputCardPassword,HideDayBalanceTotal,NotShowClearposMoney,DefaultPrint)
                             VALUES(@PromptMoney,@MAXHangBillCount,@ForceInOutMoney,@AllowModifyQty,@IfLogBill,@IfLogCash,@PromptDelayDays,@AllowTransferGoods,@PtypeCount,@showyuandan,@IsOpenBox,@IfAutoClear,@ForceScanCode,@UseScoreNotScore,@InputCardPassword,@HideDayBalanceTotal,@NotShowClearposMoney,@DefaultPrint)";
                    // The INSERT binds the same eighteen values in the same order as the UPDATE
                    // branch; these lists and GetNormalConfigInfo's SELECT have to stay in step.
                    dBHelper.AddParameter("@PromptMoney", config.PromptMoney);
                    dBHelper.AddParameter("@MAXHangBillCount", config.MAXHangBillCount);
                    dBHelper.AddParameter("@ForceInOutMoney", config.ForceInOutMoney);
                    dBHelper.AddParameter("@AllowModifyQty", config.AllowModifyQty);
                    dBHelper.AddParameter("@IfLogBill", config.IfLogBill);
                    dBHelper.AddParameter("@IfLogCash", config.IfLogCash);
                    dBHelper.AddParameter("@PromptDelayDays", config.PromptDelayDays);
                    dBHelper.AddParameter("@AllowTransferGoods", config.AllowTransferGoods);
                    dBHelper.AddParameter("@PtypeCount", config.PtypeCount);
                    dBHelper.AddParameter("@showyuandan", config.showyuandan);
                    dBHelper.AddParameter("@IsOpenBox", config.IsOpenBox);
                    dBHelper.AddParameter("@IfAutoClear", config.IfAutoClear);
                    dBHelper.AddParameter("@ForceScanCode", config.ForceScanCode);
                    dBHelper.AddParameter("@UseScoreNotScore", config.UseScoreNotScore);
                    dBHelper.AddParameter("@InputCardPassword", config.InputCardPassword);
                    dBHelper.AddParameter("@HideDayBalanceTotal", config.HideDayBalanceTotal);
                    dBHelper.AddParameter("@NotShowClearposMoney", config.NotShowClearposMoney);
                    dBHelper.AddParameter("@DefaultPrint", config.DefaultPrint);
                    var isUpdateSuccess = dBHelper.ExecuteNonQuerySQL(sql);
                    // The success rule is the same as in the UPDATE branch.
                    return isUpdateSuccess != -1;
                }
            }
        }



        /// <summary>
        /// 获取POSID
        /// </summary>
        /// <returns></returns>
        public string GetPosID()
        {
            // Uses the master connection, not the local POS database.
            using (DBHelper dBHelper = new DBHelper(Settings.MasterConnectionString))
            {
                // With no WHERE clause, the first column of the first row returned is taken as the
                // POS id.
                string sql = "SELECT POSID FROM PosZTInfo";

                var row = dBHelper.ExecuteFirstRowSQL(sql);
                if (row == null)
                {
                    // No row gives an empty string, never null.
                    return string.Empty;
                }
                else
                {
                    return row[0].ToString();
                }
            }
        }

        /// <summary>
        /// A schema upgrade step that GetNormalConfigInfo runs on every call; it changes the table
        /// only when the column is missing.
        /// </summary>
        public void Istabname()
        {
            // LIMIT 0 returns the column list without any data.
            string sql = " SELECT * FROM PosComSysdata LIMIT 0 ";
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                var dt = dBHelper.ExecuteSQL(sql);
                // dt is empty and is used only for its Columns collection.
                if (!dt.Columns.Contains("DefaultPrint"))
                {
                    // The new column defaults to 1, so rows that already exist read DefaultPrint
                    // as 1.
                    sql = "ALTER TABLE PosComSysdata ADD DefaultPrint int DEFAULT 1";
                    var i1 = dBHelper.ExecuteNonQuerySQL(sql);
                }
            }
        }
    }
}
