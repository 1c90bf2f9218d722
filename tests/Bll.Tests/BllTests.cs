/*
 * Runs the till's business layer against a local SQLite database that is reset for every test. The
 * constructor copies the factory database and master form over the working files, clears the
 * caches, sets the till configuration and seeds a flow-number rule, its prefix and two pay types.
 * Exec and Scalar run raw SQL with positional @p parameters, to set up state or read it back. Sale
 * builds a balanced two-line bill, and the download tests write gzip packs under
 * data/downloaddata/1 and feed them to the sync managers. Tests that talk to the server save the
 * fixture's URL and load the ledger before they call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosDataDown;
using Calmebex.PosModel;
using Xunit;
using PosFlowNoConfig = Calmebex.PosBLL.PosFlowNoConfig;

namespace Bll.Tests
{
    /// <summary>
    /// One class, so the tests run one after another on the same program folder: each starts from a fresh copy of the
    /// factory databases, the till's settings as a data download leaves them (POS P01, stock 1, flow numbers MD0001...,
    /// pay types 现金/银行卡) and cashier 7.
    /// </summary>
    public class BllTests : IClassFixture<Erp.Tests.ErpFixture>
    {
        /// <summary>
        /// Cashier id used on every bill, cash movement and login row here; the shift query in the
        /// handover test filters on it.
        /// </summary>
        private const int Eid = 7;
        /// <summary>
        /// Fixture hosting the server side; tests take its ServiceUrl to point the till at it.
        /// </summary>
        private readonly Erp.Tests.ErpFixture erp;

        public BllTests(Erp.Tests.ErpFixture erp)
        {
            this.erp = erp;
            // Both copies overwrite (true), so each test starts from factory data whatever the
            // previous one wrote. The cache is cleared after the copy so no value read from the
            // old files survives.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            File.Copy(Path.Combine(dir, "factory", "posdata.s3db"), Path.Combine(dir, "posdata.s3db"), true);
            File.Copy(Path.Combine(dir, "factory", "masterForm"), Path.Combine(dir, "masterForm"), true);
            CacheList.InvalidateAllCache();
            // Month-end closing is off here; the month-end test replaces the config with one that
            // turns it on.
            PosConfigInfo.SetPosConfig(Config(false));
            // Rule for till P01: custom format, 4 digits starting at 1. With the MD prefix below,
            // the first number comes out as MD0001.
            Exec("INSERT INTO PosFlowNoConfig(id,poscode,isdiy,FlowNoLen,splitsign,FlowNoStartVal) VALUES(1,'P01',1,4,NULL,1)");
            // Prefix row tied to rule 1 through FlowNoConfigID; it supplies the MD text that the
            // flow-number assertions expect.
            Exec("INSERT INTO PosFlowNoPrefix(id,FlowNoConfigID,PrefixCode,PrefixType,PrefixLen,PrefixVal,IsEnabled) VALUES(1,'1',1,2,2,'MD',1)");
            // Ids 1 and 2 match CashID and BankCardID in Config, so the cash and card lines of
            // Sale point at existing pay types.
            Exec("INSERT INTO POSPayType(ID,UserCode,FullName,Priority) VALUES(1,'1','现金',1),(2,'10','银行卡',2)");
        }

        private static PosConfigInfoMD Config(bool monthEnd)
        {
            // ID, SID and KID of 1 match the POS, store and stock ids the bills use; only
            // enablemonthend differs between tests.
            return new PosConfigInfoMD { ID = 1, UserCode = "P01", FullName = "一号机", SID = 1, BID = 1, KID = 1, CashID = 1, BankCardID = 2, VIPMoneyID = 3, enablemonthend = monthEnd };
        }

        private static void Exec(string sql, params object[] values)
        {
            // Values bind as @p0, @p1 and so on in argument order, so the SQL text must use those
            // names.
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                for (int i = 0; i < values.Length; i++)
                    db.AddParameter("@p" + i, values[i]);
                db.ExecuteNonQuerySQL(sql);
            }
        }

        private static object Scalar(string sql)
        {
            // Returns the first column of the first row, so callers use it for aggregates or for
            // rows they have just written.
            using (var db = new DBHelper(Settings.DbConnectionString))
                return db.ExecuteFirstRowSQL(sql)[0];
        }

        /// <summary>
        /// A sale of 110 (two lines) by cashier 7, paid 100 cash with 20 change and 30 by bank card.
        /// </summary>
        private static BillIndex Sale(string code)
        {
            // TotalMoney 110 is the line totals 50 + 60. CashMoney 130 is the amount tendered, 100
            // cash + 30 card, and ChangeMoney is 130 - 110 = 20.
            var bill = new BillIndex { BillType = 305, BillCode = code, EID = Eid, SID = 1, KID = 1, POSID = 1, TotalQty = 3, TotalMoney = 110, TotalInMoney = 110, CashMoney = 130, ChangeMoney = 20 };
            bill.details.Add(new BillDetail { PID = 1, Qty = 2, RetailPrice = 25, Price = 25, RetailTotal = 50, Total = 50, UnitID = 1, UnitRate = 1 });
            bill.details.Add(new BillDetail { PID = 2, Qty = 1, RetailPrice = 60, Price = 60, RetailTotal = 60, Total = 60, UnitID = 1, UnitRate = 1 });
            // Accounts hold the gross tender, cash 100 before change; the payment test lowers the
            // card line to break 100 + 30 = 130.
            bill.accounts.Add(new BillAccout { ATypeID = 1, Paystyle = "现金", ATotal = 100, Rate = 1, Comment = "" });
            bill.accounts.Add(new BillAccout { ATypeID = 2, Paystyle = "银行卡", ATotal = 30, Rate = 1, Comment = "" });
            return bill;
        }

        [Fact]
        public void NewSaleTakesTheNextFlowNumber()
        {
            // Before any sale is saved, the counter gives its start value 1, padded to 4 digits
            // after the prefix.
            string code = PosFlowNoConfig.GetPosFlowNo();
            Assert.Equal("MD0001", code);

            Assert.Equal("保存成功！", PosSaleBillManager.SaveBill(Sale(code)));
            // Saving the bill uses up MD0001, so the next call moves on by one.
            Assert.Equal("MD0002", PosFlowNoConfig.GetPosFlowNo());
        }

        [Fact]
        public void OtherBillNumberPastItsFormatsLengthIsKeptWhole()
        {
            // Seeds today's counter for bill type 427 at 12345, five digits against a
            // four-character format.
            Exec("INSERT INTO OtherBillCode_Seed(BillDate,Seed,BillType) VALUES(@p0,12345,'427')", DateTime.Now.ToString("yyyy-MM-dd"));
            // The number comes back whole rather than cut to the format's width.
            Assert.Equal("12345", PosFlowNoConfig.GetOtherBillFlowNo("427", "0000"));
        }

        [Fact]
        public void SaleAfterTheMonthEndClosingIsBookedOnTheNextMonth()
        {
            DateTime now = DateTime.Now;
            // Turns month-end closing on and records this month's close one minute ago, so the
            // sale below falls after the closing.
            PosConfigInfo.SetPosConfig(Config(true));
            Exec("INSERT INTO PosMonthEndConfig(posid,year,month,enddate,endtime) VALUES(1,@p0,@p1,@p2,@p2)", now.Year, now.Month, now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
            var bill = Sale("MD0001");

            Assert.Equal("保存成功！", PosSaleBillManager.SaveBill(bill));
            // Expected business date: day 1 of the following month at 00:00:01. A sale in month m
            // is booked on day 1 of month m + 1.
            DateTime businessDay = new DateTime(now.Year, now.Month, 1, 0, 0, 1).AddMonths(1);
            Assert.Equal(businessDay, Convert.ToDateTime(Scalar("SELECT billdate FROM PosSaleBillIndex WHERE billcode='MD0001'")));
            // Cash is kept net of the change.
            Assert.Equal(80m, Convert.ToDecimal(Scalar("SELECT atotal FROM PosMulAccount WHERE paystyle='现金'")));
        }

        [Fact]
        public void SaleWhosePaymentsDoNotAddUpIsRefusedAndTakesNoNumber()
        {
            var bill = Sale("MD0001");
            // Card line lowered to 20: the accounts now total 100 + 20 = 120 against the 130
            // tendered, so the payments no longer add up.
            bill.accounts[1].ATotal = 20;

            Assert.StartsWith("保存小票失败", PosSaleBillManager.SaveBill(bill));
            // A refused bill leaves no row in the sale index.
            Assert.Equal(0L, Scalar("SELECT count(*) FROM PosSaleBillIndex"));
            // The flow number was not used up, so MD0001 is still next.
            Assert.Equal("MD0001", PosFlowNoConfig.GetPosFlowNo());
        }

        [Fact]
        public void ForcedStockCheckAsksTheServerForTheStockOfTheTillsWarehouse()
        {
            // Saves the fixture's server as the till's account set, then loads the ledger; every
            // server test here keeps this order.
            Assert.True(CommonUtils.SavePosZTInfo(new PosZTInfoModel { WebServiceUrl = erp.ServiceUrl, ServerDbName = "demo", PosId = 1 }));
            MasterFormManager.GetcurrentLedger();
            // Asks for 5 of product 4 at unit rate 1.
            var line = new BillDetail { PID = 4, UserCode = "P0004", Qty = 5, UnitRate = 1 };

            // Warehouse 1 holds 3: DoBalance refuses to save a sale of 5 ("库存不足").
            Assert.Equal(3m, PosSaleBillManager.QueryGoodsStockByDetail(line));
            // Offline there is no answer, and the check lets the sale through.
            NetWork.SystemNetWorkStatus = NetWorkStatus.Offline;
            // The finally restores the connected status so the offline flag does not carry into
            // the tests that follow.
            try { Assert.Null(PosSaleBillManager.QueryGoodsStockByDetail(line)); }
            finally { NetWork.SystemNetWorkStatus = NetWorkStatus.Connect; }
        }

        [Fact]
        public void ShiftHandoverTotalsTheCashInAndTheSalesByPayTypeThenClosesTheShift()
        {
            // A float of 100 by cashier 7, written with Type 0 and the 入款 comment.
            PosCashDetailManager.AddPosCashDetail(new PosCashDetail { Datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), FlowDate = DateTime.Now.ToString("yyyy-MM-dd"), Total = 100, EID = Eid, OperatorID = Eid, Type = 0, Comment = "入款" });
            Assert.Equal("保存成功！", PosSaleBillManager.SaveBill(Sale("MD0001")));

            string id = null;
            // Builds the open shift's totals for the cashier; id is passed by reference.
            ClearPosEntity shift = ClearPosManager.GetClearData(Eid, ref id);
            // Cash-in 100, sale total and received 110, cash 100 and card 30 from the accounts,
            // change 20.
            Assert.Equal(new[] { 100m, 110m, 110m, 100m, 30m, 20m }, new[] { shift.InMoney, shift.TotalMoney, shift.TotalInMoney, shift.CashMoney, shift.BankMoney, shift.ChangeMoney });
            // In the drawer: the float 100 and the cash 100 taken less the change 20.
            Assert.Equal(180m, shift.DifferenceMoney);

            // Saving closes the shift, so a second GetClearData finds no open shift and returns
            // null.
            Assert.NotNull(ClearPosManager.SetClearData(Eid, shift));
            Assert.Null(ClearPosManager.GetClearData(Eid, ref id));
        }

        [Fact]
        public void CheckoutAndCashInWaitForTheDayEndOfAnEarlierSalesDay()
        {
            Assert.Equal("保存成功！", PosSaleBillManager.SaveBill(Sale("MD0001")));
            // Moves the saved sale back one day, making it the last sale of an earlier day that
            // has no day end.
            Exec("UPDATE PosSaleBillIndex SET billtime=datetime(billtime,'-1 day'), billdate=datetime(billdate,'-1 day')");

            // The check that DoBalance.Balance and DoInOrOutMoney.IntoMoney make before they go on.
            Assert.False(DayBanalcesManager.MaxBillIsOfDay(DateTime.Now));
            // The same check, made on the date of the newest bill.
            Assert.False(new DayBanalcesManager().IsEndofDay(PosSaleBillManager.GetMaxBillDate(DateTime.Now)));

            // A default model is enough to record a day end; the cache is cleared next so the
            // check reads the new row.
            Assert.True(new DayBanalcesManager().InsertEndOfDay(new DayBanalcesModel()));
            CacheList.InvalidateAllCache();
            Assert.True(DayBanalcesManager.MaxBillIsOfDay(DateTime.Now));
            // The day end closes today as well: cash-in refuses "已经日结" until tomorrow.
            Assert.True(DayBanalcesManager.GetMaxDayBanalcesDate() > DateTime.Now.Date);
        }

        [Fact]
        public void DayEndCheckIsMadeAgainOnTheNextDay()
        {
            Assert.Equal("保存成功！", PosSaleBillManager.SaveBill(Sale("MD0001")));
            // A sale made today belongs to today, so no day end is due yet.
            Assert.True(DayBanalcesManager.MaxBillIsOfDay(DateTime.Now));
            // After midnight today's sale is an earlier day's, and it has no day end.
            Assert.False(DayBanalcesManager.MaxBillIsOfDay(DateTime.Now.AddDays(1)));
        }

        [Fact]
        public void OnlineLoginAsksTheServerAndTheVersionComesFromIt()
        {
            Assert.True(CommonUtils.SavePosZTInfo(new PosZTInfoModel { WebServiceUrl = erp.ServiceUrl, ServerDbName = "demo", PosId = 1 }));
            MasterFormManager.GetcurrentLedger();
            // Local cashier 001 with the password stored as AppUtil's MD5 of 123.
            Exec("INSERT INTO PosLoginUser(eid,UserCode,fullname,password,etypeid,lim) VALUES(7,'001','张三',@p0,'00001','')", AppUtil.GetMd5("123"));
            var msgs = new List<string>();
            // The answer comes back on the login form's thread, as in the program.
            using (var form = new System.Windows.Forms.Form())
            {
                // Reading Handle creates the window handle, which the reply needs in order to be
                // delivered on this form's thread.
                IntPtr handle = form.Handle;
                foreach (string password in new[] { "123", "999" })
                {
                    // Message count before the call; the loop pumps window messages until one more
                    // reply arrives or 30 s pass.
                    int count = msgs.Count;
                    LoginUserManager.Login(form, "001", password, "demo", true, user => msgs.Add(user["LoginMsg"]));
                    for (var until = DateTime.Now.AddSeconds(30); msgs.Count == count && DateTime.Now < until; )
                        System.Windows.Forms.Application.DoEvents();
                }
            }

            // Password 123 succeeds and 999 is refused, one reply each, in call order.
            Assert.Equal(new[] { "登录成功！", "用户名或密码错误！" }, msgs);
            // Version read from the server database after the login.
            Assert.Equal("1.0", CommonUtils.GetVersionFromServerDB()["PosVersion"].ToString());
        }

        [Fact]
        public void OnlineLoginThatTheServerAnswersWithAnErrorSaysTheConnectionFailed()
        {
            // A server that answers every request with 500.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            // Binding port 0 lets the system choose a free port; the listener is stopped at once
            // so HttpListener can take that port.
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = new System.Net.HttpListener();
            server.Prefixes.Add("http://localhost:" + port + "/");
            server.Start();
            // Only one context is accepted: the first request gets 500 and any later request is
            // left without an answer.
            server.BeginGetContext(ar => { var context = server.EndGetContext(ar); context.Response.StatusCode = 500; context.Response.Close(); }, null);
            Assert.True(CommonUtils.SavePosZTInfo(new PosZTInfoModel { WebServiceUrl = "http://localhost:" + port + "/", ServerDbName = "demo", PosId = 1 }));
            MasterFormManager.GetcurrentLedger();
            var msgs = new List<string>();
            using (var form = new System.Windows.Forms.Form())
            {
                IntPtr handle = form.Handle;
                // Online login against the failing server, with the same pumping wait as the login
                // test above.
                LoginUserManager.Login(form, "001", "123", "demo", true, user => msgs.Add(user["LoginMsg"]));
                for (var until = DateTime.Now.AddSeconds(30); msgs.Count == 0 && DateTime.Now < until; )
                    System.Windows.Forms.Application.DoEvents();
            }
            server.Close();
            // Exactly one reply, the connection failure.
            Assert.Equal(new[] { "连接服务器失败！" }, msgs);
        }

        [Fact]
        public void OfflineLoginChecksTheDownloadedCashier()
        {
            Exec("INSERT INTO PosLoginUser(eid,UserCode,fullname,password,etypeid,lim) VALUES(7,'001','张三',@p0,'00001','')", AppUtil.GetMd5("123"));
            var msgs = new List<string>();
            Dictionary<string, string> cashier = null;
            // Records every reply and keeps the user map only when it carries an Eid.
            LoginUserManager.LoginedMethod done = user => { msgs.Add(user["LoginMsg"]); if (user.ContainsKey("Eid")) cashier = user; };

            // No form and online false; three calls cover the right password, a wrong password and
            // an unknown user.
            LoginUserManager.Login(null, "001", "123", "db", false, done);
            LoginUserManager.Login(null, "001", "124", "db", false, done);
            LoginUserManager.Login(null, "002", "123", "db", false, done);

            // Right password, wrong password 124 and unknown user 002 each give their own message.
            Assert.Equal(new[] { "登录成功！", "密码错误，请重新输入密码！", "请输入正确的用户名" }, msgs);
            // Only the successful login carried Eid, and it is the row's eid 7.
            Assert.Equal("7", cashier["Eid"]);
        }

        /// <summary>
        /// A downloaded pack as the server makes it: a DataTable, BinaryFormatter, gzip.
        /// </summary>
        private static string WritePack(string name, DataTable table)
        {
            // The file is named .rar but holds a gzip stream, which DecompressData reads back in
            // Pack.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "downloaddata", "1", name + ".rar");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The formatter writes into the gzip stream. The inner using disposes gzip before the
            // file, so the compressed trailer is flushed before the file closes.
            using (var file = File.Create(path))
            using (var gzip = new GZipStream(file, CompressionMode.Compress))
                new BinaryFormatter().Serialize(gzip, table);
            return path;
        }

        private static DataTable GoodsStocks(decimal cost)
        {
            // Columns default to string; the row for PID 1 carries the cost under test, and the
            // row for PID 2 carries a fixed 3.5.
            var table = new DataTable("GoodsStocks");
            foreach (string column in new[] { "PTypeID", "KTypeID", "PID", "KID", "avgcostprice" })
                table.Columns.Add(column);
            table.Rows.Add("0000100001", "00001", 1, 1, cost);
            table.Rows.Add("0000100002", "00001", 2, 1, 3.5m);
            return table;
        }

        /// <summary>
        /// What AcsyPosDataForm does with each pack: read it, attach the table's sync maps, write it into the local table
        /// (a full download replaces, a later one updates the matching rows).
        /// </summary>
        private static SyncModel Pack(string path)
        {
            var helper = new DownLoadDataHelper();
            // Sync maps come from the helper for GoodsStocks; the where fields decide which local
            // rows a later pack updates.
            return new SyncModel { Dt = AcsyPosData.DecompressData(path), TableName = "GoodsStocks", PackName = "GoodsStocks", SyncFields = helper.GetSyncFields("GoodsStocks"), SyncWhereFields = helper.GetSyncWhereFields("GoodsStocks") };
        }

        [Fact]
        public void DownloadedPackIsSyncedIntoTheLocalTable()
        {
            // Full write of the first pack, at cost 12.5.
            SyncModelManager.SysncPosData(Pack(WritePack("GoodsStocks", GoodsStocks(12.5m))));
            Assert.Equal(12.5m, Convert.ToDecimal(Scalar("SELECT avgcostprice FROM GoodsStocks WHERE PID=1 AND KID=1")));

            // A second pack at cost 13 updates the two rows that match instead of adding more, so
            // the count stays 2.
            SyncModelManager.AddSyncPosData(Pack(WritePack("GoodsStocks", GoodsStocks(13m))));
            Assert.Equal(2L, Scalar("SELECT count(*) FROM GoodsStocks"));
            Assert.Equal(13m, Convert.ToDecimal(Scalar("SELECT avgcostprice FROM GoodsStocks WHERE PID=1 AND KID=1")));
        }

        [Fact]
        public void UpdateSentInTwoPartsReplacesTheTableWithBothParts()
        {
            // The cashiers come as LoginUser_1 and LoginUser_2 and fill PosLoginUser: the first part empties it.
            Exec("INSERT INTO PosLoginUser(eid,UserCode,fullname,password,etypeid,lim) VALUES(9,'009','离职的','','00001','')");
            var helper = new DownLoadDataHelper();
            foreach (string code in new[] { "001", "002" })
            {
                var users = new DataTable("LoginUser");
                // Columns come from the map's values, so the Rows.Add values below must follow its
                // order and count.
                foreach (object column in helper.GetSyncFields("PosLoginUser").Values)
                    users.Columns.Add(column.ToString());
                users.Rows.Add("收银员" + code, code, "", "", "00001", code, 0, 0);
                // Leading zeros are trimmed: 001 gives LoginUser_1 and 002 gives LoginUser_2.
                string part = "LoginUser_" + code.TrimStart('0');
                SyncModelManager.AddSyncPosData(new SyncModel { Dt = AcsyPosData.DecompressData(WritePack(part, users)), TableName = "PosLoginUser", PackName = part,
                    SyncFields = helper.GetSyncFields("PosLoginUser"), SyncWhereFields = helper.GetSyncWhereFields("PosLoginUser") });
            }
            // Seeded user 009 is gone and both parts' rows remain, joined in code order.
            Assert.Equal("001,002", Scalar("SELECT group_concat(UserCode) FROM (SELECT UserCode FROM PosLoginUser ORDER BY UserCode)"));
        }

        [Fact]
        public void TableDownloadFromTheServerOverwritesTheTillsChangedRows()
        {
            Assert.True(CommonUtils.SavePosZTInfo(new PosZTInfoModel { WebServiceUrl = erp.ServiceUrl, ServerDbName = "demo", PosId = 1 }));
            MasterFormManager.GetcurrentLedger();
            // Local edits to cashier 001 and product 1 that the download should overwrite.
            Exec("INSERT INTO PosLoginUser(eid,UserCode,fullname,password,etypeid,lim) VALUES(7,'001','改过的名字','','00001','')");
            Exec("INSERT INTO Ptype(Pid,UserCode,FullName) VALUES(1,'P0001','改过的名字')");
            // Marks the service as reachable; the last assertion checks that the download leaves
            // it so.
            InvokeService.IsNetConnect = true;

            // A full download: the old rows go first (the caller's part), then each table is fetched and written.
            SyncModelManager.DeleteOldData();
            // Each TableMsg pairs a cache key with a table name; two tables are fetched.
            PosDataDowload.DownLoadTable(new List<TableMsg> { new TableMsg { CacheKey = "LoginUser", tableName = "LoginUser" }, new TableMsg { CacheKey = "Ptype", tableName = "Ptype" } });

            Assert.Equal("张三", Scalar("SELECT fullname FROM PosLoginUser WHERE UserCode='001'"));
            Assert.Equal("可口可乐330ml", Scalar("SELECT FullName FROM Ptype WHERE Pid=1"));
            // recprice comes from the server row as well, not only the names.
            Assert.Equal(3.5m, Convert.ToDecimal(Scalar("SELECT recprice FROM Ptype WHERE Pid=1")));
            Assert.True(InvokeService.IsNetConnect);
        }

        [Fact]
        public void EveryDownloadedTableHasItsSyncMaps()
        {
            // The local names AcsyPosDataForm syncs: the pack list (the KConfig packs only filter the rule tables, and the
            // PriceRulePriority packs share one map) and the tables it fetches one by one.
            var names = PosDataModel.GetPosDataModelList().Select(m => m.LocalTableName).Where(n => n.IndexOf("KConfig") < 0)
                .Select(n => n.IndexOf("PriceRulePriority") >= 0 ? "PriceRulePriority" : n)
                .Concat(new[] { "Stock", "BType", "PosConfigInfo", "PosMonthEndConfig", "ElectronicScaleInterfaceConfig", "PosColumnConfig" });
            // A name counts as missing when either lookup throws NullReferenceException; any other
            // exception fails the test.
            var helper = new DownLoadDataHelper();
            var missing = names.Where(n => { try { helper.GetSyncFields(n); helper.GetSyncWhereFields(n); return false; } catch (NullReferenceException) { return true; } });
            Assert.Empty(missing);
        }
    }
}
