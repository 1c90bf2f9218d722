/*
 * Tests the SQLite data-access services, each resolved through
 * AbstractDALFactory<T>.ChooseFactory, against the program's own database file. xUnit builds a new
 * instance for every test, so the constructor copies the factory databases over the working copies
 * before each one and sets the culture the DAL's date strings rely on. Sale supplies one fixed
 * bill that most tests save first; results are then read back through other services or straight
 * from the tables with Scalar. Eid ties the bills, cash lines and shift queries to one employee,
 * so each shift lookup finds what the test wrote.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.Sqllit;
using Calmebex.PosModel;
using Xunit;

namespace Dal.Tests
{
    /// <summary>
    /// One class, so the tests run one after another on the same program folder: each starts from a fresh
    /// copy of the factory databases where Settings looks for them.
    /// </summary>
    public class DalTests
    {
        /// <summary>
        /// The employee id used for every bill, cash line and shift query in these tests.
        /// </summary>
        private const int Eid = 7;

        public DalTests()
        {
            // The program runs with a culture whose general date format is yyyy-MM-dd HH:mm:ss (the DAL writes shift times with DateTime.ToString()).
            var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            culture.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            // The default culture covers threads created later; the current culture covers this
            // one.
            CultureInfo.DefaultThreadCurrentCulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Overwriting the working copy discards whatever the previous test wrote.
            File.Copy(Path.Combine(dir, "factory", "posdata.s3db"), Path.Combine(dir, "posdata.s3db"), true);
            File.Copy(Path.Combine(dir, "factory", "masterForm"), Path.Combine(dir, "masterForm"), true);
        }

        private static T Service<T>() where T : class
        {
            // It can return null when no implementation exists, which
            // EveryServiceTheCallersAskForResolves checks for every interface.
            return AbstractDALFactory<T>.ChooseFactory();
        }

        private static object Scalar(string sql)
        {
            // Returns the first column of the first row untyped, so count(*) arrives as a long and
            // sums are converted by the caller.
            using (var db = new DBHelper(Settings.DbConnectionString))
                return db.ExecuteFirstRowSQL(sql)[0];
        }

        /// <summary>
        /// A sale of two lines paid 100 cash (20 change) and 30 by bank card.
        /// </summary>
        private static BillIndex Sale(string code, DateTime time, int draft = 0)
        {
            var bill = new BillIndex { BillType = 305, BillCode = code, BillDate = time, BillTime = time, EID = Eid, Draft = draft, TotalMoney = 110, TotalInMoney = 130, ChangeMoney = 20 };
            bill.details.Add(new BillDetail { PID = 1, Qty = 2, RetailPrice = 25, Price = 25, RetailTotal = 50, Total = 50, UnitID = 1, UnitRate = 1, BarCode = "6900001" });
            // The same goods in a second unit with rate 12 and no barcode.
            bill.details.Add(new BillDetail { PID = 1, Qty = 2, RetailPrice = 30, Price = 30, RetailTotal = 60, Total = 60, UnitID = 2, UnitRate = 12 });
            bill.accounts.Add(new BillAccout { Paystyle = "现金", ATotal = 100, Rate = 1, Comment = "" });
            bill.accounts.Add(new BillAccout { Paystyle = "银行卡", ATotal = 30, Rate = 1, Comment = "" });
            return bill;
        }

        private static PosFlowNoConfigModel FlowNo()
        {
            // The default model is the daily numbering, read with mode 0 by GetBillCodeSeed below.
            return new PosFlowNoConfigModel();
        }

        [Fact]
        public void EveryServiceTheCallersAskForResolves()
        {
            Type[] asked =
            {
                typeof(IBuyOverDiscountShowService), typeof(IBuyOverMinusTotalShowService), typeof(IClearPosService), typeof(ICommonUtilsService),
                typeof(IDayBanalces), typeof(IDepositBillService), typeof(IEmployee), typeof(IEnoughBindGoodsService), typeof(IEnoughDiscountShowService),
                typeof(IEnoughGiftShowService), typeof(IEnoughSpecialPriceShowService), typeof(ILoginService), typeof(IMultAccountPayService),
                typeof(IPosBillUpLoadService), typeof(IPosCashDetailService), typeof(IPosComSysdataService), typeof(IPosConfigInfo),
                typeof(IPosCouponBillService), typeof(IPosFlowNoConfigService), typeof(IPosMonthEndConfigService), typeof(IPosMulAccount),
                typeof(IPosSaleBillService), typeof(IPosZTInfo), typeof(IPriceRule), typeof(IPromoService), typeof(IProxyConfigService),
                typeof(IPtypeService), typeof(IPtypeShortCutService), typeof(ISyncModelService), typeof(ISysdataService), typeof(ITranQueryService),
                typeof(IVipCardChargeIndexService), typeof(IVipCardRechargeRecordService)
            };
            var choose = typeof(AbstractDALFactory<>);
            // Closes the open generic over each interface, calls its static ChooseFactory, and
            // keeps the names of those that gave null.
            var missing = asked.Where(t => choose.MakeGenericType(t).GetMethod("ChooseFactory", Type.EmptyTypes).Invoke(null, null) == null).Select(t => t.Name);
            Assert.Empty(missing);
        }

        [Fact]
        public void SaleBillWithDetailsAndAccountsIsSavedAndReadBack()
        {
            var sales = Service<IPosSaleBillService>();
            Assert.True(sales.Save(Sale("S1", DateTime.Now), FlowNo()));

            // Read back as the bill query does: index by code, then lines and payments.
            var bill = Service<ITranQueryService>().GetBillIndex("S1");
            sales.LoadBillDetail(bill.PosBillNumberID.ToString(), bill);
            sales.LoadBillAccout(bill.PosBillNumberID.ToString(), bill);
            Assert.Equal(305, bill.BillType);
            Assert.Equal(new[] { 50m, 60m }, bill.details.Select(d => d.Total));
            // Cash is stored net of change and read back as tendered.
            Assert.Equal(80m, Convert.ToDecimal(Scalar("SELECT Atotal FROM PosMulAccount WHERE Paystyle='现金'")));
            Assert.Equal(new[] { 100m, 30m }, bill.accounts.Select(a => a.ATotal));
        }

        [Fact]
        public void FailedSaveRollsBackTheWholeBill()
        {
            var bill = Sale("S1", DateTime.Now);
            // A coupon payment must be commented "kind(code)"; without it the save fails after the index and lines are written.
            bill.accounts.Add(new BillAccout { Paystyle = "优惠券", ATotal = 5, Comment = "代金券" });
            // The failure is reported as false, not thrown.
            Assert.False(Service<IPosSaleBillService>().Save(bill, FlowNo()));

            // All four counts summed must be zero, so no index, line, payment or shift row
            // survives the failed save.
            Assert.Equal(0L, Scalar("SELECT (SELECT count(*) FROM PosSaleBillIndex)+(SELECT count(*) FROM PosSaleBill)+(SELECT count(*) FROM PosMulAccount)+(SELECT count(*) FROM PosClearBill)"));
        }

        [Fact]
        public void HeldBillIsCountedButOpensNoShiftUntilPosted()
        {
            var sales = Service<IPosSaleBillService>();
            var clear = Service<IClearPosService>();
            var bill = Sale("S1", DateTime.Now, draft: 1);
            Assert.True(sales.Save(bill, FlowNo()));
            // The held bill is counted (the count comes back as a string), and an empty clear id
            // means no shift was opened.
            Assert.Equal("1", sales.GetHangBillCount());
            Assert.Equal(string.Empty, clear.GetClearID(Eid));

            bill.Draft = 0;
            // Saving the same object with Draft 0 posts it; the index count stays 1, so it updates
            // the held bill rather than adding a second.
            Assert.True(sales.Save(bill, FlowNo()));
            Assert.Equal("0", sales.GetHangBillCount());
            Assert.Equal(1L, Scalar("SELECT count(*) FROM PosSaleBillIndex"));
            Assert.NotEqual(string.Empty, clear.GetClearID(Eid));
        }

        [Fact]
        public void HandoverTakesTheShiftsBillsAndIsClosed()
        {
            // Dated a few seconds back so it lies inside the shift window that ends at the time
            // taken below.
            Assert.True(Service<IPosSaleBillService>().Save(Sale("S1", DateTime.Now.AddSeconds(-5)), FlowNo()));
            var clear = Service<IClearPosService>();
            string id = clear.GetClearID(Eid);
            string start = clear.GetClearStartTime(Eid);
            Assert.False(clear.IsClearOver(Eid));

            // The shift's single total row equals the bill's TotalMoney of 110.
            Assert.Equal(110m, Convert.ToDecimal(Assert.Single(clear.GetTotalMoney(Eid, start).Rows.Cast<DataRow>())["Totalmoney"]));
            var end = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Cash 100 and bank 30 match the bill's tender; saving under the shift id closes it,
            // which IsClearOver then reports.
            Assert.True(clear.SavePosClearInfo(new ClearPosEntity { EID = Eid, EndTime = end, TotalMoney = 110, CashMoney = 100, BankMoney = 30 }, id));

            Assert.True(clear.IsClearOver(Eid));
            // Empty user code and employee with the shift's start and end times; the query is
            // expected to return exactly the one handover.
            var query = new Dictionary<string, string> { { "UserCode", "" }, { "Employee", "" }, { "StartTime", start }, { "EndTime", end } };
            var saved = Assert.Single(clear.GetClearPosData(query));
            Assert.Equal(110m, saved.TotalMoney);
            Assert.Equal(30m, saved.BankMoney);
        }

        [Fact]
        public void ShiftCashInAndOutAreSummedSeparately()
        {
            var cash = Service<IPosCashDetailService>();
            // One minute back so the three lines added now fall inside the window.
            string start = DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss");
            // Type 0 is cash in and 1 is cash out: in = 100 + 50.5 = 150.5, while out keeps its
            // sign as -30.
            foreach (var (total, type) in new[] { (100m, 0), (50.5m, 0), (-30m, 1) })
                cash.AddPosCashDetail(new PosCashDetail { Datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), FlowDate = DateTime.Now.ToString("yyyy-MM-dd"), Total = total, EID = Eid, OperatorID = Eid, Type = type });

            var clear = Service<IClearPosService>();
            Assert.Equal(150.5m, clear.GetInMoney(Eid, start));
            Assert.Equal(-30m, clear.GetOutMoney(Eid, start));
        }

        [Fact]
        public void NextFlowNumberFollowsTheSeed()
        {
            var utils = Service<ICommonUtilsService>();
            var sales = Service<IPosSaleBillService>();
            var daily = FlowNo();
            // Daily numbering starts at 1, and SetBillCodeSeed moves it on by one.
            Assert.Equal(1, utils.GetBillCodeSeed(0, daily));
            sales.SetBillCodeSeed(daily);
            Assert.Equal(2, utils.GetBillCodeSeed(0, daily));

            var custom = new PosFlowNoConfigModel { IsDiy = 1, Prefix = "P01", FlowNoLen = 4, FlowNoStartVal = 5 };
            // Custom numbering starts at FlowNoStartVal, 5, and moves on to 6 in the same way.
            Assert.Equal(5, utils.GetBillCodeSeed(1, custom));
            sales.SetBillCodeSeed(custom);
            Assert.Equal(6, utils.GetBillCodeSeed(1, custom));
        }

        [Fact]
        public void DailyReportSumsEachBillByPayStyle()
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
                db.ExecuteNonQuerySQL("INSERT INTO POSPayType(ID,UserCode,FullName,Priority) VALUES(1,'1','现金',1),(2,'10','银行卡',2)");
            Assert.True(Service<IPosSaleBillService>().Save(Sale("S1", DateTime.Now), FlowNo()));

            var row = Assert.Single(Service<IPosSaleBillService>().GetBillDetails(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), 0, 0).Rows.Cast<DataRow>());
            // The report shows cash as tendered, 100, not the 80 stored net of change.
            Assert.Equal(100m, Convert.ToDecimal(row["CashMoneyTotal"]));
            Assert.Equal(30m, Convert.ToDecimal(row["Bank"]));
        }

        [Fact]
        public void EarlierDayWithBillsMustBeClosedByDayEnd()
        {
            var yesterday = DateTime.Now.AddDays(-1);
            Assert.True(Service<IPosSaleBillService>().Save(Sale("S1", yesterday), FlowNo()));
            var days = Service<IDayBanalces>();
            object maxDate = null;
            // 0 means an earlier day with bills is still open; maxDate is set to that day's date,
            // without its time.
            Assert.Equal(0, days.GetLastDateIsOfDay(DateTime.Now, ref maxDate));
            Assert.Equal(yesterday.Date, maxDate);

            // A default model is enough to close the open day, after which the same call gives 1.
            Assert.True(days.InsertEndOfDay(new DayBanalcesModel()));
            Assert.Equal(1, days.GetLastDateIsOfDay(DateTime.Now, ref maxDate));
        }

        [Fact]
        public void UnitBarcodeFindsItsUnitAndGoodsCodeFindsEveryUnit()
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
                db.ExecuteNonQuerySQL(@"INSERT INTO Ptype(Pid,UserCode,FullName,EntryCode,baseUnitId,deleted) VALUES(1,'P001','可乐','6900001',1,0);
                    INSERT INTO PType_Units_Ext(PID,UnitsID,UnitsName,Rate,EntryCode,IsDefaultUnit) VALUES(1,1,'瓶',1,'',1),(1,2,'箱',12,'6900012',0);
                    INSERT INTO Ptype_Price(Pid,UnitID,RetailPrice) VALUES(1,1,2.5),(1,2,30);");
            var ptypes = Service<IPtypeService>();

            // A unit barcode matches only its own unit and that unit's price; the goods code
            // matches both units.
            var box = Assert.Single(ptypes.GetPtypeWithFilter("6900012", false, 0, false, "retailprice").Tables[0].Rows.Cast<DataRow>());
            Assert.Equal("箱", box["UnitsName"]);
            Assert.Equal(30m, Convert.ToDecimal(box["retailprice"]));
            Assert.Equal(2, ptypes.GetPtypeWithFilter("P001", false, 0, false, "retailprice").Tables[0].Rows.Count);
        }

        [Fact]
        public void DepositingAgainUpdatesTheSaleBillsOneDepositBill()
        {
            var deposits = Service<IDepositBillService>();
            // Two deposits on the same bill and line, of 2 and then 5.
            foreach (decimal deposited in new[] { 2m, 5m })
            {
                var bill = new DepositBillIndex { PosBillNumberID = 1, BillCode = "S1", DepositPerson = "王", DepositBillTime = DateTime.Now, SaleTime = DateTime.Now };
                bill.details.Add(new DepositBillDetail { BillNumberID = 1, PosBillDetailID = 11, PID = 1, UnitID = 1, saleqty = 6, depositedqty = deposited });
                Assert.True(deposits.Save(bill));
            }

            Assert.True(deposits.IsExistDepositBill("S1"));
            Assert.Equal(1L, Scalar("SELECT count(*) FROM DepositBillIndex"));
            // The second save replaced the first rather than adding to it: one index row, and the
            // deposited quantity is 5, not 7.
            Assert.Equal(5m, Convert.ToDecimal(Assert.Single(deposits.LoadDepositBillDetail(11, 1, 1).Rows.Cast<DataRow>())["depositedqty"]));
        }
    }
}
