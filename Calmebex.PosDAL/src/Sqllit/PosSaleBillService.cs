/*
 * Reads and writes point-of-sale sale bills in a SQLite database (the SQL uses functions such as
 * last_insert_rowid, datetime and date). Save checks that the bill code is new and then, on one
 * transaction, calls SaveIndex, SaveDetial and SaveMultAccount in that order. SaveIndex runs first
 * because it assigns bill.PosBillNumberID, and the other two write that value as billnumberid.
 * Loading runs the other way: GetBills reads index rows and fills each one through LoadBillDetail
 * and LoadBillAccout. The remaining public methods build report SQL, some of it on temporary
 * tables inside a transaction, and return DataTables. Non-draft saves also touch the shift rows in
 * PosClearBill and the day's cash total in poscashflow.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.DBUtility;
using Calmebex.Enums;


namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// Has no fields, so calls share no state in memory. Every public method except
    /// SetBillCodeSeed(DBHelper, ...) and getCustomPayName opens its own DBHelper from
    /// Settings.DbConnectionString and disposes it before returning.
    /// </summary>
    class PosSaleBillService : IPosSaleBillService
    {
        /// <summary>
        /// Returns false when the bill has no detail lines or when any step inside the transaction
        /// throws. Returns true when the bill code already exists, and true after a successful
        /// commit. A true result therefore does not prove that this call wrote anything.
        /// </summary>
        public bool Save(BillIndex bill, PosFlowNoConfigModel flowNoModel)
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                // This check runs before any database access, so an empty bill is rejected and
                // logged without a query being sent.
                if (bill.details == null || bill.details.Count == 0)
                {
                    Log.Error("单据明细为空！");
                    return false;
                }

                // A positive result from the count is taken to mean the bill code is already
                // stored. Save then returns true at once and leaves the index, details and
                // accounts unchanged.
                string sql = "SELECT count(*) from PosSaleBillIndex where BillCode = @billcode";
                db.AddParameter("@billcode", bill.BillCode);
                int j = db.ExecuteNonQuerySQL(sql);
                if (j > 0)
                {
                    return true;
                }

                if (bill == null || bill.details.Count <= 0)
                {
                    return true;
                }
                // Everything from here to the commit shares one transaction: the index row, the
                // shift row, the detail lines, backqty updates, account rows and the cash-flow
                // total either all persist or all roll back.
                db.BeginTransaction();

                // The order matters. SaveIndex fills bill.PosBillNumberID on a new bill before
                // SaveDetial and SaveMultAccount use it. The backup file is also deleted inside
                // the try, before the commit, so an exception from File.Delete rolls back the
                // whole saved bill.
                try
                {
                    //保存单据索引并返回单据编码
                    SaveIndex(bill, flowNoModel,db);

                    //保存单据明细
                    SaveDetial(bill,db);

                    //保存多账户
                    SaveMultAccount(bill,db);

                    //删掉备份数据
                    System.IO.File.Delete("BackUpData/BackUpData");

                    // The bill is only durable once this commit succeeds.
                    db.CommitTransaction();

                    return true;
                }
                catch (Exception exp)
                {
                    // Rolling back does not reset bill.PosBillNumberID, which SaveIndex may
                    // already have set on the caller's object. It also does not undo the in-memory
                    // changes made to account.ATotal, yhType, CouponCode and item.couponcode.
                    Log.Error("保存小票失败：" , exp);
                    db.RollbackTransaction();
                    
                    return false;
                }
            }
        }

        /// <summary>
        /// 防止单据编号重复
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="flowNoModel"></param>
        /// <returns></returns>
        public bool CheckBillCode(BillIndex bill, PosFlowNoConfigModel flowNoModel)
        {
            // Returns false when a row with this bill code exists, and in that case first moves
            // the seed on so the caller can build a different code. Returns true when no row
            // matches, and also true when the query throws (the error is only logged).
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    db.AddParameter("@billcode", bill.BillCode);
                    // count(*) yields exactly one row, so the row check guards only against a
                    // failed or empty result from ExecuteDataTable.
                    var objDataTable = db.ExecuteDataTable("SELECT count(*) as count from PosSaleBillIndex where BillCode =@billcode ");
                    if (objDataTable.Rows.Count > 0 && Convert.ToInt32(objDataTable.Rows[0]["count"]) >= 1)
                    {
                        // SetBillCodeSeed opens its own DBHelper, so the seed is updated on a
                        // second connection while this one is still open.
                        SetBillCodeSeed(flowNoModel);
                        return false;
                    }
                    return true;
                }
                catch (Exception exp)
                {
                    Log.Error("验证单据编号是否存在的异常：", exp);
                    return true;
                }
            }

        }

        /// <summary>
        /// Returns one row per detail line of non-draft bills, not one row per stock. The same
        /// stock fullname therefore repeats once for every line sold from it that day.
        /// </summary>
        public DataTable GetBillStocks(DateTime date)
        {
            using (var db =new DBHelper(Settings.DbConnectionString))
            {
                var sql = new StringBuilder();
                sql.Append(@"
                    select c.fullname 
                    from possalebillindex a
                    inner join possalebill b on a.posbillnumberid=b.billnumberid
                    inner join stock c on b.kid=c.kid
                    where date(a.billtime)=date(@classdate) AND a.draft=0 
                ");
                db.AddParameter("@classdate", date);
                return db.ExecuteDataTable(sql.ToString());
            }
        }

        /// <summary>
        /// 获取班结单
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="now"></param>
        /// <returns></returns>
        public DataTable GetBillNumbers(DateTime startTime, DateTime now)
        {
            // Selects posbillnumberid for non-draft bills in the half-open window (startTime,
            // now]. A bill stamped exactly at startTime is left out, and one stamped exactly at
            // now is included.
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                var sql = new StringBuilder();
                sql.Append(" SELECT posbillnumberid ");
                sql.Append(" FROM posSalebillindex ");
                sql.Append(" where datetime(billtime)<=datetime(@billtypetime) AND DATETIME(billtime)>Datetime(@startTime) AND draft=0");
                db.AddParameter("@billtypetime", now);
                db.AddParameter("@startTime", startTime);
                return db.ExecuteDataTable(sql.ToString());
            }
        }
        /// <summary>
        /// 自动增加单据编号种子（通过单据编号表跟进相关单据种子）
        /// </summary>
        public void SetBillCodeSeed(PosFlowNoConfigModel flowNoModel)
        {
            // For IsDiy == 1 the seed row is keyed by Prefix (stored in flowdate), isdiy=1 and
            // FlowNoLen. For other values the key is today's date and isdiy=0. In both cases an
            // existing row's seed goes up by one, and a missing row is inserted.
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                DataTable objDataTable;
                string strSql = string.Empty;
                // The two branches keep separate rows in BillCode_Seed, told apart by the isdiy
                // column. A prefix row and a date row therefore never update each other.
                if (flowNoModel.IsDiy == 1)
                {
                    // FlowNoLen is written into the SQL text, while Prefix goes in as a parameter.
                    // Different lengths for the same prefix keep separate seeds.
                    strSql = string.Format("select seed from BillCode_Seed where flowdate=@prefix AND isdiy=1 AND FlowNoLen={0}", flowNoModel.FlowNoLen);
                    db.AddParameter("@prefix", flowNoModel.Prefix);
                    objDataTable = db.ExecuteDataTable(strSql);
                    if (objDataTable.Rows.Count > 0)
                        strSql = string.Format("update billcode_seed set seed=seed+1 where flowdate = @prefix AND isdiy=1 AND FlowNoLen={0}", flowNoModel.FlowNoLen);
                    else
                        strSql = string.Format("insert into billcode_seed(FlowDate,Seed,IsDiy,FlowNoLen) values(@prefix,{0},1,{1})", flowNoModel.FlowNoStartVal + 1, flowNoModel.FlowNoLen);
                    // @prefix is added again before the second statement, in the same way it was
                    // added before the select.
                    db.AddParameter("@prefix", flowNoModel.Prefix);
                    db.ExecuteSQL(strSql);
                }
                else
                {
                    // The key is taken from the machine clock at the moment of the call, not from
                    // the bill's date, and is formatted as yyyy-MM-dd to match the flowdate text.
                    string yearMonthDay = DateTime.Now.ToString("yyyy-MM-dd");
                    strSql = string.Format("select seed from BillCode_Seed where flowdate='{0}'  AND isdiy=0", yearMonthDay);
                    objDataTable = db.ExecuteDataTable(strSql);
                    if (objDataTable.Rows.Count > 0)
                        strSql = string.Format("update billcode_seed set seed=seed+1 where flowdate = '{0}'  AND isdiy=0", yearMonthDay);
                    else
                        strSql = string.Format("insert into billcode_seed(FlowDate,Seed,IsDiy) values('{0}',2,0)", yearMonthDay);
                    db.ExecuteSQL(strSql);
                }
            }
        }

        /// <summary>
        /// Runs the same select-then-update-or-insert logic as the overload above, but on the
        /// caller's DBHelper. Its statements therefore run on that helper's connection and inside
        /// any transaction the caller has open on it.
        /// </summary>
        public void SetBillCodeSeed(DBHelper db, PosFlowNoConfigModel flowNoModel)
        {
            DataTable objDataTable;
            string strSql = string.Empty;
            if (flowNoModel.IsDiy == 1)
            {
                strSql = string.Format("select seed from BillCode_Seed where flowdate=@prefix AND isdiy=1 AND FlowNoLen={0}", flowNoModel.FlowNoLen);
                db.AddParameter("@prefix", flowNoModel.Prefix);
                objDataTable = db.ExecuteDataTable(strSql);
                if (objDataTable.Rows.Count > 0)
                    strSql = string.Format("update billcode_seed set seed=seed+1 where flowdate = @prefix AND isdiy=1 AND FlowNoLen={0}", flowNoModel.FlowNoLen);
                else
                    strSql = string.Format("insert into billcode_seed(FlowDate,Seed,IsDiy,FlowNoLen) values(@prefix,{0},1,{1})", flowNoModel.FlowNoStartVal + 1, flowNoModel.FlowNoLen);
                db.AddParameter("@prefix", flowNoModel.Prefix);
                db.ExecuteSQL(strSql);
            }
            else
            {
                // The daily key comes from the local clock at call time, formatted as yyyy-MM-dd.
                string yearMonthDay = DateTime.Now.ToString("yyyy-MM-dd");
                strSql = string.Format("select seed from BillCode_Seed where flowdate='{0}'  AND isdiy=0", yearMonthDay);
                objDataTable = db.ExecuteDataTable(strSql);
                if (objDataTable.Rows.Count > 0)
                    strSql = string.Format("update billcode_seed set seed=seed+1 where flowdate = '{0}'  AND isdiy=0", yearMonthDay);
                else
                    strSql = string.Format("insert into billcode_seed(FlowDate,Seed,IsDiy) values('{0}',2,0)", yearMonthDay);
                db.ExecuteSQL(strSql);
            }
        }


        /// <summary>
        /// 保存单据
        /// </summary>
        /// <param name="bill">单据</param>
        /// <param name="flowNoModel">流水号参数编号</param>
        /// <returns></returns>
        private void SaveIndex(BillIndex bill, PosFlowNoConfigModel flowNoModel, DBHelper db)
        {
            // The parameters for both the insert and the update are registered up front. Each
            // statement uses only the names it contains; the update, for example, does not use
            // @guid, @BillCode or @SID.
            db.AddParameter("BillType", bill.BillType);
            // Dates are stored as yyyy-MM-dd HH:mm:ss text, which is the form that the datetime()
            // and date() comparisons in the report queries read.
            db.AddParameter("@BillDate", bill.BillDate.ToString("yyyy-MM-dd HH:mm:ss"));
            db.AddParameter("@BillCode", bill.BillCode);
            db.AddParameter("@SID", bill.SID);
            db.AddParameter("@BID", bill.BID);
            db.AddParameter("@KID", bill.KID);
            db.AddParameter("@EID", bill.EID);
            db.AddParameter("@POSID", bill.POSID);
            db.AddParameter("@VipCardID", bill.VipCardID);
            db.AddParameter("@VipCardCode", bill.VipCardCode);
            db.AddParameter("@VipCardBname", bill.VipCardBname);
            db.AddParameter("@TotalQty", bill.TotalQty);
            db.AddParameter("@DisCount", bill.DisCount);
            db.AddParameter("@TotalMoney", bill.TotalMoney);
            db.AddParameter("@PreferenceMoney", bill.PreferenceMoney);
            db.AddParameter("@premoney", bill.PreMoney);
            db.AddParameter("@TotalInMoney", bill.TotalInMoney);
            db.AddParameter("@CashMoney", bill.CashMoney);
            db.AddParameter("@ChangeMoney", bill.ChangeMoney);
            db.AddParameter("@SaveInCzCardMoney", bill.SaveInCzMoney);
            db.AddParameter("@BeforeCent", bill.BeforeCent);
            db.AddParameter("@CurrentCent", bill.CurrentCent);
            db.AddParameter("@Draft", bill.Draft);
            db.AddParameter("@PosBillNumberID", bill.PosBillNumberID);
            db.AddParameter("@BackBillnumberID", bill.BackBillnumberID);
            db.AddParameter("@PromoRuleId", bill.PromoRuleId);
            db.AddParameter("@PromoIDs", bill.PromoIDs);
            db.AddParameter("@PromotionMsg", bill.PromotionMsg);
            db.AddParameter("@BillDescription", bill.BillDescription);
            db.AddParameter("@BuyBackType", bill.BuyBackType);
            db.AddParameter("@VipBeforeMoney", bill.VipBeforeMoney);
            db.AddParameter("@VipCurrentMoney", bill.VipCurrentMoney);
            db.AddParameter("@billtime", bill.BillTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // A new guid is generated on every save, but only the insert branch writes it. An
            // updated bill keeps the guid from its first insert.
            db.AddParameter("@guid", Guid.NewGuid().ToString());
            // A null coupon code is stored as an empty string rather than NULL.
            db.AddParameter("@CouponCode", bill.CouponCode ?? string.Empty);
            db.AddParameter("@IfCouponDiscount", bill.IfCouponDiscount);
            // A PosBillNumberID of 0 marks a bill that has never been stored, and it takes the
            // insert branch. Any other value updates the existing index row with that id.
            if (bill.PosBillNumberID == 0)
            {

                string sql = @"INSERT into PosSaleBillIndex(billtype,billdate,billcode,SID,BID,KID,POSID,EID,VipCardID,VipCardCode,VipCardBname,TotalQty,Discount,TotalMoney,preferencemoney,premoney,TotalInMoney,CashMoney,ChangeMoney,BeforeCent,CurrentCent,Draft,BackBillnumberid,PromoRuleId,PromoIDs,PromotionMsg,BuyBackType,VipBeforeMoney,VipCurrentMoney,billtime,SaveInCzMoney,guid,BillDescription,CouponCode )";
                sql = string.Format("{0} Values(@BillType,@BillDate,@BillCode, @SID, @BID, @KID, @POSID, @EID, @VipCardID, @VipCardCode,@VipCardBname, @TotalQty, @DisCount, @TotalMoney, @PreferenceMoney,@premoney, @TotalInMoney, @CashMoney, @ChangeMoney,@BeforeCent,@CurrentCent, @Draft,@BackBillnumberID,@PromoRuleId,@PromoIDs,@PromotionMsg,@BuyBackType,@VipBeforeMoney,@VipCurrentMoney,@billtime,@SaveInCzCardMoney,@guid,@BillDescription,@CouponCode);", sql);
                // last_insert_rowid() in the same batch returns the rowid this insert created on
                // this connection. Selecting it from PosSaleBillIndex with LIMIT 1 yields one row,
                // because the table has just received one.
                sql = string.Format("{0} select last_insert_rowid() as billnumberid from PosSaleBillIndex LIMIT 1;", sql);
                // The new id is written back onto the caller's bill object. SaveDetial and
                // SaveMultAccount read it from there as billnumberid.
                bill.PosBillNumberID = int.Parse(db.ExecuteDataTable(sql).Rows[0]["billnumberid"].ToString());
            }
            else
            {
                // The update leaves billtype, billcode, SID, KID, POSID, EID, BackBillnumberid and
                // guid as they were first inserted. It rewrites the dates, amounts, VIP fields,
                // promotion fields, Draft and the description.
                var sql = @"update PosSaleBillIndex set billdate=@BillDate,VipCardID=@VipCardID,BID=@BID,VipCardCode=@VipCardCode,
                                VipCardBname=@VipCardBname,TotalQty=@TotalQty,Discount=@DisCount,TotalMoney=@TotalMoney,preferencemoney=@PreferenceMoney,premoney=@premoney,
                                TotalInMoney=@TotalInMoney,CashMoney=@CashMoney,ChangeMoney=@ChangeMoney,Draft=@Draft,PromoRuleId=@PromoRuleId,PromoIDs=@PromoIDs,
                                BeforeCent=@BeforeCent,CurrentCent=@CurrentCent,PromotionMsg=@PromotionMsg,BuyBackType=@BuyBackType,VipBeforeMoney=@VipBeforeMoney,
                                VipCurrentMoney=@VipCurrentMoney,billtime=@billtime,SaveInCzMoney=@SaveInCzCardMoney,BillDescription=@BillDescription,CouponCode=@CouponCode where PosBillNumberId=@PosBillNumberID";
                db.ExecuteNonQuerySQL(sql);
            }


            //还原班结数据
            if (bill.Draft == 0)
            {
                // Only non-draft bills reach this block. It reads the newest PosClearBill row to
                // decide whether this bill extends the current shift or starts a new one.
                String sql = "SELECT Eid,IsClear,EndTime FROM PosClearBill ORDER BY ID DESC limit 0,1";
                DataTable objDataTable = db.ExecuteDataTable(sql);
                int eid = 0;
                if (objDataTable.Rows.Count > 0)
                    eid = Convert.ToInt32(objDataTable.Rows[0]["eid"]);
                // A new shift row is started when the cashier differs, when the newest row has
                // IsClear "1", or when its EndTime is not today. Otherwise the newest row's
                // endtime is moved to this bill's time. With no rows at all, eid stays 0, so any
                // bill with a non-zero EID short-circuits to the insert.
                if (eid != bill.EID || objDataTable.Rows[0]["IsClear"].ToString() == "1" || Convert.ToDateTime(objDataTable.Rows[0]["EndTime"]).Date != DateTime.Today)
                    sql = string.Format("insert into posclearbill(eid,starttime,endtime)values({0},'{1}','{1}') ", bill.EID, bill.BillTime);
                else
                    sql = string.Format("update posclearbill set endtime ='{1}' where Id = (select id from posclearbill order by id desc limit 0,1) ", bill.EID, bill.BillTime);

                db.ExecuteNonQuerySQL(sql);
            }
        }
        /// <summary>
        /// 保存明细
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        private void SaveDetial(BillIndex bill, DBHelper db)
        {
            // The bill's existing lines are deleted first, so saving an updated bill replaces its
            // lines instead of adding a second copy.
            string sql = "delete from PosSaleBill where billnumberid=" + bill.PosBillNumberID.ToString();
            db.ExecuteNonQuerySQL(sql);

            // Each detail item becomes one PosSaleBill row linked by bill.PosBillNumberID, which
            // SaveIndex has already set.
            foreach (var item in bill.details)
            {
                //保存小票详细
                sql = @"INSERT into PosSaleBill(billnumberid,PId,Qty,retailprice,Discount,tax,price,retailtotal,total,unitID,unitrate,itemid,iscombined,barcode,isgift,billcomment,PromoType,saleeid,goodsnumber,validdate,producedate,serial,goodscostprice,guid,couponcode,pricesource,PromoIDs,ifserial)";
                sql += @" values({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},@BarCode,{13},@billcomment,{14},{15},@goodsnumber,@validdate,@producedate,@serial,@goodscostprice,@guid,@couponcode,@pricesource,@PromoIDs,@ifserial);";
                // Numeric fields are written into the SQL text by position ({0} to {15}). Text,
                // date and cost fields are passed as named parameters added below.
                sql = string.Format(sql, //销售量和销售额都有正负，用于退货
                        bill.PosBillNumberID, item.PID, item.Qty, item.RetailPrice,
                        item.Discount, item.Tax, item.Price, item.RetailTotal, item.Total,
                        item.UnitID, item.UnitRate, item.itemid, item.iscombined, item.IsGift,
                    item.PromoType, item.saleeid);

                //保存条码 现完善到小票，避免showbill加载小票明细为
                db.AddParameter("@BarCode", item.BarCode);
                db.AddParameter("@billcomment", item.BillComment);

                //保存商品编号、启用日期、生产日期、流水号
                db.AddParameter("@goodsnumber", item.goodsnumber);
                db.AddParameter("@validdate", item.validdate);
                db.AddParameter("@producedate", item.producedate);
                db.AddParameter("@serial", item.serial);
                // Each detail row gets its own new guid.
                db.AddParameter("@guid", System.Guid.NewGuid().ToString());
                //保存商品成本价
                db.AddParameter("@goodscostprice", item.goodscostprice);

                // Every 'я' in the coupon code becomes ','. The change is made on the caller's
                // item object, not only in the stored value.
                if (!string.IsNullOrEmpty(item.couponcode))
                    item.couponcode = item.couponcode.Replace('я', ',');
                db.AddParameter("@couponcode", item.couponcode ?? string.Empty);

                // A null price source is stored as an empty string.
                db.AddParameter("@pricesource", item.pricesource ?? string.Empty);
                db.AddParameter("@PromoIDs", item.PromoIDs);

                db.AddParameter("@ifserial", item.ifserial);

                db.ExecuteNonQuerySQL(sql);

                // For bill type 307 (the report queries label it 退货), the quantity is added with
                // its sign flipped to backqty on the PosSaleBill row whose id is item.ID, the
                // column that LoadBillDetail loads into ID. For example, a line with Qty -2 raises
                // that row's backqty by 2.
                if (bill.BillType == 307)
                {
                    sql = string.Format("update possalebill set backqty=backqty +{0} where id={1}", -item.Qty, item.ID);
                    db.ExecuteNonQuerySQL(sql);
                }

            }
        }

        private void SaveMultAccount(BillIndex bill,DBHelper db)
        {
            string sql = string.Empty;
            // The bill's existing account rows are deleted first, so a re-save replaces them.
            sql = "delete from PosMulAccount where billnumberid=" + bill.PosBillNumberID.ToString();
            db.ExecuteNonQuerySQL(sql);

            foreach (var account in bill.accounts)
            {
                // For bill type 305 with positive change, the cash account is stored net of
                // change. For example, 100 tendered in cash with ChangeMoney 20 is stored as 80.
                // LoadBillAccout adds the change back, and the report queries add changemoney to
                // the cash column. The subtraction is made on the caller's account object.
                if (bill.BillType == 305 && bill.ChangeMoney > 0 && account.Paystyle == EnumDescription.GetFieldText(PayStyle.现金))
                    account.ATotal = account.ATotal - bill.ChangeMoney;

                // For bill type 307 with negative change, the change is added to the cash account.
                // For example, an ATotal of 50 with ChangeMoney -5 is stored as 45.
                if (bill.BillType == 307 && bill.ChangeMoney < 0 && account.Paystyle == EnumDescription.GetFieldText(PayStyle.现金))
                    account.ATotal = account.ATotal + bill.ChangeMoney;

                // Accounts paid by 积分收款 are stored with yhType 0.
                if (account.Paystyle == EnumDescription.GetFieldText(PayStyle.积分收款))
                {
                    account.yhType = 0;
                }
                if (account.Paystyle == EnumDescription.GetFieldText(PayStyle.优惠券))
                {
                    // Coupon comments are read in the form name(code): the closing ')' is trimmed
                    // and the text is split on '('. For example, "代金券(A1)" gives yhType 1 and
                    // CouponCode "A1", and any other name before '(' gives yhType 2. A comment
                    // with no '(' leaves yhs with one element, so yhs[1] throws and Save rolls
                    // back the bill.
                    string yhComment = account.Comment.TrimEnd(')');
                    //代金券
                    string[] yhs = yhComment.Split('(');
                    string mothod = yhs[0];
                    account.yhType = (mothod.Equals("代金券")) ? 1 : 2;
                    account.CouponCode = yhs[1];
                }


                //保存多账户的同时要保存优惠券数据
                sql = @"INSERT into PosMulAccount(billnumberid,billtype,atypeID,Paystyle,PayDate,Rate,Atotal,vipcardID,comment,yhType,CouponCode,VipTotal,CentToMoney) values({0},{1},{2},'{3}','{4}',{5},{6},{7},@comment,@yhType,@CouponCode,{8},@CentToMoney);";
                sql = string.Format(sql, bill.PosBillNumberID, bill.BillType, account.ATypeID, account.Paystyle,
                    bill.BillTime.ToString("yyyy-MM-dd"), account.Rate, account.ATotal, account.VipCardID,account.VipTotal);
                db.AddParameter("@comment", account.Comment);
                db.AddParameter("@yhType", account.yhType);
                db.AddParameter("@CouponCode", account.CouponCode ?? string.Empty);
                db.AddParameter("@CentToMoney", account.CentToMoney);

                int effectRow = db.ExecuteNonQuerySQL(sql);

                // An affected-row count of -1 is treated as failure. The exception makes Save roll
                // back the whole bill.
                if (effectRow == -1)
                    throw new Exception("保存明细失败");

                // Cash accounts on non-draft bills change today's poscashflow total, rounded to 2
                // decimals. For type 307 the amount is subtracted (ATotal 30 lowers the total by
                // 30); for other types it is added (ATotal 80 raises it by 80). If no poscashflow
                // row has today's flowdate, the update matches nothing and the total is unchanged.
                if (bill.Draft == 0 && account.Paystyle == EnumDescription.GetFieldText(PayStyle.现金))
                {
                    if (bill.BillType == 307)
                    {
                        // The flowdate is taken from the local clock at save time, not from the
                        // bill's time.
                        sql = string.Format("update poscashflow set cashtotal = Round(cashtotal+{0},2) where flowdate='{1}'", -account.ATotal, DateTime.Now.ToString("yyyy-MM-dd"));
                    }
                    else
                    {
                        sql = string.Format("update poscashflow set cashtotal = Round(cashtotal+{0},2) where flowdate='{1}'", account.ATotal, DateTime.Now.ToString("yyyy-MM-dd"));
                    }
                    db.ExecuteNonQuerySQL(sql);
                }
            }
        }
        
        /// <summary>
        /// 通过单号加载单据内容（明细）
        /// </summary>
        /// <param name="billNumberID"></param>
        /// <param name="bill"></param>
        /// <returns></returns>
        public BillIndex LoadBillDetail(string billNumberID, BillIndex bill)
        {
            // Appends to bill.details, which must already be a non-null list; it does not clear
            // the existing lines. billNumberID is passed as a parameter and compared with
            // PosSaleBill.BillnumberID.
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@PosBillnumberID", billNumberID);
                // Joins each line to ptype, the salesperson in PosSaleEmployee and the unit row in
                // ptype_units_ext. The salesperson columns are wrapped in ifnull. itemname comes
                // from xw_SelfData when IsCombined is 0, and otherwise from CustomReferenceValue
                // with each 'я' replaced by '/'.
                String sql = "SELECT a.*,b.*,c.*,ifnull(se.fullname,'') as saleefullname,ifnull(se.usercode,'') as saleeusercode,ifnull(se.eid,0) as saleeid,a.goodsnumber,a.validdate,a.producedate,a.serial,a.goodscostprice,a.billcomment,CASE WHEN a.IsCombined = 0  THEN(SELECT FullName FROM xw_SelfData WHERE Id= a.ItemId)ELSE (SELECT REPLACE(FullName,'я','/') FROM CustomReferenceValue WHERE id= a.ItemId ) END as itemname  FROM PosSaleBill a  LEFT JOIN ptype b ON a.PID=b.PID  LEFT JOIN PosSaleEmployee se ON se.Eid=a.saleeid  LEFT JOIN ptype_units_ext c ON a.PID=c.PID and a.unitid=c.unitsid  WHERE a.BillnumberID=@PosBillnumberID";


                DataTable objDataTable = db.ExecuteDataTable(sql);

                foreach (DataRow objDataRow in objDataTable.Rows)
                {
                    BillDetail modDetail = new BillDetail();
                    modDetail.BillNumberId = Convert.ToInt32(objDataRow["billnumberid"]);
                    modDetail.ID = Convert.ToInt32(objDataRow["id"]);
                    modDetail.PID = Convert.ToInt32(objDataRow["pid"]);
                    // Text columns from the left-joined tables become empty strings when there is
                    // no match, because DBNull prints as "". Numeric conversions need non-null
                    // values, or Convert throws.
                    modDetail.FullName = objDataRow["fullname"].ToString();
                    modDetail.Qty = Convert.ToDecimal(objDataRow["qty"]);
                    // OldQty keeps the quantity as loaded, separate from Qty, which the caller can
                    // change.
                    modDetail.OldQty = Convert.ToDecimal(objDataRow["qty"]);
                    modDetail.BackQty = Convert.ToDecimal(objDataRow["backqty"]);
                    modDetail.RetailPrice = Convert.ToDecimal(objDataRow["retailprice"]);
                    modDetail.Tax = Convert.ToDecimal(objDataRow["tax"]);
                    modDetail.Discount = Convert.ToDecimal(objDataRow["discount"]);
                    modDetail.Price = Convert.ToDecimal(objDataRow["price"]);
                    modDetail.RetailTotal = Convert.ToDecimal(objDataRow["retailtotal"]);
                    modDetail.Total = Convert.ToDecimal(objDataRow["total"]);
                    modDetail.UnitID = Convert.ToInt32(objDataRow["unitid"]);
                    modDetail.UnitRate = Convert.ToDecimal(objDataRow["unitrate"]);
                    modDetail.UnitName = objDataRow["unitsname"].ToString();
                    modDetail.itemid = Convert.ToInt32(objDataRow["itemid"]);
                    modDetail.iscombined = Convert.ToInt32(objDataRow["iscombined"]);
                    modDetail.itemname = objDataRow["itemname"].ToString();
                    modDetail.BarCode = objDataRow["barcode"].ToString();
                    modDetail.Standard = objDataRow["standard"].ToString();
                    modDetail.Type = objDataRow["type"].ToString();
                    modDetail.IsGift = Convert.ToInt32(objDataRow["isgift"]);
                    modDetail.BillComment = objDataRow["billcomment"].ToString();
                    modDetail.UserCode = objDataRow["usercode"].ToString();
                    modDetail.Name = objDataRow["name"].ToString();
                    modDetail.PromoType = Convert.ToInt32(objDataRow["promotype"]);
                    modDetail.saleeid = Convert.ToInt32(objDataRow["saleeid"]);
                    modDetail.saleefullname = objDataRow["saleefullname"].ToString();
                    modDetail.saleeusercode = objDataRow["saleeusercode"].ToString();
                    modDetail.goodsnumber = objDataRow["goodsnumber"].ToString();
                    modDetail.goodscostprice = Convert.ToDecimal(objDataRow["goodscostprice"]);
                    modDetail.validdate = objDataRow["validdate"].ToString();
                    modDetail.producedate = objDataRow["producedate"].ToString();
                    modDetail.serial = objDataRow["serial"].ToString();
                    modDetail.couponcode = objDataRow["couponcode"].ToString();
                    modDetail.pricesource = objDataRow["pricesource"].ToString();
                    modDetail.ifserial = Convert.ToInt32(objDataRow["ifserial"]);
                    bill.details.Add(modDetail);
                }

                return bill;
            }
        }

        /// <summary>
        /// 账户信息
        /// </summary>
        /// <param name="billNumberID"></param>
        /// <param name="bill"></param>
        /// <returns></returns>
        public BillIndex LoadBillAccout(string billNumberID, BillIndex bill)
        {
            // Appends to bill.accounts, which must already exist. The account name comes from
            // ac_items, with an empty string when no item matches atypeid.
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@PosBillnumberID", billNumberID);
                String sql = "SELECT a.*,ifnull(b.fullname,'') as fullname FROM PosMulAccount a left join ac_items b on a.atypeid=b.nid  WHERE a.BillnumberID = @PosBillnumberID";

                DataTable objDataTable = db.ExecuteDataTable(sql);

                foreach (DataRow objDataRow in objDataTable.Rows)
                {
                    BillAccout account = new BillAccout();
                    account.ATypeID = Convert.ToInt32(objDataRow["atypeid"]);
                    account.Paystyle = objDataRow["paystyle"].ToString();
                    //支付方式 找零加上去

                    Decimal aTotal = Convert.ToDecimal(objDataRow["atotal"]);

                    // This reverses the change subtraction made in SaveMultAccount. A stored cash
                    // amount of 80 on a type 305 bill with ChangeMoney 20 loads as 100. It only
                    // applies to positive stored amounts, so bill.BillType and bill.ChangeMoney
                    // must be set before this call.
                    if (bill.BillType == 305 && bill.ChangeMoney > 0 && account.Paystyle == EnumDescription.GetFieldText(PayStyle.现金) && aTotal > 0)
                    {
                        account.ATotal = aTotal + bill.ChangeMoney;
                    }
                    else
                    {
                        account.ATotal = aTotal;
                    }
                    account.Rate = Convert.ToDecimal(objDataRow["rate"]);
                    account.VipCardID = Convert.ToInt32(objDataRow["vipcardid"]);
                    account.FullName = objDataRow["fullname"].ToString();
                    account.VipTotal = Convert.ToDecimal(objDataRow["VipTotal"]);
                    account.Comment = objDataRow["comment"].ToString();

                    // Only the columns read above are mapped. yhType, CouponCode and CentToMoney
                    // are not loaded back into the account.
                    bill.accounts.Add(account);
                }

                return bill;
            }
        }

        /// <summary>
        /// 加载备用单
        /// </summary>
        /// <param name="draft"></param>
        /// <returns></returns>
        public IList<BillIndex> GetBills(int draft)
        {
            // Returns every index row with the given Draft value, each filled with its lines and
            // accounts. Two more queries run per bill, each on its own connection, while this one
            // is still open.
            IList<BillIndex> modList = new List<BillIndex>();
            String sql = "select * from posSaleBillIndex where Draft=@Draft";
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@Draft", draft);

                //一行数据就是一个小票索引（索引又包含detail 和 Account）
                DataTable objDataTable = db.ExecuteDataTable(sql);

                foreach (DataRow objDataRow in objDataTable.Rows)
                {
                    BillIndex modBillIndex = new BillIndex();
                    modBillIndex.PosBillNumberID = Convert.ToInt32(objDataRow["PosBillNumberID"]);
                    modBillIndex.BillDate = Convert.ToDateTime(objDataRow["billdate"]);
                    modBillIndex.BillCode = Convert.ToString(objDataRow["billcode"]);
                    modBillIndex.SID = Convert.ToInt32(objDataRow["SID"]);
                    modBillIndex.BID = Convert.ToInt32(objDataRow["BID"]);
                    modBillIndex.KID = Convert.ToInt32(objDataRow["KID"]);
                    modBillIndex.POSID = Convert.ToInt32(objDataRow["POSID"]);
                    modBillIndex.EID = Convert.ToInt32(objDataRow["EID"]);
                    modBillIndex.VipCardID = Convert.ToInt32(objDataRow["VipCardID"]);
                    // Only the columns mapped here are restored. Fields such as VipCardCode,
                    // BackBillnumberID and BillType stay at the defaults of a new BillIndex.
                    modBillIndex.TotalQty = Convert.ToInt32(objDataRow["TotalQty"]);
                    modBillIndex.DisCount = Convert.ToDecimal(objDataRow["DisCount"]);
                    modBillIndex.TotalMoney = Convert.ToDecimal(objDataRow["TotalMoney"]);
                    modBillIndex.TotalInMoney = Convert.ToDecimal(objDataRow["TotalInMoney"]);
                    modBillIndex.CashMoney = Convert.ToDecimal(objDataRow["CashMoney"]);
                    modBillIndex.ChangeMoney = Convert.ToDecimal(objDataRow["ChangeMoney"]);
                    modBillIndex.PreMoney = Convert.ToDecimal(objDataRow["premoney"]);
                    modBillIndex.Draft = Convert.ToInt32(objDataRow["Draft"]);
                    modBillIndex.BillTime = Convert.ToDateTime(objDataRow["billtime"]);
                    modBillIndex.BillDescription = Convert.ToString(objDataRow["BillDescription"]);
                    modBillIndex.PromoRuleId = Convert.ToInt32(objDataRow["PromoRuleId"]);
                    modBillIndex.PromotionMsg = Convert.ToString(objDataRow["PromotionMsg"]);
                    modBillIndex.CouponCode = Convert.ToString(objDataRow["CouponCode"]);
                    // LoadBillDetail and LoadBillAccout add to modBillIndex.details and
                    // modBillIndex.accounts, so a new BillIndex must already have those lists.
                    LoadBillDetail(modBillIndex.PosBillNumberID.ToString(), modBillIndex);
                    LoadBillAccout(modBillIndex.PosBillNumberID.ToString(), modBillIndex);

                    modList.Add(modBillIndex);
                }
            }
            return modList;
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="posBillNumberID">单据ID</param>
        /// <returns></returns>
        public bool DeleteBill(int posBillNumberID)
        {
            // Removes the index row and its PosSaleBill lines by id in one transaction.
            // PosMulAccount rows for the bill are not touched here.
            string sqlIndexDelete = @"delete from posSaleBillIndex where PosbillNumberID=@PosBillNumberID";
            string sqlDetailDelete = @"delete from PosSaleBill where BillNumberID=@PosBillNumberID";

            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.BeginTransaction();
                db.AddParameter("@PosBillNumberID", posBillNumberID);
                // If the helper reports that no transaction started, the method returns false
                // without deleting anything.
                if (!db.HasBegunTransaction) return false;

                try
                {
                    db.ExecuteNonQuerySQL(sqlIndexDelete);

                    // The id parameter is added again before the detail delete, in the same way as
                    // before the index delete.
                    db.AddParameter("@PosBillNumberID", posBillNumberID);
                    db.ExecuteNonQuerySQL(sqlDetailDelete);
                }
                catch
                {
                    db.RollbackTransaction();
                    return false;
                }

                db.CommitTransaction();
                // Returns true whenever both statements run without throwing, even when no row had
                // this id.
                return true;
            }
        }

        public void UpdateState(int posBillNumberID)
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@posBillNumberID", posBillNumberID);
                // Sets isupload to 1 on the bill. The date-range GetBillDetails returns this
                // column as b.isupload.
                string updateSql = "update possalebillindex set isupload =1 where PosBillNumberid=@posBillNumberID";
                db.ExecuteNonQuerySQL(updateSql);
            }
        }

        /// <summary>
        /// 日期查询条件修改
        /// </summary>
        /// <param name="db"></param>
        /// <param name="now"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>

        private DataTable GetBillClassItems(DBHelper db, DateTime startTime,DateTime now)
        {
            // Runs on its own DBHelper, db2, rather than the db passed in. This query therefore
            // runs outside the transaction that the public GetBillClassItems opens.
            using (var db2 = new DBHelper(Settings.DbConnectionString))
            {
                var sql = new StringBuilder();
                // Returns the bill codes of the highest and lowest posbillnumberid among non-draft
                // bills in (startTime, now]. With no matching bills, the aggregate row holds NULL
                // ids, the inner joins drop it, and the result is empty.
                sql.Append("SELECT b.billcode as maxcode,c. billcode as mincode");
                sql.Append(" FROM ");
                sql.Append(" ( SELECT ");
                sql.Append("    max(posbillnumberid) as maxid,");
                sql.Append("    min(posbillnumberid) as minid");
                sql.Append("    FROM posSalebillindex    where datetime(billtime)<=datetime(@classdate) AND datetime(billtime) > datetime(@startTime)  AND draft=0 ");
                sql.Append(" ) a ");
                sql.Append(" INNER JOIN posSalebillindex b ON a. maxid=b.posbillnumberid");
                sql.Append(" INNER JOIN posSalebillindex c ON a. minid=c.posbillnumberid ");
                sql.Append("  limit 1 ");
                db2.AddParameter("@startTime", startTime);
                db2.AddParameter("@classdate", now);
                return db2.ExecuteDataTable(sql.ToString());
            }    
        }

        private DataTable BilltypeCount(DBHelper db, DateTime startTime, DateTime now)
        {
            var sql = new StringBuilder();
            // Counts non-draft bills per billtype in (startTime, now], giving one row per type
            // that has at least one bill.
            sql.Append(" SELECT Count(1) as ctn,billtype");
            sql.Append(" FROM posSalebillindex ");
            sql.Append(" where datetime(billtime)<=datetime(@billtypetime) and datetime(billtime)>datetime(@startTime)   AND draft=0");
            sql.Append(" group by billtype");
            db.AddParameter("@startTime", startTime);
            db.AddParameter("@billtypetime", now);
            return db.ExecuteDataTable(sql.ToString());
        }

        /// <summary>
        /// 获取班结单
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="now"></param>
        /// <returns></returns>
        public List<DataTable> GetBillClassItems(DateTime startTime, DateTime now)
        {
            // Returns a list that holds the per-type counts first and the max/min bill codes
            // second. On an exception the transaction is rolled back without logging, and the list
            // holds only the tables added before the failure, possibly none.
            List<DataTable> list = new List<DataTable>();

            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    db.BeginTransaction();

                    //班结单的票据数和退货数
                    list.Add(this.BilltypeCount(db, startTime, now));

                    //班结单的票据数和退货数
                    list.Add(this.GetBillClassItems(db,startTime,now));

                    db.CommitTransaction();
                }
                catch
                {
                    db.RollbackTransaction();
                }
            }
            return list;
        }

        /// <summary>
        /// Runs the per-type count on a new connection without a transaction.
        /// </summary>
        public DataTable BilltypeCount(DateTime startTime, DateTime now)
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                return BilltypeCount(db, startTime, now);
            }
        }

        public DateTime GetMaxBillDate(DateTime excludeNow)
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                var sql = new StringBuilder();
                // Each branch takes the latest calendar day other than excludeNow's day, one from
                // bills and one from posCashDetail. The outer MAX ignores a NULL branch, so the
                // result is the later of the two days.
                sql.Append(" SELECT MAx(bdate) as maxdate ");
                sql.Append(" FROM ( ");
                sql.Append(@" SELECT Max(date(billtime)) as bdate  FROM posSaleBillindex  where date(billtime)<>date(@billtypetime) ");
                sql.Append(@" union ALL ");
                sql.Append(@" SELECT Max(date(DateTime))  as bdate FROM posCashDetail   where date(DateTime)<>date(@billtypetime) ) ");

                db.AddParameter("@billtypetime", excludeNow);

                // With no earlier data, maxdate is NULL and prints as empty text. TryParse then
                // fails, so both that case and a missing row return DateTime.MinValue.
                var row = db.ExecuteFirstRowSQL(sql.ToString());
                if (row == null)
                    return DateTime.MinValue;

                DateTime maxdate;
                if (!DateTime.TryParse(row["maxdate"].ToString(), out maxdate))
                {
                    return DateTime.MinValue;
                }

                return maxdate;
            }
        }

        public DataTable GetBillDetails(DateTime date, int eid)
        {
            var sql = new StringBuilder();
            // Returns one row per non-draft bill that has account rows paid on the given day. The
            // INNER JOIN to pay drops bills with no such rows.
            sql.Append(@"    SELECT distinct b.billcode,b.billtype,b.eid,ifnull(l.fullname,'==不存在==') as fullname, CAST(b.totalinmoney as REAL) as totalinmoney   ,b.VipCardCode as VipCodeNo,");
            // CashMoneyTotal adds changemoney back for non-307 bills, because SaveMultAccount
            // stored their cash net of change. For example, stored cash 80 plus change 20 gives
            // 100. For type 307 only the cash sum is shown.
            sql.Append(@" CASE WHEN  b.billtype=307 THEN (ifnull( CAST(pay.Cash as REAL),0.0)) ELSE ifnull( CAST(pay.Cash as REAL),0.0)+ifnull(CAST(b.changemoney as REAL),0.0)  END as   CashMoneyTotal,");
            sql.Append(@" CASE WHEN  b.billtype=307 THEN '退货' ELSE '销售' End as salebilltype,");
            sql.Append(@"   (CASE WHEN  b.billtype=307 THEN 0.0 ELSE  CAST(b.changemoney as REAL) END )as changemoney, pay.*,p.SaveInCzMoney ");
            sql.Append(@"    FROM possalebillindex b ");
            sql.Append(@"    LEFT JOIN posloginuser l ON b.eid=l.eid ");
            sql.Append(@"    INNER JOIN( ");
            sql.Append(@"                    SELECT ");

            // One SUM column is built per PayStyle field. Each matches Paystyle against the
            // field's display text and is named after the field, so adding an enum field adds a
            // column to the result.
            EnumDescription[] texts = EnumDescription.GetFieldTexts(typeof(PayStyle));
            foreach (EnumDescription et in texts)
            {
                sql.AppendFormat(@"                    SUM(CASE Paystyle WHEN '{0}' THEN   CAST(atotal as REAL)  ELSE  CAST(0.0 as REAL)  END ) as {1}, ", et.EnumDisplayText, et.FieldName);
            }
            sql.Append(@"                        billnumberid  FROM posMulaccount   WHERE date(payDate)=date(@payday)  group by billnumberid");
            sql.Append(@"                ) pay ON pay.billnumberid=b.posbillnumberid");
            sql.Append(@"   WHERE  b.Draft=0 ");
            // An eid of 0 or less returns bills for all cashiers.
            if (eid > 0)
                sql.Append(@"    AND  b.eid=@eid");

            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@payday", date);
                if (eid > 0)
                    db.AddParameter("@eid", eid);

                return db.ExecuteDataTable(sql.ToString());
            }
        }

        /// <summary>
        /// 更改销售业绩日统计明细
        /// </summary>
        /// <param name="startDate"></param>开始时间
        /// <param name="endDate"></param>结束时间
        /// <param name="eid"></param>员工
        /// <param name="saleeid"></param> 服务员
        /// <param name="byBillTime"></param>按开票时间查询 还是按收银时间查询
        /// <returns></returns>
        public DataTable GetBillDetails(DateTime startDate, DateTime endDate, int eid, int saleeid,bool byBillTime=false)
        {
            // Builds the report in three parts: the DDL for a temporary pay table, the INSERT that
            // fills it, and the final SELECT. All three run in order on one connection inside the
            // transaction opened below.
            var sql = new StringBuilder();

            var createTemp = new StringBuilder();
            var insertTemp = new StringBuilder();

            string field = string.Empty;

            string tempFiel = string.Empty;

            EnumDescription[] texts = EnumDescription.GetFieldTexts(typeof(PayStyle));
            foreach (EnumDescription et in texts)
            {
                if (et.EnumDisplayText != "自定义结算方式1" || et.EnumDisplayText != "自定义结算方式2")
                {
                    // The 银行卡 column also collects every account whose Comment is 多账户. All other
                    // columns exclude those rows, so an account marked 多账户 is counted only under
                    // bank.
                    if (et.EnumDisplayText == "银行卡") 
                        tempFiel += string.Format(@"                    SUM(CASE WHEN Paystyle ='{0}' OR Comment='多账户' THEN   CAST(atotal as REAL)  ELSE  CAST(0.0 as REAL)  END ) as {1}, ", et.EnumDisplayText, et.FieldName);
                    else
                        tempFiel += string.Format(@"                    SUM(CASE WHEN Paystyle = '{0}' AND Comment<>'多账户' THEN   CAST(atotal as REAL)  ELSE  CAST(0.0 as REAL)  END ) as {1}, ", et.EnumDisplayText, et.FieldName);
                    // The outer select reads each per-style sum from pay, with ifnull turning
                    // bills without a match into 0.0.
                    field += string.Format(@" ,ifnull(CAST(pay.{0} AS RETAL),0.0) AS {0}   ", et.FieldName);
                }
            }
            // The two custom pay columns match Paystyle against names looked up at run time
            // through getCustomPayName with usercodes "998" and "999".
            tempFiel += @" SUM(CASE WHEN Paystyle=@custompay1 AND Comment<>'多账户' THEN CAST(atotal as REAL)  ELSE  CAST(0.0 as REAL)  END ) as CustomPay1Money, ";
            tempFiel += @" SUM(CASE WHEN Paystyle=@custompay2 AND Comment<>'多账户' THEN CAST(atotal as REAL)  ELSE  CAST(0.0 as REAL)  END ) as CustomPay2Money, ";
            field += string.Format(@" ,ifnull(CAST(pay.custompay1money AS RETAL),0.0) AS CustomPay1Money   ");
            field += string.Format(@" ,ifnull(CAST(pay.custompay2money AS RETAL),0.0) AS CustomPay2Money   ");

            // The temporary table's columns follow a fixed list of pay styles plus the two custom
            // columns and billnumberid. Changing the list means editing this DDL and the INSERT
            // below together.
            createTemp.Append(@"CREATE TEMPORARY TABLE pay (
	                                                    Bank numeric (24, 10),
	                                                    Cash numeric (24, 10),
	                                                    VipCode numeric (24, 10),
	                                                    DealBtype numeric (24, 10),
	                                                    AliPay numeric (24, 10),
	                                                    WxPay numeric (24, 10),
                                                        AllInPay numeric (24, 10),
	                                                    JFPay numeric (24, 10),
	                                                    Score numeric (24, 10),
	                                                    Coupon numeric (24, 10),
	                                                    Prefrence numeric (24, 10),
	                                                    MultAccount numeric (24, 10),
                                                        CustomPay1Money numeric (24, 10),
                                                        CustomPay2Money numeric (24, 10),
	                                                    billnumberid int
                                                    );");
            // Fills pay with one row per billnumberid. The sums use the same 银行卡/多账户 rule as the
            // query text above, and accounts are limited to PayDate days from @startday to
            // @endday. In this inner mapping, accounts whose Ac_Items.isbank is 1 count as 银行卡
            // unless the style is 支付宝, 微信, 易支付 or one of the two custom names.
            insertTemp.Append(@"INSERT INTO pay SELECT
	                                        SUM(
		                                        CASE WHEN 
		                                            Paystyle='银行卡' OR Comment='多账户' THEN
			                                        CAST (atotal AS REAL)
		                                        ELSE
			                                        CAST (0.0 AS REAL)
		                                        END
	                                        ) AS Bank,
	                                        SUM(
		                                        CASE WHEN
		                                            Paystyle='现金' AND Comment<>'多账户' THEN
			                                        CAST (atotal AS REAL)
		                                        ELSE
			                                        CAST (0.0 AS REAL)
		                                        END
	                                        ) AS Cash,
	                                        SUM(
		                                        CASE WHEN
		                                            Paystyle='会员卡' AND Comment<>'多账户' THEN
			                                        CAST (atotal AS REAL)
		                                        ELSE
			                                        CAST (0.0 AS REAL)
		                                        END
	                                        ) AS VipCode,
	                                        SUM(
		                                        CASE WHEN
		                                            Paystyle='挂往来' AND Comment<>'多账户' THEN
			                                        CAST (atotal AS REAL)
		                                        ELSE
			                                        CAST (0.0 AS REAL)
		                                        END
	                                        ) AS DealBtype,
	                                        SUM(
		                                        CASE WHEN
		                                            Paystyle='支付宝' AND Comment<>'多账户' THEN
			                                        CAST (atotal AS REAL)
		                                        ELSE
			                                        CAST (0.0 AS REAL)
		                                        END
	                                        ) AS AliPay,
	                                        SUM(
		                                        CASE WHEN
		                                            Paystyle='微信' AND Comment<>'多账户' THEN
			                                        CAST (atotal AS REAL)
		                                        ELSE
			                                        CAST (0.0 AS REAL)
		                                        END
	                                        ) AS WxPay,
                                            SUM(
		                                        CASE WHEN
		                                            Paystyle='易支付' AND Comment<>'多账户' THEN
			                                        CAST (atotal AS REAL)
		                                        ELSE
			                                        CAST (0.0 AS REAL)
		                                        END
	                                        ) AS AllInPay,
                                            SUM(
		                                        CASE WHEN
		                                            Paystyle='积分收款' AND Comment<>'多账户' THEN
			                                        CAST (atotal AS REAL)
		                                        ELSE
			                                        CAST (0.0 AS REAL)
		                                        END
	                                        ) AS JFPay,
	                                        SUM(
		                                        CASE WHEN
		                                            Paystyle='积分' AND Comment<>'多账户' THEN
			                                        CAST (atotal AS REAL)
		                                        ELSE
			                                        CAST (0.0 AS REAL)
		                                        END
	                                        ) AS Score,
	                                        SUM(
		                                        CASE WHEN
		                                            Paystyle='优惠券' AND Comment<>'多账户' THEN
			                                        CAST (atotal AS REAL)
		                                        ELSE
			                                        CAST (0.0 AS REAL)
		                                        END
	                                        ) AS Coupon,
	                                        SUM(
		                                        CASE WHEN
		                                            Paystyle='抹零' AND Comment<>'多账户' THEN
			                                        CAST (atotal AS REAL)
		                                        ELSE
			                                        CAST (0.0 AS REAL)
		                                        END
	                                        ) AS Prefrence,
	                                        SUM(
		                                        CASE WHEN
		                                            Paystyle='多账户' AND Comment<>'多账户' THEN
			                                        CAST (atotal AS REAL)
		                                        ELSE
			                                        CAST (0.0 AS REAL)
		                                        END
	                                        ) AS MultAccount,
	                                        SUM(
		                                        CASE WHEN Paystyle=@custompay1 AND Comment<>'多账户' THEN
			                                        CAST (atotal AS REAL)
		                                        ELSE
			                                        CAST (0.0 AS REAL)
		                                        END
	                                        ) AS CustomPay1Money,
	                                        SUM(
		                                        CASE WHEN Paystyle=@custompay2 AND Comment<>'多账户' THEN
			                                        CAST (atotal AS REAL)
		                                        ELSE
			                                        CAST (0.0 AS REAL)
		                                        END
	                                        ) AS CustomPay2Money,
                                                
	                                        billnumberid
                                        FROM
	                                        (
		                                        SELECT
			                                        CASE
		                                        WHEN A.isbank = 1
		                                        AND ifnull(p.paystyle, '') <> '支付宝'
		                                        AND ifnull(p.paystyle, '') <> '微信' 
                                                AND ifnull(p.paystyle, '') <> '易支付'
		                                        AND ifnull(p.paystyle, '') <> @custompay1
		                                        AND ifnull(p.paystyle, '') <> @custompay2 THEN
			                                        '银行卡'
		                                        ELSE
			                                        P.paystyle
		                                        END AS paystyle,
		                                        billnumberid,
		                                        billtype,
		                                        atypeid,
		                                        rate,
		                                        atotal,
		                                        vipcardid,
		                                        comment
	                                        FROM
		                                        posMulaccount p
	                                        LEFT JOIN Ac_Items A ON p.ATypeID = A.Nid
	                                        WHERE
		                                        date(p.PayDate) >= date(@startday)
	                                        AND date(p.PayDate) <= date(@endday)
	                                        ) p
                                        GROUP BY
	                                        billnumberid;");
            // Selects one row per bill with times, codes, cashier name, amounts and the pay
            // columns. DISTINCT collapses the duplicates produced by the detail join below.
            sql.Append(@"    SELECT distinct datetime(b.billtime) as billtime,datetime(b.billdate) as billdate,b.billcode,b.billtype,b.eid,ifnull(l.fullname,'==不存在==') as fullname, CAST(b.totalinmoney as REAL) as totalinmoney   ,CAST(b.premoney as REAL) as preferencemoney,b.VipCardCode as VipCodeNo,");
            // For type 307, changemoney is subtracted from the cash sum; otherwise it is added.
            // For example, a sale stored as cash 80 with change 20 shows 100.
            sql.Append(@" CASE WHEN  b.billtype=307 THEN (ifnull( CAST(pay.Cash as REAL),0.0))-ifnull(CAST(b.changemoney as REAL),0.0) ELSE ifnull( CAST(pay.Cash as REAL),0.0)+ifnull(CAST(b.changemoney as REAL),0.0)  END as   CashMoneyTotal,");
            sql.Append(@" CASE WHEN  b.billtype=307 THEN '退货' ELSE '销售' End as salebilltype,");
            sql.Append(@"   (CASE WHEN  b.billtype=307 THEN b.changemoney ELSE  CAST(b.changemoney as REAL) END )as changemoney,pay.billnumberid,SaveInCzMoney,b.isupload ");
            sql.Append(field);
            sql.Append(@"    FROM possalebillindex b ");
            // The inner join to possalebill keeps only bills that have lines. With saleeid set,
            // the filter sits in the ON clause, so only bills with at least one line by that
            // salesperson appear.
            sql.Append(@"    Inner join  possalebill bill on bill.billnumberid=b.posbillnumberid  ");
            if (saleeid > 0)
                sql.Append(@"    AND  bill.saleeid=@saleeid");
            sql.Append(@"    LEFT JOIN posloginuser l ON b.eid=l.eid ");
            sql.Append(@"    LEFT JOIN ( ");
            sql.Append(@"                    SELECT ");
            sql.Append(tempFiel);
            // The derived table here is also named pay. Its bank mapping also leaves 积分收款 under
            // its own style, and its accounts are limited by PayDate to the same day range as the
            // temporary table.
            sql.Append(@" billnumberid  from ( select case when A.isbank=1 AND ifnull(p.paystyle,'')<>'支付宝' AND ifnull(p.paystyle,'')<>'微信'  AND ifnull(p.paystyle,'')<>'积分收款'  AND ifnull(p.paystyle,'')<>'易支付' AND ifnull(p.paystyle,'')<> @custompay1 AND ifnull(p.paystyle,'')<> @custompay2 then '银行卡' else P.paystyle end AS paystyle,billnumberid,billtype,atypeid,rate,atotal,vipcardid,comment FROM posMulaccount p LEFT JOIN Ac_Items A
                          ON p.ATypeID=A.Nid WHERE
			date(p.PayDate) >= date(@startday)  AND date(p.PayDate) <= date(@endday)
                        ) p group by billnumberid");
            sql.Append(@"                ) pay ON pay.billnumberid=b.posbillnumberid");

            // byBillTime chooses whether bills are matched by billtime or by billdate. The account
            // sums are still limited by PayDate either way.
            if (byBillTime)
                sql.Append(@"   WHERE  b.Draft=0 AND datetime(b.billtime)>=datetime(@startday) and datetime(b.billtime)<=datetime(@endday) ");
            else
                sql.Append(@"   WHERE  b.Draft=0 AND datetime(b.billdate)>=datetime(@startday) and datetime(b.billdate)<=datetime(@endday) ");
            if (eid > 0)
                sql.Append(@"    AND  b.eid=@eid");

            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                // The temporary table, its index and the final query share this transaction and
                // connection. The temporary table exists only on this connection.
                db.BeginTransaction();

                var dt = new DataTable();
                try
                {
                    int l = db.ExecuteNonQuerySQL(createTemp.ToString());

                    db.AddParameter("@startday", startDate);
                    db.AddParameter("@endday", endDate);
                    // getCustomPayName returns an empty string when no pay type has that usercode.
                    // The custom columns then sum accounts whose Paystyle is empty.
                    db.AddParameter("@custompay1", getCustomPayName("998"));
                    db.AddParameter("@custompay2", getCustomPayName("999"));

                    int l2 = db.ExecuteNonQuerySQL(insertTemp.ToString());

                    int index2 = db.ExecuteNonQuerySQL("CREATE INDEX CIX_pay ON pay(billnumberid);");

                    // Parameters are added again before the final query, in the same way as before
                    // the INSERT.
                    db.AddParameter("@startday", startDate);
                    db.AddParameter("@endday", endDate);

                    db.AddParameter("@custompay1", getCustomPayName("998"));
                    db.AddParameter("@custompay2", getCustomPayName("999"));
                    db.AddParameter("@endday", endDate);
                    if (eid > 0)
                        db.AddParameter("@eid", eid);
                    if (saleeid > 0)
                        db.AddParameter("@saleeid", saleeid);
                    dt = db.ExecuteDataTable(sql.ToString());
                    db.CommitTransaction();
                }
                catch (Exception exp)
                {
                    // On failure the error is logged, the transaction is rolled back, and the
                    // empty DataTable created above is returned.
                    Log.Error("获取小票失败：", exp);
                    db.RollbackTransaction();
                }
                return dt;
            }
        }

        public DataTable GetPtypeSaleDetails(DateTime date, int eid)
        {
            var sql = new StringBuilder();
            // Totals quantity and amount per product for non-draft bills with the given billdate.
            // Only products that have a default-unit row in ptype_units_ext appear, because of the
            // inner join.
            sql.Append(@"  SELECT p.fullname,p.pid,pe.unitsID,pe.unitsName,round(bi.qty,4) as qty,p.standard,round(bi.total,2) as total     ");
            sql.Append(@"  FROM ptype  p  ");
            sql.Append(@"  INNER JOIN ptype_units_ext pe  ON pe.pid=p.pid AND pe.isdefaultunit=1  ");
            sql.Append(@"  INNER JOIN (  ");
            // Quantities are converted to the base unit by multiplying by unitrate. For example, 3
            // lines of a unit with rate 12 sum to 36, shown rounded to 4 places, while totals are
            // rounded to 2.
            sql.Append(@"                SELECT sum(CAST(qty as REAL) * CAST(unitrate as REAL)) as qty,pid,sum(CAST(total as REAL)) as total");
            sql.Append(@"                FROM possalebill bill  ");
            sql.Append(@"                INNER JOIN POSsaleBillindex b ON bill.billnumberid=posbillnumberid ");
            sql.Append(@"                WHERE  date(b.billdate)=date(@billdate)  ");
            sql.Append(@"                        AND  b.Draft=0 ");
            if (eid > 0)
                sql.Append(@"                       AND b.eid=@epid    ");
            sql.Append(@"               Group by  bill.pid");
            sql.Append(@"              ) bi ON p.pid=bi.pid  ");

            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@billdate", date);
                // @epid is always added, but the SQL only references it when eid > 0.
                db.AddParameter("@epid", eid);
                var table = db.ExecuteDataTable(sql.ToString());

                return table;
            }
        }
        public DataTable GetPtypeSaleDetails(DateTime startDate, DateTime endDate, string usercode, string fullname, int eid, int saleeid,bool byBillTime=false)
        {
            var sql = new StringBuilder();

            var createTemp = new StringBuilder();
            var insertTemp = new StringBuilder();

            // The temporary bi table holds one row per product, bill code, price, discount,
            // cashier, salesperson and bill date/time. It is filled below and then joined to
            // product, unit, cashier and salesperson names.
            createTemp.Append(@"CREATE TEMPORARY TABLE bi (
                                                            qty numeric (24, 10),
                                                            total numeric (24, 10),
                                                            pid int,
                                                            billcode varchar(200),
                                                            date datetime,
                                                            time datetime,
                                                            retailprice numeric (24, 10),
                                                            price numeric (24, 10),
                                                            discount numeric (24, 10),
                                                            eid int,
                                                            saleeid int
                                                            );");
            // retailprice and price are divided by unitrate to give a price per base unit. For
            // example, 24 per unit at rate 12 becomes 2, and qty is multiplied by the same rate.
            insertTemp.Append(@"INSERT INTO bi SELECT
	                                                sum(
		                                                CAST (qty AS REAL) * CAST (unitrate AS REAL)
	                                                ) AS qty,
	                                                sum(CAST(total AS REAL)) AS total,
	                                                pid,
	                                                billcode,
	                                                datetime(b.billdate) AS date,
	                                                datetime(b.billtime) AS time,
	                                                CAST (retailprice AS REAL) / CAST (unitrate AS REAL) AS retailprice,
	                                                CAST (price AS REAL) / CAST (unitrate AS REAL) AS price,
	                                                bill.discount,
	                                                b.eid,
	                                                bill.saleeid
                                                FROM
	                                                possalebill bill
                                                INNER JOIN POSsaleBillindex b ON bill.billnumberid = posbillnumberid");
            // byBillTime chooses whether the range applies to billtime or to billdate. Both ends
            // are inclusive datetime comparisons.
            if (byBillTime)
                insertTemp.Append(@"                    WHERE  datetime(b.billtime)>=datetime(@billdate) AND datetime(b.billtime)<=datetime(@endbilldate) ");
            else
                insertTemp.Append(@"                    WHERE  datetime(b.billdate)>=datetime(@billdate) AND datetime(b.billdate)<=datetime(@endbilldate) ");

            insertTemp.Append(@"                        AND  b.Draft=0 ");
            if (eid > 0)
                insertTemp.Append(@"                       AND b.eid=@epid    ");
            if (saleeid > 0)
                insertTemp.Append(@"                       AND bill.saleeid=@saleeid    ");
            insertTemp.Append("Group by  bill.pid,billcode,date,retailprice,price,Bill.discount,b.eid,bill.saleeid,time");
            // Prices, quantity and total are cast to varchar, so these columns come back as text.
            sql.Append(@"  SELECT bi.date,bi.time,bi.billcode,p.usercode,p.fullname,p.pid,p.standard,p.type,pe.unitsID,pe.unitsName,     ");
            sql.Append(@"  cast(bi.retailprice as varchar(100)) as retailprice,bi.discount as discount,cast(bi.price as varchar(100)) as price,cast(bi.qty  as varchar(100)) as qty,cast(bi.total  as varchar(100)) as ptypetotal,");
            sql.Append(@"  ifnull(e.fullname,'收银员不存在') as efullname,bi.saleeid,ifnull(pse.fullname,'') as saleefullname,ifnull(pse.usercode,'') as saleeusercode ");
            sql.Append(@"  FROM bi  ");
            // The product join is a LEFT JOIN, so lines whose pid has no ptype row still appear
            // with empty product fields, unless a usercode or fullname filter is applied: LIKE on
            // NULL matches nothing.
            sql.Append(@"  LEFT JOIN ptype p ON p.pid=bi.pid  ");
            sql.Append(@"  LEFT JOIN ptype_units_ext pe  ON pe.pid=p.pid AND pe.isdefaultunit=1  ");
            sql.Append(@" LEFT JOIN PosloginUser e ON bi.eid = e.eid");
            sql.Append(@" Left join  possaleemployee pse on bi.saleeid=pse.eid  ");
            // WHERE 1=1 lets each optional filter be appended with a leading AND.
            sql.Append(@" WHERE 1=1 ");
            // usercode and fullname are substring matches. The values are wrapped in % below, and
            // the filters apply only when the argument is not empty.
            if (!string.IsNullOrEmpty(usercode))
                sql.Append(@" AND p.usercode LIKE @usercode ");
            if (!string.IsNullOrEmpty(fullname))
                sql.Append(@" AND p.fullname LIKE @fullname ");

            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                db.BeginTransaction();

                var dt = new DataTable();
                try
                {
                    // The create, fill, index and select steps run in this order on one
                    // connection. The select reads bi, so it must come after the INSERT.
                    int l = db.ExecuteNonQuerySQL(createTemp.ToString());

                    db.AddParameter("@billdate", startDate);
                    db.AddParameter("@endbilldate", endDate);
                    db.AddParameter("@epid", eid);
                    if (saleeid > 0)
                        db.AddParameter("@saleeid", saleeid);
                    int l2 = db.ExecuteNonQuerySQL(insertTemp.ToString());

                    int index = db.ExecuteNonQuerySQL("CREATE INDEX CIX_bi ON bi(pid);");

                    db.AddParameter("@billdate", startDate);
                    db.AddParameter("@endbilldate", endDate);
                    db.AddParameter("@usercode", "%" + usercode + "%");
                    db.AddParameter("@fullname", "%" + fullname + "%");
                    db.AddParameter("@epid", eid);
                    if (saleeid > 0)
                        db.AddParameter("@saleeid", saleeid);
                    dt = db.ExecuteDataTable(sql.ToString());
                    db.CommitTransaction();
                }
                catch (Exception exp)
                {
                    // On failure the error is logged, the transaction is rolled back, and an empty
                    // DataTable is returned.
                    Log.Error("获取小票失败：", exp);
                    db.RollbackTransaction();
                }
                return dt;
            }
        }

        /// <summary>
        /// 挂单数
        /// </summary>
        /// <returns></returns>
        public string GetHangBillCount()
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                // Counts bills held as drafts (Draft = 1) and returns the count as text, or an
                // empty string when no row comes back.
                String sql = "SELECT COUNT(1) FROM PosSaleBillIndex WHERE Draft = '1'";

                var row = db.ExecuteFirstRowSQL(sql);
                if (row == null)
                    return string.Empty;

                return row[0].ToString();
            }
        }

        /// <summary>
        /// 验证商品是否禁用
        /// </summary>
        /// <param name="pid">商品ID</param>
        /// <returns></returns>
        public bool IsGoodStop(string pid)
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                string sqlDeleted = "SELECT deleted FROM ptype WHERE pid = @pid";
                db.AddParameter("@pid", pid);
                DataTable dt = db.ExecuteSQL(sqlDeleted);
                if (dt == null || dt.Rows.Count == 0) return false;
                // Returns true only when the product's deleted value prints as "1". A missing
                // product returns false.
                return dt.Rows[0][0].ToString() == "1";
            }
        }

        /// <summary>
        /// 验证商品是否存在
        /// </summary>
        /// <param name="pid">商品ID</param>
        /// <returns></returns>
        public bool IsGoodsExists(string pid)
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                // Returns true when at least one ptype row has this pid, whatever its deleted
                // value.
                string sqlDeleted = "SELECT 1 FROM ptype WHERE pid = @pid LIMIT 1";
                db.AddParameter("@pid", pid);
                DataTable dt = db.ExecuteSQL(sqlDeleted);
                if (dt == null || dt.Rows.Count == 0) return false;
                return true;
            }
        }

        /// <summary>
        /// 获取自定义结算名称
        /// </summary>
        /// <returns></returns>
        public string getCustomPayName(string usercode)
        {
            // Reads the pay types afresh through PosConfigInfo on every call. The date-range
            // GetBillDetails calls this four times per report.
            PosConfigInfo configInfo = new PosConfigInfo();
            DataTable dt = configInfo.GetPosPayType();

            // usercode is placed inside the DataTable.Select filter text in quotes. Only the first
            // matching row's FullName is returned, and an empty string is returned when none
            // match.
            DataRow[] row = dt.Select(string.Format(" UserCode='{0}'", usercode));

            if (row.Length == 0)
            {
                return string.Empty;
            }
            return row[0]["FullName"].ToString();
        }
    }
}
