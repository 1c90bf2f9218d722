/*
 * Reads completed sale bills from the local SQLite database and returns them as DataTables,
 * BillIndex objects or a code lookup dictionary. Each public method creates its own DBHelper on
 * Settings.DbConnectionString inside a using block, binds its parameters, runs one SELECT and maps
 * the rows, so calls share no connection or state. Most header queries read PosSaleBillIndex and
 * filter on Draft=0. GetBillDetail and GetBillAccout do not read the header: they fill the line
 * items and payment rows of a BillIndex the caller passes in, keyed by its bill number id. The
 * previous and next lookups order bills by datetime(billtime) and step from a known bill number
 * id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Calmebex.PosDAL.IDAL;
using Calmebex.DBUtility;
using Calmebex.PosModel;
using Calmebex.AppUtils;
using System.Collections;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// Implements ITranQueryService with no fields; every method builds and disposes its own
    /// DBHelper.
    /// </summary>
    class TranQueryService : ITranQueryService
    {
        /// <summary>
        /// 获取最新的单据
        /// </summary>
        public DataTable GetLastBillCode(string eid)
        {
            // The subquery finds the latest billtime among non-draft bills of the given EID. The
            // outer query compares only billtime, so it returns every row with exactly that time,
            // and the table can hold more than one row. When the EID has no non-draft bills, MAX
            // yields NULL, the equality never matches, and an empty table comes back.
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                string strSql = "SELECT PosBillnumberID,billcode,TotalMoney,TotalInMoney FROM PosSaleBillIndex WHERE datetime(billtime)=(SELECT MAX(datetime(billtime)) FROM PosSaleBillIndex WHERE Draft=0 AND EID=@EID )";
              
                // Parameters only need to be added before ExecuteDataTable runs, so binding after
                // the SQL text is built is fine.
                dbHelper.AddParameter("@EID", eid);
                return dbHelper.ExecuteDataTable(strSql);
            }
        }
        /// <summary>
        /// 上一笔单据
        /// </summary>
        public DataTable GetPreBillCode(string billNumberID, string eid)
        {
            // Finds the bill just before the given one in billtime order. The subquery reads the
            // reference bill's time, and the outer query keeps strictly earlier non-draft bills of
            // the EID, taking the latest. Because the comparison is strict, a bill with exactly
            // the same time as the reference is skipped. An unknown reference id makes the
            // subquery NULL, so nothing passes and an empty table is returned; the oldest bill
            // also gets an empty table.
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // Convert.ToInt32 throws FormatException for non-numeric text and returns 0 for a
                // null string, so the id must arrive as numeric text; "42" binds as 42.
                dbHelper.AddParameter("@PosBillnumberID", Convert.ToInt32(billNumberID));
                dbHelper.AddParameter("@EID", eid);
                string strSql = @" SELECT PosBillnumberID,billcode,TotalMoney,TotalInMoney 
                                FROM PosSaleBillIndex 
                                WHERE datetime(billtime)<(SELECT datetime(billtime) FROM PosSaleBillIndex WHERE PosBillnumberID=@PosBillnumberID) 
                                AND Draft=0 AND EID=@EID ORDER BY datetime(billtime) DESC limit 1 ";
                return dbHelper.ExecuteDataTable(strSql);
            }
        }
        /// <summary>
        /// 下一笔单据
        /// </summary>
        public DataTable GetNextBillCode(string billNumberID, string eid)
        {
            // Mirror of GetPreBillCode: it keeps strictly later non-draft bills and sorts
            // ascending, so limit 1 returns the nearest following bill. With times 10:00, 10:05,
            // 10:05 and 10:09, starting from one of the 10:05 bills returns the 10:09 bill,
            // because equal times fail the > test. An empty table means the reference is the
            // newest bill or does not exist.
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                dbHelper.AddParameter("@PosBillnumberID", Convert.ToInt32(billNumberID));

                dbHelper.AddParameter("@EID", eid);
                string strSql = @" SELECT PosBillnumberID,billcode,TotalMoney,TotalInMoney 
                                FROM PosSaleBillIndex 
                                WHERE datetime(billtime)>(SELECT datetime(billtime) FROM PosSaleBillIndex WHERE PosBillnumberID=@PosBillnumberID)
                                AND Draft=0 AND EID=@EID ORDER BY datetime(billtime) ASC limit 1 ";
                return dbHelper.ExecuteDataTable(strSql);
            }
        }

        /// <summary>
        /// Loads one non-draft bill header by exact BillCode with no EID condition and maps the
        /// first returned row into a BillIndex. If no row matches, it returns a newly constructed
        /// BillIndex instead of null, so callers must check its fields rather than the reference.
        /// </summary>
        public BillIndex GetBillIndex(string queryCode)
        {
            BillIndex bill = new BillIndex();

            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                dbHelper.AddParameter("@BillCode", queryCode);

                // ifnull turns a NULL buybacktype into -1 inside SQL, which lets the mapping below
                // pass it straight to Convert.ToInt32. The two VIP balance columns get 0 the same
                // way.
                string strSql = @"SELECT posbillnumberid,billtype,backbillnumberid,billdate,billcode,sid,bid,kid,eid,posid,vipcardid,vipcardbname,totalmoney,totalQty,discount,preferencemoney,premoney,totalinmoney,cashmoney,changemoney,currentcent,beforecent,vipcardcode,ifnull(buybacktype,-1) as buybacktype,ifnull(vipbeforemoney,0) as vipbeforemoney,ifnull(vipcurrentmoney,0) as vipcurrentmoney,SaveInCzMoney,BillDescription,CouponCode FROM PosSaleBillIndex WHERE BillCode=@BillCode AND Draft=0";

                DataTable dt = dbHelper.ExecuteDataTable(strSql);

                // Returning here avoids dt.Rows[0], which would throw on an empty table.
                if (dt.Rows.Count < 1) return bill;

                //数据转换
                DataRow dr = dt.Rows[0];

                // DBNull.ToString() is the empty string, so a NULL posbillnumberid or
                // backbillnumberid becomes -1, while the other numeric columns below fall back to
                // 0.
                bill.PosBillNumberID = string.IsNullOrEmpty(dr["posbillnumberid"].ToString()) ? -1 : Convert.ToInt32(dr["posbillnumberid"]);
                // billtype, currentcent and beforecent have no fallback, and Convert throws
                // InvalidCastException on DBNull, so these columns must hold values.
                bill.BillType = Convert.ToInt32(dr["billtype"]);
                bill.BackBillnumberID = string.IsNullOrEmpty(dr["backbillnumberid"].ToString()) ? -1 : Convert.ToInt32(dr["backbillnumberid"]);
                bill.BillDate = dr["billdate"] == null ? DateTime.Now : Convert.ToDateTime(dr["billdate"]);
                bill.BillCode = dr["billcode"] == null ? "" : dr["billcode"].ToString();
                bill.SID = string.IsNullOrEmpty(dr["sid"].ToString()) ? 0 : Convert.ToInt32(dr["sid"]);
                bill.BID = string.IsNullOrEmpty(dr["bid"].ToString()) ? 0 : Convert.ToInt32(dr["bid"]);
                bill.KID = string.IsNullOrEmpty(dr["kid"].ToString()) ? 0 : Convert.ToInt32(dr["kid"]);
                bill.EID = string.IsNullOrEmpty(dr["eid"].ToString()) ? 0 : Convert.ToInt32(dr["eid"]);
                bill.POSID = string.IsNullOrEmpty(dr["posid"].ToString()) ? 0 : Convert.ToInt32(dr["posid"]);
                bill.VipCardID = string.IsNullOrEmpty(dr["vipcardid"].ToString()) ? 0 : Convert.ToInt32(dr["vipcardid"]);
                bill.TotalMoney = string.IsNullOrEmpty(dr["totalmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["totalmoney"]);
                bill.TotalQty = string.IsNullOrEmpty(dr["totalQty"].ToString()) ? 0M : Convert.ToDecimal(dr["totalQty"]);
                bill.DisCount = string.IsNullOrEmpty(dr["discount"].ToString()) ? 0M : Convert.ToDecimal(dr["discount"]);
                bill.PreferenceMoney = string.IsNullOrEmpty(dr["preferencemoney"].ToString()) ? 0M : Convert.ToDecimal(dr["preferencemoney"]);
                bill.PreMoney = string.IsNullOrEmpty(dr["premoney"].ToString()) ? 0M : Convert.ToDecimal(dr["premoney"]);
                bill.TotalInMoney = string.IsNullOrEmpty(dr["totalinmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["totalinmoney"]);
                bill.CashMoney = string.IsNullOrEmpty(dr["cashmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["cashmoney"]);
                bill.ChangeMoney = string.IsNullOrEmpty(dr["changemoney"].ToString()) ? 0M : Convert.ToDecimal(dr["changemoney"]);
                // DataRow lookup by column name ignores case, so "saveinczmoney" and "CouponCode"
                // find the SaveInCzMoney and CouponCode columns of the SELECT.
                bill.SaveInCzMoney = string.IsNullOrEmpty(dr["saveinczmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["saveinczmoney"]);
                // Draft is fixed at 0 because the WHERE clause only admits Draft=0 rows.
                bill.Draft = 0;
                bill.CurrentCent = Convert.ToInt32(dr["currentcent"]);
                // beforecent is read as a 64-bit value and currentcent as 32-bit, so a currentcent
                // above Int32.MaxValue throws OverflowException.
                bill.BeforeCent = Convert.ToInt64(dr["beforecent"]);
                bill.VipCardCode = dr["vipcardcode"].ToString();
                bill.VipCardBname = dr["vipcardbname"].ToString();
                bill.VipBeforeMoney = string.IsNullOrEmpty(dr["vipbeforemoney"].ToString()) ? 0M : Convert.ToDecimal(dr["vipbeforemoney"]);
                bill.VipCurrentMoney = string.IsNullOrEmpty(dr["vipcurrentmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["vipcurrentmoney"]);
                bill.BuyBackType = Convert.ToInt32(dr["buybacktype"]);
                bill.BillDescription = (string.IsNullOrEmpty(dr["billdescription"].ToString())) ? "" : dr["billdescription"].ToString();
                bill.CouponCode = (string.IsNullOrEmpty(dr["CouponCode"].ToString())) ? "" : dr["CouponCode"].ToString();
            }

            return bill;
        }

        public BillIndex GetBillIndex(string queryCode, string eid)
       {
           BillIndex bill = new BillIndex();

           using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
           {
               dbHelper.AddParameter("@BillCode", queryCode);
               dbHelper.AddParameter("@EID", eid);
               string strSql = @"SELECT Billtype,posbillnumberid,billtype,backbillnumberid,billdate,billcode,sid,bid,kid,eid,posid,vipcardid,vipcardbname,totalmoney,totalQty,discount,preferencemoney,premoney,totalinmoney,cashmoney,changemoney,currentcent,beforecent,vipcardcode,ifnull(buybacktype,-1) as buybacktype,ifnull(vipbeforemoney,0) as vipbeforemoney,ifnull(vipcurrentmoney,0) as vipcurrentmoney,SaveInCzMoney,BillDescription,CouponCode FROM PosSaleBillIndex WHERE BillCode=@BillCode AND Draft=0 AND EID=@EID";

               DataTable dt = dbHelper.ExecuteDataTable(strSql);

               if (dt.Rows.Count < 1) return bill;

               //数据转换
               DataRow dr = dt.Rows[0];

               bill.PosBillNumberID = string.IsNullOrEmpty(dr["posbillnumberid"].ToString()) ? -1 : Convert.ToInt32(dr["posbillnumberid"]);
               bill.BillType = Convert.ToInt32(dr["billtype"]);
               bill.BackBillnumberID = string.IsNullOrEmpty(dr["backbillnumberid"].ToString()) ? -1 : Convert.ToInt32(dr["backbillnumberid"]);
               bill.BillDate = dr["billdate"] == null ? DateTime.Now : Convert.ToDateTime(dr["billdate"]);
               bill.BillCode = dr["billcode"] == null ? "" : dr["billcode"].ToString();
               bill.SID = string.IsNullOrEmpty(dr["sid"].ToString()) ? 0 : Convert.ToInt32(dr["sid"]);
               bill.BID = string.IsNullOrEmpty(dr["bid"].ToString()) ? 0 : Convert.ToInt32(dr["bid"]);
               bill.KID = string.IsNullOrEmpty(dr["kid"].ToString()) ? 0 : Convert.ToInt32(dr["kid"]);
               bill.EID = string.IsNullOrEmpty(dr["eid"].ToString()) ? 0 : Convert.ToInt32(dr["eid"]);
               bill.POSID = string.IsNullOrEmpty(dr["posid"].ToString()) ? 0 : Convert.ToInt32(dr["posid"]);
               bill.VipCardID = string.IsNullOrEmpty(dr["vipcardid"].ToString()) ? 0 : Convert.ToInt32(dr["vipcardid"]);
               bill.TotalMoney = string.IsNullOrEmpty(dr["totalmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["totalmoney"]);
               bill.TotalQty = string.IsNullOrEmpty(dr["totalQty"].ToString()) ? 0M : Convert.ToDecimal(dr["totalQty"]);
               bill.DisCount = string.IsNullOrEmpty(dr["discount"].ToString()) ? 0M : Convert.ToDecimal(dr["discount"]);
               bill.PreferenceMoney = string.IsNullOrEmpty(dr["preferencemoney"].ToString()) ? 0M : Convert.ToDecimal(dr["preferencemoney"]);
               bill.PreMoney = string.IsNullOrEmpty(dr["premoney"].ToString()) ? 0M : Convert.ToDecimal(dr["premoney"]);
               bill.TotalInMoney = string.IsNullOrEmpty(dr["totalinmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["totalinmoney"]);
               bill.CashMoney = string.IsNullOrEmpty(dr["cashmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["cashmoney"]);
               bill.ChangeMoney = string.IsNullOrEmpty(dr["changemoney"].ToString()) ? 0M : Convert.ToDecimal(dr["changemoney"]);
               bill.SaveInCzMoney = string.IsNullOrEmpty(dr["saveinczmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["saveinczmoney"]);
               bill.Draft = 0;
               bill.CurrentCent = Convert.ToInt32(dr["currentcent"]);
               bill.BeforeCent = Convert.ToInt64(dr["beforecent"]);
               bill.VipCardCode = dr["vipcardcode"].ToString();
               bill.VipCardBname = dr["vipcardbname"].ToString();
               bill.VipBeforeMoney = string.IsNullOrEmpty(dr["vipbeforemoney"].ToString()) ? 0M : Convert.ToDecimal(dr["vipbeforemoney"]);
               bill.VipCurrentMoney = string.IsNullOrEmpty(dr["vipcurrentmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["vipcurrentmoney"]);
               bill.BuyBackType = Convert.ToInt32(dr["buybacktype"]);
               bill.BillDescription = (string.IsNullOrEmpty(dr["billdescription"].ToString())) ? "" : dr["billdescription"].ToString();
                bill.CouponCode = (string.IsNullOrEmpty(dr["CouponCode"].ToString())) ? "" : dr["CouponCode"].ToString();
            }

           return bill;
       }

        /// <summary>
        /// 查询销售单据
        /// </summary>
        public DataTable GetBillCode(int queryType, string queryFilter, string eid, string startdate, string enddate)
        {
            // The SQL is a fixed base plus one literal clause chosen by queryType. Caller input
            // reaches the query only through bound parameters.
            string strSql = "SELECT billcode,posbillnumberid FROM PosSaleBillIndex WHERE Draft=0 AND EID=@EID ";

            // queryType 1 searches vipcardcode and 2 searches vipcardbname, both limited to the
            // date range. Any other value searches billcode with no date limit, although @sdate
            // and @edate are still bound below.
            switch (queryType)
            {
                case 1: //用卡号查询
                    // billdate is compared as text with datetime() output in the form YYYY-MM-DD
                    // HH:MM:SS. A date-only edate becomes midnight of that day, so bills later on
                    // the end day fall outside the range. A value datetime() cannot parse gives
                    // NULL and matches nothing.
                    strSql += " and vipcardcode like @queryFilter and billdate>=datetime(@sdate) and billdate <=datetime(@edate) ";
                    break;
                case 2://会员姓名
                    strSql += " and vipcardbname like @queryFilter and billdate>=datetime(@sdate) and billdate <=datetime(@edate) ";
                    break;
                default://单据号
                    strSql += " and billcode like @queryFilter ";
                    break;
            }

            DataTable dt;
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // Wrapping the filter in % makes every search a substring match: "12" matches any
                // value containing 12. A null filter concatenates to "%%", which matches every
                // non-null value.
                dbHelper.AddParameter("@queryFilter", "%" + queryFilter + "%");
                dbHelper.AddParameter("@EID", eid);
                dbHelper.AddParameter("@sdate", startdate);
                dbHelper.AddParameter("@edate", enddate);
                dt = dbHelper.ExecuteDataTable(strSql);
            }
            // dt is declared outside the using block so the table can still be returned after the
            // helper is disposed.
            return dt;
        }

        /// <summary>
        /// 查询销售单信息
        /// </summary>
        public BillIndex GetBillDetail(string billNumberID, BillIndex bill)
        {
            // Appends one BillDetail for each PosSaleBill row of the given bill to the caller's
            // bill.details and returns the same instance. The header is not read here, so it is
            // whatever the caller passed in, and details must already exist. Calling this twice on
            // one bill adds every line twice.
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // Unlike the previous and next lookups, the id is bound as the caller's string,
                // without Convert.ToInt32.
                dbHelper.AddParameter("@PosBillnumberID", billNumberID);

                // ptype_units_ext is joined on PID and the line's unit, so each line item matches
                // the unit row it was sold in.
                string strSql = @"SELECT a.PID,a.Qty,a.retailprice,a.Tax,a.discount,a.price,a.total,a.unitid,a.unitrate,b.fullname,c.unitsname,a.saleeid,a.producedate,a.validdate,a.serial,a.goodsnumber,goodscostprice,billcomment FROM PosSaleBill a  LEFT JOIN ptype b ON a.PID=b.PID  LEFT JOIN ptype_units_ext c ON a.PID=c.PID AND a.unitid=c.unitsid  WHERE a.BillnumberID=@PosBillnumberID";

                // Both joins are LEFT joins, so a line whose product or unit row is missing still
                // appears. Its fullname or unitsname is then DBNull, and ToString() gives an empty
                // name.
                DataTable dt = dbHelper.ExecuteDataTable(strSql);

                foreach (DataRow dr in dt.Rows)
                {
                    BillDetail detail = new BillDetail();
                    // The numeric columns have no fallback, so a NULL in any of them throws
                    // InvalidCastException and stops the whole load, leaving the lines already
                    // added in bill.details.
                    detail.PID = Convert.ToInt32(dr["pid"]);
                    detail.Qty = Convert.ToDecimal(dr["qty"]);
                    detail.RetailPrice = Convert.ToDecimal(dr["retailprice"]);
                    detail.Tax = Convert.ToDecimal(dr["tax"]);
                    detail.Discount = Convert.ToDecimal(dr["discount"]);
                    detail.Price = Convert.ToDecimal(dr["price"]);
                    detail.Total = Convert.ToDecimal(dr["total"]);
                    detail.UnitID = Convert.ToInt32(dr["unitid"]);
                    detail.UnitRate = Convert.ToDecimal(dr["unitrate"]);
                    detail.FullName = dr["fullname"].ToString();
                    detail.UnitName = dr["unitsname"].ToString();
                    detail.BillComment = dr["billcomment"].ToString();
                    bill.details.Add(detail);
                }
            }

            return bill;
        }

        /// <summary>
        /// 查询销售单信息
        /// </summary>
        public BillIndex GetBillAccout(string billNumberID, BillIndex bill)
        {
            // Works like GetBillDetail but for payments: each PosMulAccount row of the bill
            // becomes a BillAccout appended to bill.accounts. The account name comes from ac_items
            // by matching ATypeID to Nid, and a missing ac_items row leaves FullName empty through
            // the LEFT JOIN. bill.accounts must already exist.
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                dbHelper.AddParameter("@PosBillnumberID", billNumberID);

                string strSql = @"SELECT a.atypeid,a.atotal,a.vipcardid,b.fullname,a.paystyle FROM PosMulAccount a LEFT JOIN ac_items B ON a.ATypeID = b.Nid WHERE a.BillnumberID = @PosBillnumberID";

                DataTable dt = dbHelper.ExecuteDataTable(strSql);

                foreach (DataRow dr in dt.Rows)
                {
                    BillAccout account = new BillAccout();
                    account.ATypeID = Convert.ToInt32(dr["atypeid"]);
                    account.ATotal = Convert.ToDecimal(dr["atotal"]);
                    // vipcardid has no fallback, so every payment row, even one not tied to a
                    // card, must hold a value there or the conversion throws.
                    account.VipCardID = Convert.ToInt32(dr["vipcardid"]);
                    account.FullName = dr["fullname"].ToString();
                    account.Paystyle = dr["paystyle"].ToString();
                    bill.accounts.Add(account);
                }
            }
            return bill;
        }

        public BillIndex GetLastBillInfo(string pid)
        {
            BillIndex bill = new BillIndex();

            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                string strSql = @" SELECT posbillnumberid,billtype,backbillnumberid,billdate,billcode,sid,bid,kid,eid,posid,vipcardid,vipcardbname,
                                totalmoney,totalQty,discount,preferencemoney,totalinmoney,cashmoney,changemoney,currentcent,beforecent,vipcardcode,
                                premoney,ifnull(buybacktype,-1) as buybacktype,ifnull(vipbeforemoney,0) as vipbeforemoney,ifnull(vipcurrentmoney,0) as vipcurrentmoney,SaveinCzMoney,BillDescription,CouponCode 
                                FROM PosSaleBillIndex WHERE datetime(billdate)=(SELECT MAX(datetime(billdate)) FROM PosSaleBillIndex WHERE Draft=0 AND EID=@PID ) ";

                dbHelper.AddParameter("@PID", pid);

                DataTable dt = dbHelper.ExecuteDataTable(strSql);

                // No matching row returns the default BillIndex, as in GetBillIndex.
                if (dt.Rows.Count < 1) return bill;

                DataRow dr = dt.Rows[0];

                bill.BillType = Convert.ToInt32(dr["billtype"]);
                // Here an empty posbillnumberid maps to 0 rather than the -1 used by GetBillIndex.
                // KID and BackBillnumberID are not assigned in this method.
                bill.PosBillNumberID = string.IsNullOrEmpty(dr["posbillnumberid"].ToString()) ? 0 : Convert.ToInt32(dr["posbillnumberid"]);
                bill.BillDate = dr["billdate"] == null ? DateTime.Now : Convert.ToDateTime(dr["billdate"]);
                bill.BillCode = dr["billcode"] == null ? "" : dr["billcode"].ToString();
                bill.SID = string.IsNullOrEmpty(dr["sid"].ToString()) ? 0 : Convert.ToInt32(dr["sid"]);
                bill.BID = string.IsNullOrEmpty(dr["bid"].ToString()) ? 0 : Convert.ToInt32(dr["bid"]);
                bill.EID = string.IsNullOrEmpty(dr["eid"].ToString()) ? 0 : Convert.ToInt32(dr["eid"]);
                bill.POSID = string.IsNullOrEmpty(dr["posid"].ToString()) ? 0 : Convert.ToInt32(dr["posid"]);
                bill.VipCardID = string.IsNullOrEmpty(dr["vipcardid"].ToString()) ? 0 : Convert.ToInt32(dr["vipcardid"]);
                bill.TotalMoney = string.IsNullOrEmpty(dr["totalmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["totalmoney"]);
                bill.TotalQty = string.IsNullOrEmpty(dr["totalQty"].ToString()) ? 0M : Convert.ToDecimal(dr["totalQty"]);
                bill.DisCount = string.IsNullOrEmpty(dr["discount"].ToString()) ? 0M : Convert.ToDecimal(dr["discount"]);
                bill.PreferenceMoney = string.IsNullOrEmpty(dr["preferencemoney"].ToString()) ? 0M : Convert.ToDecimal(dr["preferencemoney"]);
                bill.TotalInMoney = string.IsNullOrEmpty(dr["totalinmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["totalinmoney"]);
                bill.CashMoney = string.IsNullOrEmpty(dr["cashmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["cashmoney"]);
                bill.ChangeMoney = string.IsNullOrEmpty(dr["changemoney"].ToString()) ? 0M : Convert.ToDecimal(dr["changemoney"]);
                bill.SaveInCzMoney = string.IsNullOrEmpty(dr["saveinczmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["saveinczmoney"]);
                bill.CurrentCent = Convert.ToInt32(dr["currentcent"]);
                bill.BeforeCent = Convert.ToInt64(dr["beforecent"]);
                bill.VipCardCode = dr["vipcardcode"].ToString();
                bill.VipCardBname = dr["vipcardbname"].ToString();
                bill.Draft = 0;
                bill.PreMoney = string.IsNullOrEmpty(dr["premoney"].ToString()) ? 0M : Convert.ToDecimal(dr["premoney"]);
                bill.VipBeforeMoney = string.IsNullOrEmpty(dr["vipbeforemoney"].ToString()) ? 0M : Convert.ToDecimal(dr["vipbeforemoney"]);
                bill.VipCurrentMoney = string.IsNullOrEmpty(dr["vipcurrentmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["vipcurrentmoney"]);
                bill.BuyBackType = Convert.ToInt32(dr["buybacktype"]);
                bill.BillDescription = (string.IsNullOrEmpty(dr["billdescription"].ToString())) ? "" : dr["billdescription"].ToString();
                bill.CouponCode = (string.IsNullOrEmpty(dr["CouponCode"].ToString())) ? "" : dr["CouponCode"].ToString();
            }

            return bill;
        }


        /// <summary>
        /// Maps the PosBillnumberID text of every bill whose code contains filter to its BillCode,
        /// with no Draft or EID condition. It also adds a status entry under the key "message":
        /// "empty" when nothing matched and "success" otherwise. A successful result therefore
        /// holds one more entry than the matched rows.
        /// </summary>
        public Dictionary<String, String> GetBillIds(string filter)
        {
            Dictionary<String, String> dic = new Dictionary<String, String>();

            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT BillCode,PosBillnumberID FROM PosSaleBillIndex ");
                strSql.Append(" WHERE BillCode LIKE @filter "); 

                dbHelper.AddParameter("@filter", "%" + filter + "%");

                DataTable dt = dbHelper.ExecuteDataTable(strSql.ToString());

                if (dt == null || dt.Rows.Count == 0)
                {
                    dic["message"] = "empty";
                }
                else
                {
                    dic["message"] = "success";
                    foreach (DataRow dr in dt.Rows)
                    {
                        // The indexer assigns rather than adds, so a repeated id overwrites the
                        // earlier code instead of throwing.
                        dic[dr["PosBillnumberID"].ToString()] = dr["BillCode"].ToString();
                    }
                }
                // Returning inside the using block still disposes dbHelper before the caller gets
                // the dictionary.
                return dic;
            }
        }
        
        /// <summary>
        /// Searches non-draft bills whose code contains queryCode, excludes Billtype 307, and
        /// returns up to 20 of the newest by billdate as BillIndex objects. A null or empty table
        /// gives an empty list, never null.
        /// </summary>
        public IEnumerable<BillIndex> GetBillIndexs(string queryCode)
        {
            List<BillIndex> list = new List<BillIndex>();

            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                string strSql = "SELECT posbillnumberid,billtype,backbillnumberid,billdate,billcode,sid,bid,kid,eid,posid,vipcardid,"
                              + "vipcardbname,totalmoney,totalQty,discount,preferencemoney,premoney,totalinmoney,cashmoney,changemoney,currentcent,"
                              + "beforecent,vipcardcode,ifnull(buybacktype,-1) as buybacktype,ifnull(vipbeforemoney,0) as vipbeforemoney,ifnull(vipcurrentmoney,0) as vipcurrentmoney,"
                              + "SaveInCzMoney,BillDescription,CouponCode"
                              + " FROM PosSaleBillIndex WHERE BillCode like @queryCode AND Draft=0 and Billtype!=307 ORDER BY billdate desc "
                              + " limit 0,20";

                // limit 0,20 is SQLite's offset,count form: skip none, take 20. The % wrapping
                // makes queryCode a substring match, so "05" matches any code containing 05.
                dbHelper.AddParameter("@queryCode", "%" + queryCode + "%");

                DataTable dt = dbHelper.ExecuteDataTable(strSql);

                if (dt == null || dt.Rows.Count < 1) return list;

                foreach (DataRow dr in dt.Rows)
                {
                    BillIndex bill = new BillIndex();

                    // Uses the same per-column rules as GetBillIndex: empty ids become -1, other
                    // empty numbers become 0, and billtype, currentcent, beforecent and
                    // buybacktype must be non-NULL.
                    bill.PosBillNumberID = string.IsNullOrEmpty(dr["posbillnumberid"].ToString()) ? -1 : Convert.ToInt32(dr["posbillnumberid"]);
                    bill.BillType = Convert.ToInt32(dr["billtype"]);
                    bill.BackBillnumberID = string.IsNullOrEmpty(dr["backbillnumberid"].ToString()) ? -1 : Convert.ToInt32(dr["backbillnumberid"]);
                    bill.BillDate = dr["billdate"] == null ? DateTime.Now : Convert.ToDateTime(dr["billdate"]);
                    bill.BillCode = dr["billcode"] == null ? "" : dr["billcode"].ToString();
                    bill.SID = string.IsNullOrEmpty(dr["sid"].ToString()) ? 0 : Convert.ToInt32(dr["sid"]);
                    bill.BID = string.IsNullOrEmpty(dr["bid"].ToString()) ? 0 : Convert.ToInt32(dr["bid"]);
                    bill.KID = string.IsNullOrEmpty(dr["kid"].ToString()) ? 0 : Convert.ToInt32(dr["kid"]);
                    bill.EID = string.IsNullOrEmpty(dr["eid"].ToString()) ? 0 : Convert.ToInt32(dr["eid"]);
                    bill.POSID = string.IsNullOrEmpty(dr["posid"].ToString()) ? 0 : Convert.ToInt32(dr["posid"]);
                    bill.VipCardID = string.IsNullOrEmpty(dr["vipcardid"].ToString()) ? 0 : Convert.ToInt32(dr["vipcardid"]);
                    bill.TotalMoney = string.IsNullOrEmpty(dr["totalmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["totalmoney"]);
                    bill.TotalQty = string.IsNullOrEmpty(dr["totalQty"].ToString()) ? 0M : Convert.ToDecimal(dr["totalQty"]);
                    bill.DisCount = string.IsNullOrEmpty(dr["discount"].ToString()) ? 0M : Convert.ToDecimal(dr["discount"]);
                    bill.PreferenceMoney = string.IsNullOrEmpty(dr["preferencemoney"].ToString()) ? 0M : Convert.ToDecimal(dr["preferencemoney"]);
                    bill.PreMoney = string.IsNullOrEmpty(dr["premoney"].ToString()) ? 0M : Convert.ToDecimal(dr["premoney"]);
                    bill.TotalInMoney = string.IsNullOrEmpty(dr["totalinmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["totalinmoney"]);
                    bill.CashMoney = string.IsNullOrEmpty(dr["cashmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["cashmoney"]);
                    bill.ChangeMoney = string.IsNullOrEmpty(dr["changemoney"].ToString()) ? 0M : Convert.ToDecimal(dr["changemoney"]);
                    bill.SaveInCzMoney = string.IsNullOrEmpty(dr["saveinczmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["saveinczmoney"]);
                    bill.Draft = 0;
                    bill.CurrentCent = Convert.ToInt32(dr["currentcent"]);
                    bill.BeforeCent = Convert.ToInt64(dr["beforecent"]);
                    bill.VipCardCode = dr["vipcardcode"].ToString();
                    bill.VipCardBname = dr["vipcardbname"].ToString();
                    bill.VipBeforeMoney = string.IsNullOrEmpty(dr["vipbeforemoney"].ToString()) ? 0M : Convert.ToDecimal(dr["vipbeforemoney"]);
                    bill.VipCurrentMoney = string.IsNullOrEmpty(dr["vipcurrentmoney"].ToString()) ? 0M : Convert.ToDecimal(dr["vipcurrentmoney"]);
                    bill.BuyBackType = Convert.ToInt32(dr["buybacktype"]);
                    bill.BillDescription = (string.IsNullOrEmpty(dr["billdescription"].ToString())) ? "" : dr["billdescription"].ToString();
                    bill.CouponCode = (string.IsNullOrEmpty(dr["CouponCode"].ToString())) ? "" : dr["CouponCode"].ToString();

                    // Rows are added in the query's billdate-descending order, so the first list
                    // entry is the newest match.
                    list.Add(bill);
                }
            }

            return list;
        }
    }
}
