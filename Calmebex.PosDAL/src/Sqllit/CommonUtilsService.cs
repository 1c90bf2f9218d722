/*
 * Serves a local SQLite store for the till: the user password, running seeds for bill numbers, the
 * cash float, the current account set, and integer settings for the card reader, scale and barcode
 * input. Every database call builds a DBHelper for that call and disposes it before returning, so
 * no connection or transaction is shared between methods. Device settings share one name/value
 * table: GetLocalConfig loads all rows into a dictionary, Get turns a missing name into 0, and
 * SaveLocalConfig writes a batch in one transaction. Seed getters only read, while
 * UpdateOtherBillCodeSeed reads and then writes; the backup, restore and host checks return fixed
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 公共服务：密码、单据编号种子、钱箱头寸、账套、本机外设设置（PosLocalConfig）
    /// </summary>
    public class CommonUtilsService : ICommonUtilsService
    {
        /// <summary>
        /// 本地修改密码（服务器不可用时），返回 "true"/"false"
        /// </summary>
        public string ModifyPassWord(string UserCode, string NewPWord)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // The new password is stored as the hash from AppUtil.GetMd5, not as the entered
                // text.
                db.AddParameter("@password", AppUtil.GetMd5(NewPWord));
                db.AddParameter("@usercode", UserCode);
                // Returns the text of a bool in lower case: "true" when at least one PosLoginUser
                // row matched UserCode, and "false" for an unknown code.
                return (db.ExecuteNonQuerySQL("UPDATE PosLoginUser SET password=@password WHERE UserCode=@usercode") > 0).ToString().ToLower();
            }
        }

        /// <summary>
        /// 本位币
        /// </summary>
        public DataRow GetBaseCurrencyInfo()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // LIMIT 1 takes one row when several currencies have BasisType=1; when there are
                // none, callers get the no-row result that other methods here test against null.
                return db.ExecuteFirstRowSQL("SELECT * FROM Ac_Currency WHERE BasisType=1 LIMIT 1");
            }
        }

        public DataTable GetItemsInfo(string Type)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@type", Type);
                // TypeName must equal Type exactly; an unknown type yields an empty table.
                return db.ExecuteDataTable("SELECT * FROM Ac_Items WHERE TypeName=@type ORDER BY UserCode");
            }
        }

        /// <summary>
        /// 当前单据要用的流水种子（只读，保存单据后由 PosSaleBillService.SetBillCodeSeed 加一）：
        /// 自定义流水按前缀和长度，没有记录时为起始值；默认流水按当天，没有记录时为 1
        /// </summary>
        public int GetBillCodeSeed(int isDiy, PosFlowNoConfigModel flowNoModel)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                DataRow row;
                // Only an isDiy of exactly 1 takes the custom branch; 0 or any other value falls
                // through to daily numbering.
                if (isDiy == 1)
                {
                    db.AddParameter("@prefix", flowNoModel.Prefix);
                    db.AddParameter("@len", flowNoModel.FlowNoLen);
                    // Custom seeds reuse the flowdate column to hold the prefix and are also split
                    // by FlowNoLen, so one prefix with two lengths keeps two counters. For
                    // example, no row returns FlowNoStartVal, and a stored seed of 17 returns 17.
                    row = db.ExecuteFirstRowSQL("SELECT seed FROM BillCode_Seed WHERE flowdate=@prefix AND isdiy=1 AND FlowNoLen=@len");
                    return row == null ? flowNoModel.FlowNoStartVal : Convert.ToInt32(row["seed"]);
                }
                // Daily seeds are keyed on today's local date as yyyy-MM-dd, so the first bill
                // after midnight starts again at 1.
                db.AddParameter("@day", DateTime.Now.ToString("yyyy-MM-dd"));
                row = db.ExecuteFirstRowSQL("SELECT seed FROM BillCode_Seed WHERE flowdate=@day AND isdiy=0");
                return row == null ? 1 : Convert.ToInt32(row["seed"]);
            }
        }

        /// <summary>
        /// 其他单据当天的流水种子，没有记录时为 1
        /// </summary>
        public int GetOtherBillCodeSeed(string BillType)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Keyed on both today's date and BillType, so each type counts on its own and
                // restarts every day.
                db.AddParameter("@day", DateTime.Now.ToString("yyyy-MM-dd"));
                db.AddParameter("@billtype", BillType);
                DataRow row = db.ExecuteFirstRowSQL("SELECT seed FROM OtherBillCode_Seed WHERE BillDate=@day AND BillType=@billtype");
                return row == null ? 1 : Convert.ToInt32(row["seed"]);
            }
        }

        /// <summary>
        /// 其他单据当天的流水种子加 Increment，返回新种子
        /// </summary>
        public int UpdateOtherBillCodeSeed(string BillType, int Increment = 1)
        {
            // With no row for today the read gives 1, so a first call with Increment 1 writes and
            // returns 2; a stored 5 with Increment 3 becomes 8.
            int seed = GetOtherBillCodeSeed(BillType) + Increment;
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@day", DateTime.Now.ToString("yyyy-MM-dd"));
                db.AddParameter("@billtype", BillType);
                db.AddParameter("@seed", seed);
                // The update runs first; when it matches no row, today's row for this type is
                // inserted with the same seed.
                if (db.ExecuteNonQuerySQL("UPDATE OtherBillCode_Seed SET Seed=@seed WHERE BillDate=@day AND BillType=@billtype") <= 0)
                {
                    db.AddParameter("@day", DateTime.Now.ToString("yyyy-MM-dd"));
                    db.AddParameter("@billtype", BillType);
                    db.AddParameter("@seed", seed);
                    db.ExecuteNonQuerySQL("INSERT INTO OtherBillCode_Seed(BillDate,Seed,BillType) VALUES(@day,@seed,@billtype)");
                }
            }
            return seed;
        }

        /// <summary>
        /// 结转现金头寸：当天还没有头寸行时，把全部头寸合计记到当天一行，以前各行清零
        /// </summary>
        public void CarryOverCashTotal()
        {
            // A row already dated today means the carry-over has run, so a later call on the same
            // day changes nothing.
            if (IsHasCashFlow()) return;
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // 未提交的事务在 Dispose 时回滚
                db.BeginTransaction();
                db.AddParameter("@day", DateTime.Now.ToString("yyyy-MM-dd"));
                // The new row gets the sum of every CashTotal, rounded to 2 places, or 0 on an
                // empty table. For example, old rows of 100.5 and 20.25 give a row for today of
                // 120.75.
                db.ExecuteNonQuerySQL("INSERT INTO PosCashFlow(FlowDate,CashTotal) SELECT @day,Round(ifnull(sum(CashTotal),0),2) FROM PosCashFlow");
                db.AddParameter("@day", DateTime.Now.ToString("yyyy-MM-dd"));
                // Zeroing every row not dated today leaves the table total unchanged, now held on
                // today's row alone; both statements commit together.
                db.ExecuteNonQuerySQL("UPDATE PosCashFlow SET CashTotal=0 WHERE date(FlowDate)<>date(@day)");
                db.CommitTransaction();
            }
        }

        /// <summary>
        /// 当天头寸是否已有
        /// </summary>
        public bool IsHasCashFlow()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@day", DateTime.Now.ToString("yyyy-MM-dd"));
                // Using date() on both sides lets a FlowDate that carries a time still match
                // today.
                return db.ExecuteFirstRowSQL("SELECT 1 FROM PosCashFlow WHERE date(FlowDate)=date(@day) LIMIT 1") != null;
            }
        }

        /// <summary>
        /// 该收银员当天还没有入款时需要入款
        /// </summary>
        public bool IsNeedInMoney(int EID)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@eid", EID);
                db.AddParameter("@day", DateTime.Now.ToString("yyyy-MM-dd"));
                // Any Type=0 row for this EID dated today makes the result false; money-in is
                // needed only when there is none.
                return db.ExecuteFirstRowSQL("SELECT 1 FROM PosCashDetail WHERE EID=@eid AND Type=0 AND date(DateTime)=date(@day) LIMIT 1") == null;
            }
        }

        /// <summary>
        /// 本地数据库只有 SQLite 文件：列出当前连接上的数据库
        /// </summary>
        public DataTable GetAllDataBase()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                return db.ExecuteDataTable("PRAGMA database_list");
            }
        }

        /// <summary>
        /// 本地数据库与程序在一起，不是独立部署的 Web 主机
        /// </summary>
        public bool IsWebHostSep()
        {
            return false;
        }

        /// <summary>
        /// SQL Server 的备份，本地 SQLite 数据库不支持
        /// </summary>
        public bool SaveBackUpFile(Dictionary<string, string> data)
        {
            return false;
        }

        /// <summary>
        /// SQL Server 的还原，本地 SQLite 数据库不支持
        /// </summary>
        public bool RestoreDataBase(Dictionary<string, string> data)
        {
            return false;
        }

        /// <summary>
        /// SQLite 没有服务器进程，无需删除
        /// </summary>
        public void DelSqlProcess(string databaseName)
        {
        }

        /// <summary>
        /// 保存账套并设为当前账套
        /// </summary>
        public bool SavePosZTInfo(PosZTInfoModel info)
        {
            using (DBHelper db = new DBHelper(Settings.MasterConnectionString))
            {
                db.BeginTransaction();
                try
                {
                    // Clearing IsUseing on every row before inserting the new row with IsUseing=1
                    // leaves only the new row current. Because both steps share one transaction, a
                    // failed insert keeps the old current set.
                    db.ExecuteNonQuerySQL("UPDATE PosZTInfo SET IsUseing=0");
                    db.AddParameter("@WebServiceUrl", info.WebServiceUrl);
                    db.AddParameter("@ServerDbName", info.ServerDbName);
                    db.AddParameter("@ServerZTName", info.ServerZTName);
                    db.AddParameter("@PosDbName", info.PosDbName);
                    db.AddParameter("@BranchCode", info.BranchCode);
                    db.AddParameter("@PosId", info.PosId);
                    db.AddParameter("@IsSelect", info.IsSelect ? 1 : 0);
                    // CreateTime is stored as local time in text form, yyyy-MM-dd HH:mm:ss.
                    db.AddParameter("@CreateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    int n = db.ExecuteNonQuerySQL(@"INSERT INTO PosZTInfo(WebServiceUrl,ServerDbName,ServerZTName,PosDbName,BranchCode,PosId,IsUseing,IsSelect,CreateTime)
                        VALUES(@WebServiceUrl,@ServerDbName,@ServerZTName,@PosDbName,@BranchCode,@PosId,1,@IsSelect,@CreateTime)");
                    db.CommitTransaction();
                    return n > 0;
                }
                catch
                {
                    // Any exception rolls back both statements and is reported as false rather
                    // than thrown.
                    db.RollbackTransaction();
                    return false;
                }
            }
        }

        /// <summary>
        /// 还没有当前账套时是第一次运行
        /// </summary>
        public bool CheckFisrtTime()
        {
            using (DBHelper db = new DBHelper(Settings.MasterConnectionString))
            {
                // Returns true until some PosZTInfo row has IsUseing=1, which SavePosZTInfo sets
                // on each row it inserts.
                return db.ExecuteFirstRowSQL("SELECT 1 FROM PosZTInfo WHERE IsUseing=1 LIMIT 1") == null;
            }
        }

        public bool SaveVipCardConfigInfo(VipCardConfigModel model)
        {
            // The three names written here must match the names GetVipCardConfigInfo reads.
            return SaveLocalConfig(new Dictionary<string, int> { { "VipCardType", model.VipCardType }, { "VipCardPort", model.VipCardPort }, { "VipCardBet", model.VipCardBet } });
        }

        public VipCardConfigModel GetVipCardConfigInfo()
        {
            Dictionary<string, int> config = GetLocalConfig();
            // Names missing from PosLocalConfig read as 0, so before any save this returns a model
            // of zeros.
            return new VipCardConfigModel { VipCardType = Get(config, "VipCardType"), VipCardPort = Get(config, "VipCardPort"), VipCardBet = Get(config, "VipCardBet") };
        }

        public bool SaveElecScaleConfigInfo(ElecScaleConfigModel model)
        {
            return SaveLocalConfig(new Dictionary<string, int> { { "ElecScaleType", model.ElecScaleType }, { "ElecScalePort", model.ElecScalePort }, { "ElecScaleBet", model.ElecScaleBet } });
        }

        public ElecScaleConfigModel GetElecScaleConfigInfo()
        {
            Dictionary<string, int> config = GetLocalConfig();
            return new ElecScaleConfigModel { ElecScaleType = Get(config, "ElecScaleType"), ElecScalePort = Get(config, "ElecScalePort"), ElecScaleBet = Get(config, "ElecScaleBet") };
        }

        public int GetBarcodeInputType()
        {
            return Get(GetLocalConfig(), "BarcodeInputType");
        }

        public bool SaveBarcodeInputType(int value)
        {
            return SaveLocalConfig(new Dictionary<string, int> { { "BarcodeInputType", value } });
        }

        private static int Get(Dictionary<string, int> config, string name)
        {
            int value;
            return config.TryGetValue(name, out value) ? value : 0;
        }

        private static Dictionary<string, int> GetLocalConfig()
        {
            Dictionary<string, int> config = new Dictionary<string, int>();
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Each ConfigValue must convert to int, or Convert.ToInt32 throws; a repeated
                // ConfigName keeps the value of the later row.
                foreach (DataRow row in db.ExecuteDataTable("SELECT ConfigName,ConfigValue FROM PosLocalConfig").Rows)
                    config[row["ConfigName"].ToString()] = Convert.ToInt32(row["ConfigValue"]);
            }
            return config;
        }

        private static bool SaveLocalConfig(Dictionary<string, int> values)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.BeginTransaction();
                try
                {
                    foreach (KeyValuePair<string, int> item in values)
                    {
                        db.AddParameter("@name", item.Key);
                        db.AddParameter("@value", item.Value);
                        // INSERT OR REPLACE overwrites only on a unique-key conflict, so with
                        // ConfigName unique a save replaces the stored value instead of adding a
                        // row.
                        db.ExecuteNonQuerySQL("INSERT OR REPLACE INTO PosLocalConfig(ConfigName,ConfigValue) VALUES(@name,@value)");
                    }
                    db.CommitTransaction();
                    return true;
                }
                catch
                {
                    // A failure on any name rolls back the whole batch, so a model's settings are
                    // saved all together or not at all.
                    db.RollbackTransaction();
                    return false;
                }
            }
        }
    }
}
