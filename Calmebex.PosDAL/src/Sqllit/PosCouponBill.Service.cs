/*
 * Stores and queries coupon issue and return bills kept on this POS terminal. Save writes the bill
 * header, its detail lines, its payment lines, the daily bill-number seed, the clerk's shift log
 * and the day's cash total inside one transaction. It hands its single DBHelper to the private
 * steps so they share that transaction. GetBillCodeSeed reads seed rows of the kind
 * SetBillCodeSeed advances. The other queries list bills by date and clerk, test a stock item's
 * type prefix, and count net issues of a coupon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calmebex.PosDAL.IDAL;
using Calmebex.AppUtils;
using Logging = Calmebex.AppUtils.Logging;
using System.Data;
using Calmebex.PosModel.Coupon;
using Calmebex.Enums;

namespace Calmebex.PosDAL.Sqllit
{
    class PosCouponBillService : IPosCouponBillService
    {
        #region IPosCouponBillService 成员

        /// <summary>
        /// Returns true only after CommitTransaction is reached. Any exception thrown along the way
        /// rolls the transaction back, logs the error and returns false.
        /// </summary>
        public bool Save(PosModel.Coupon.CouponBillIndex bill)
        {
            using (DBUtility.DBHelper db = new DBUtility.DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    db.BeginTransaction();

                    db.AddParameter("@BillCode", bill.BillCode);
                    db.AddParameter("@BillDate", bill.BillDate.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    db.AddParameter("@BillTime", bill.BillTime.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    db.AddParameter("@BillType", bill.BillType);
                    db.AddParameter("@bid", bill.BtypeId);
                    db.AddParameter("@Comment", bill.Comment);
                    db.AddParameter("@kid", bill.KtypeId);
                    db.AddParameter("@PosId", bill.PosId);
                    db.AddParameter("@TotalInMoney", bill.TotalInMoney);
                    db.AddParameter("@ChangeMoney", bill.ChangeMoney);
                    db.AddParameter("@PrefrenceMoney", bill.PrefrenceMoney);
                    db.AddParameter("@PreMoney", bill.PreMoney);
                    db.AddParameter("@EID", bill.EID);
                    db.ExecuteNonQuerySQL(@"insert into Coupon_BillIndex_Pos(BillCode,BillDate,BillTime,BillType,bid,Comment,kid,PosId,TotalInMoney,ChangeMoney,PrefrenceMoney,PreMoney,EID) values(@BillCode,@BillDate,@BillTime,@BillType,@bid,@Comment,@kid,@PosId,@TotalInMoney,@ChangeMoney,@PrefrenceMoney,@PreMoney,@EID)");
                   
                    // The new bill's id is taken as the largest billnumberid right after the
                    // insert, read on the same helper. A null row throws, which sends the save
                    // into the rollback path.
                    DataRow dr = db.ExecuteFirstRowSQL("select max(billnumberid) as id from Coupon_BillIndex_Pos");

                    if (dr == null)
                    {
                        throw new Exception("写入优惠券出库单据失败！");
                    }
                    bill.BillNumberId = Convert.ToInt32(dr["id"]);
                    // The seed row is advanced on the same helper and inside the same try block as
                    // the header insert, so a later failure also reaches the rollback.
                    SetBillCodeSeed(db, bill);//自动增加种子
                    // BillNumberId must be set before this call, since SaveDetail deletes and
                    // inserts detail rows keyed on it.
                    SaveDetail(bill, db);

                    UpdateClearPosInfo(bill, db);

                    // Each payment line is stored against the bill. Cash lines also add their
                    // money to today's PosCashFlow row, matched by the 'yyyy-MM-dd' date string. A
                    // cash payment of 100 therefore raises that total by 100 before change is
                    // taken off below.
                    foreach (var item in bill.MulAccounts)
                    {
                        db.AddParameter("@billnumberid", bill.BillNumberId);
                        db.AddParameter("@PayStyle", item.PaySTyle);
                        db.AddParameter("@STyleName", item.StyleName);
                        db.AddParameter("@Money", item.Money);
                        db.AddParameter("@ATypeID", item.ATypeID);
                        db.ExecuteNonQuerySQL(@"insert into CouponBillMutAccount_Pos(billnumberid,PayStyle,STyleName,Money,ATypeID) values(@billnumberid,@PayStyle,@STyleName,@Money,@ATypeID)");

                        if (item.PaySTyle == PayStyle.CASH)//加当天现金量
                        {
                            string sql1 = string.Format("update poscashflow set cashtotal = Round(cashtotal+{0},2) where flowdate='{1}'", item.Money, DateTime.Now.ToString("yyyy-MM-dd"));
                            db.ExecuteNonQuerySQL(sql1);
                        }
                    }

                    // Change handed back is subtracted after all payments are added. Paying 100
                    // cash for an 80 bill with 20 change gives a net rise of 80. If today has no
                    // PosCashFlow row, these updates match nothing.
                    string sql = string.Format("update poscashflow set cashtotal = Round(cashtotal - {0},2) where flowdate='{1}'", bill.ChangeMoney, DateTime.Now.ToString("yyyy-MM-dd"));
                    db.ExecuteNonQuerySQL(sql);

                    db.CommitTransaction();
                    return true;
                }
                catch (Exception ex)
                {
                    db.RollbackTransaction();
                    Logging.Log.Error("保存优惠券单据失败：", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Replaces the detail lines of a bill. Rows for its BillNumberId are first removed from
        /// both the return table and the issue table. Then only one table is filled: the return
        /// table when IsBackBill is set, the issue table otherwise.
        /// </summary>
        private void SaveDetail(PosModel.Coupon.CouponBillIndex bill, DBUtility.DBHelper db)
        {
            // Deleting first means a repeated save under the same id leaves only the lines now in
            // the bill.
            string delOutSql = "delete from Coupon_OutBill_Pos where billnumberid=" + bill.BillNumberId.ToString();
            db.ExecuteNonQuerySQL(delOutSql);
            string delBackSql = "delete from Coupon_BackBill_Pos where billnumberid=" + bill.BillNumberId.ToString();
            db.ExecuteNonQuerySQL(delBackSql);

            if (bill.IsBackBill)
            {
                foreach (CouponBillBackDetail item in bill.BackDetails)
                {
                    db.AddParameter("@BillNumberId", bill.BillNumberId);
                    db.AddParameter("@Qty", item.Qty);
                    db.AddParameter("@Price", item.Price);
                    db.AddParameter("@Total", item.Total);
                    db.AddParameter("@CouponValue", item.CouponValue);
                    db.AddParameter("@Discount", item.Discount);
                    db.AddParameter("@CouponType", item.CouponType);
                    db.AddParameter("@InvalidType", item.InvalidType);
                    db.AddParameter("@CouponCode", item.CouponCode);
                    db.AddParameter("@Comment", item.Comment);
                    db.ExecuteNonQuerySQL(@"insert into Coupon_BackBill_Pos(
                                                            BillNumberId,
                                                            Qty,
                                                            Price,
                                                            Total,
                                                            CouponValue,
                                                            Discount,
                                                            CouponType,
                                                            CouponCode,
                                                            InvalidType,
                                                            Comment
                                                            )values(
                                                            @BillNumberId,
                                                            @Qty,
                                                            @Price,
                                                            @Total,
                                                            @CouponValue,
                                                            @Discount,
                                                            @CouponType,
                                                            @CouponCode,
                                                            @InvalidType,
                                                            @Comment
                                                            )");
                }
            }
            else
            {
                foreach (CouponBillOutDetail item in bill.OutDetails)
                {
                    db.AddParameter("@BillNumberId", bill.BillNumberId);
                    db.AddParameter("@Qty", item.Qty);
                    db.AddParameter("@Price", item.Price);
                    db.AddParameter("@Total", item.Total);
                    db.AddParameter("@OutDate", item.OutDate.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    // An InvalidDate equal to DateTime.MaxValue is written as an empty string
                    // rather than a formatted date.
                    db.AddParameter("@InvalidDate", item.InvalidDate == DateTime.MaxValue ? "" : item.InvalidDate.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    db.AddParameter("@CouponValue", item.CouponValue);
                    db.AddParameter("@Discount", item.Discount);
                    db.AddParameter("@CouponType", item.CouponType);
                    db.AddParameter("@InvalidType", item.InvalidType);
                    db.AddParameter("@CouponCode", item.CouponCode);
                    db.AddParameter("@Comment", item.Comment);
                    db.ExecuteNonQuerySQL(@"insert into Coupon_OutBill_Pos(
                                                            BillNumberId,
                                                            Qty,
                                                            Price,
                                                            Total,
                                                            OutDate,
                                                            InvalidDate,
                                                            CouponValue,
                                                            Discount,
                                                            CouponType,
                                                            CouponCode,
                                                            InvalidType,
                                                            Comment
                                                            )values(
                                                            @BillNumberId,
                                                            @Qty,
                                                            @Price,
                                                            @Total,
                                                            @OutDate,
                                                            @InvalidDate,
                                                            @CouponValue,
                                                            @Discount,
                                                            @CouponType,
                                                            @CouponCode,
                                                            @InvalidType,
                                                            @Comment
                                                            )");
                }
            }
        }

        /// <summary>
        /// Advances today's seed row keyed by the bill's BillType in the FlowNoLen column. An
        /// existing row is incremented by one. A missing row is created with seed 2, so a later
        /// read of that same date and key returns 2. The caller's helper is used, so the work joins
        /// whatever transaction that helper has open.
        /// </summary>
        public void SetBillCodeSeed(DBUtility.DBHelper db, PosModel.Coupon.CouponBillIndex bill)
        {
            string date = DateTime.Now.ToString("yyyy-MM-dd");
            string sql = string.Format("select seed from CouponBillCode_Seed where CouponBillDate='{0}' and FlowNoLen={1}", date, bill.BillType);
            DataTable seedTable = db.ExecuteDataTable(sql);
            if (seedTable.Rows.Count != 0)
                sql = string.Format("update couponbillcode_seed set seed=seed+1 where CouponBillDate = '{0}' and FlowNoLen={1}", date, bill.BillType);
            else
                sql = string.Format("insert into couponbillcode_seed(CouponBillDate,Seed,FlowNoLen) values('{0}',2,{1})", date, bill.BillType);
            db.ExecuteSQL(sql);
        }

        /// <summary>
        ///  清机日志
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="db"></param>
        private void UpdateClearPosInfo(CouponBillIndex bill, DBUtility.DBHelper db)
        {
            string strsql = string.Empty;
            // Only the newest PosClearBill row by id is read. Its clerk, cleared flag and end time
            // decide whether this bill opens a new shift or extends the current one.
            strsql = "SELECT Eid,IsClear,EndTime FROM PosClearBill ORDER BY ID DESC limit 0,1";
            DataTable dt = db.ExecuteDataTable(strsql);
            int clerkId = 0;
            if (dt.Rows.Count > 0)
            {
                clerkId = Convert.ToInt32(dt.Rows[0]["eid"]); //最后一次收银用户ID  
            }

            // A new shift row starts in three cases: the clerk differs from the last one, the last
            // shift is cleared (IsClear "1"), or its end time falls on an earlier day. The same
            // clerk billing again on the same uncleared day only moves the end time.
            if (clerkId != bill.EID || (clerkId == bill.EID && dt.Rows[0]["IsClear"].ToString() == "1")
                || Convert.ToDateTime(dt.Rows[0]["EndTime"]).Date != DateTime.Today)//当前日期隔天 从新收银
            {

                // A new shift both starts and ends at the bill time.
                strsql = string.Format(@"insert into posclearbill(eid,starttime,endtime)values({0},'{1}','{1}') ", bill.EID, bill.BillTime.ToString());

            }
            else
            {
                // Only the newest row's end time moves, and it is set to the current clock time
                // rather than the bill time.
                strsql = string.Format(@"update posclearbill set endtime ='{1}' where Id = (select id from posclearbill order by id desc limit 0,1) ", bill.EID, DateTime.Now.ToString());
            }

            db.ExecuteNonQuerySQL(strsql);
        }
        /// <summary>
        /// 按日期查询优惠券帐
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public List<CouponBillIndex> Query(int eid, DateTime startTime, DateTime endTime)
        {
            using (DBUtility.DBHelper db = new DBUtility.DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@StartTime", startTime);
                db.AddParameter("@EndTime", endTime);
                db.AddParameter("@Eid", eid);
                // Both date bounds are inclusive. An eid of 0 returns bills of all clerks; any
                // other value returns only that clerk's bills. The constant 0 column fills
                // IsBackBill in the mapped models, since the header insert in Save writes no such
                // column.
                DataTable dt = db.ExecuteDataTable(@"select *,0 as IsBackBill from Coupon_BillIndex_Pos where billdate>=@starttime and billdate <=@endtime and (eid=@eid or @eid=0)");
                List<CouponBillIndex> result = ModelHelper.CreateModelCollection<CouponBillIndex>(dt);
                // A null or empty list is returned as it is, without loading any payment lines.
                if (result == null || result.Count == 0)
                    return result;
                // Payment lines are loaded with one query per bill on the same helper.
                foreach (var item in result)
                {
                    db.AddParameter("@BillNumberID", item.BillNumberId);
                    dt = db.ExecuteDataTable(@"select * from CouponBillMutAccount_Pos where billnumberid=@BillNumberID");
                    item.MulAccounts = ModelHelper.CreateModelCollection<CouponBillMulAccount>(dt);
                }
                return result;
            }
        }

        /// <summary>
        /// 获取单据生成种子
        /// </summary>
        /// <returns></returns>
        public int GetBillCodeSeed(CouponBillFlowNoConfig flowNo, bool isBackBill)
        {
            try
            {
                using (DBUtility.DBHelper db = new DBUtility.DBHelper(Settings.DbConnectionString))
                {
                    int seed = 1;
                    string date = DateTime.Now.ToString("yyyy-MM-dd");
                    string sql = string.Empty;
                    // With no seed row for today, the configured start value is returned; an
                    // existing row's seed replaces it.
                    seed = flowNo.FlowNoStartVal;
                    // Return bills and issue bills read separate fixed FlowNoLen keys in
                    // CouponBillCode_Seed.
                    int flowNoSize = isBackBill ? 426 : 424;
                    sql = string.Format("select seed from CouponBillCode_Seed where CouponBillDate='{0}' and FlowNoLen={1}", date, flowNoSize);
                    DataTable seedTable = db.ExecuteDataTable(sql);
                    if (seedTable.Rows.Count != 0)
                        seed = Convert.ToInt32(seedTable.Rows[0]["seed"]);
                    return seed;
                }
            }
            catch (Exception ex)
            {
                Logging.Log.Error("错误日志： 获取优惠券单据种子错误", ex);
                // Any failure is logged and the method falls back to seed 1.
                return 1;
            }
        }

        /// <summary>
        ///  查询POS上的限制商品
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public bool IsApplyStype(string sid, string typeid)
        {
            using (DBUtility.DBHelper db = new DBUtility.DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@SID", sid);
                string sql = " Select StypeID  From stock WHERE SID=@SID LIMIT 1";
                DataRow dr = db.ExecuteFirstRowSQL(sql);
                // The match is by prefix: a typeid of "01" accepts a stock type "0102". A missing
                // stock row gives false.
                if (dr != null && dr["StypeID"] != null && dr["StypeID"].ToString().StartsWith(typeid))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 本机的优惠券单据里这张券是否已出库（出库多于退库）
        /// </summary>
        public bool IsCouponOut(string couponCode)
        {
            using (DBUtility.DBHelper db = new DBUtility.DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@CouponCode", couponCode);
                // The net count is issue rows minus return rows for the code across all bills
                // stored here. Two issues and one return give 1, so the result is true; one of
                // each gives 0 and false.
                DataRow dr = db.ExecuteFirstRowSQL(@"select (select count(*) from Coupon_OutBill_Pos where CouponCode=@CouponCode)
                    - (select count(*) from Coupon_BackBill_Pos where CouponCode=@CouponCode) as outqty");
                return Convert.ToInt32(dr["outqty"]) > 0;
            }
        }
        #endregion

    }
}
