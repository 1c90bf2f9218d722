/*
 * Stores deposit slips raised against completed sale bills, with headers in DepositBillIndex and
 * lines in DepositBillDetail, and reads the sale bills and lines they are drawn from. Save looks
 * up the newest slip already tied to the sale's PosBillNumberID, inserts or updates that header,
 * then deletes and rewrites every detail row, all in one transaction. Lookups return either
 * objects filled from rows through ConvertProperties or id-to-bill-code dictionaries from
 * GetBillInfo, with text filters matched as substrings. Detail reads build on DetailSql, whose @id
 * is the slip's DepositBillID, narrowed by GoodsCondition when a product filter is given.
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
    /// 寄存单：一张销售单一张寄存单（DepositBillIndex），再次寄存时表头更新、明细整体替换（明细带累计寄存数量）
    /// </summary>
    public class DepositBillService : IDepositBillService
    {
        /// <summary>
        /// 寄存明细的列（含商品资料）
        /// </summary>
        private const string DetailSql = @"SELECT d.*,p.usercode,p.fullname,p.standard,p.type,ext.UnitsName,
                CASE WHEN ifnull(ext.EntryCode,'')<>'' THEN ext.EntryCode ELSE p.EntryCode END AS barcode
            FROM DepositBillDetail d
            LEFT JOIN ptype p ON p.pid=d.PID
            LEFT JOIN ptype_units_ext ext ON ext.pid=d.PID AND ext.unitsid=d.UnitID
            WHERE d.DepositBillID=@id ";

        private const string GoodsCondition = " AND (p.usercode LIKE @goods OR p.fullname LIKE @goods OR p.EntryCode LIKE @goods OR ext.EntryCode LIKE @goods) ";

        /// <summary>
        /// On success bill.DepositBillID holds the new or reused header id; any exception is
        /// logged, rolled back and returned as false.
        /// </summary>
        public bool Save(DepositBillIndex bill)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.BeginTransaction();
                try
                {
                    db.AddParameter("@PosBillNumberID", bill.PosBillNumberID);
                    // Only the newest slip for this sale is reused, so later deposits of the same
                    // sale overwrite it rather than add another slip.
                    DataRow row = db.ExecuteFirstRowSQL("SELECT DepositBillID FROM DepositBillIndex WHERE PosBillNumberID=@PosBillNumberID ORDER BY DepositBillID DESC LIMIT 1");

                    db.AddParameter("@PosBillNumberID", bill.PosBillNumberID);
                    db.AddParameter("@DepositBillTime", bill.DepositBillTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    db.AddParameter("@SaleTime", bill.SaleTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    db.AddParameter("@BillCode", bill.BillCode);
                    db.AddParameter("@SID", bill.SID);
                    db.AddParameter("@BID", bill.BID);
                    db.AddParameter("@EID", bill.EID);
                    db.AddParameter("@KID", bill.KID);
                    db.AddParameter("@PosID", bill.POSID);
                    db.AddParameter("@DepositPerson", bill.DepositPerson);
                    decimal billqty = 0;
                    // billqty is the sum of depositedqty over the lines; for example, lines of 2
                    // and 3.5 give 5.5, and no lines give 0.
                    foreach (DepositBillDetail detail in bill.details) billqty += detail.depositedqty;
                    db.AddParameter("@billqty", billqty);
                    if (row == null)
                    {
                        db.AddParameter("@guid", Guid.NewGuid().ToString());
                        // The insert and last_insert_rowid() run as one batch on one connection,
                        // so the id read back belongs to the row just inserted; a new header
                        // starts with IsUpLoad 0 and a fresh guid.
                        bill.DepositBillID = Convert.ToInt32(db.ExecuteDataTable(@"INSERT INTO DepositBillIndex(PosBillnumberID,DepositBillTime,SaleTime,BillCode,billqty,SID,BID,EID,KID,PosID,IsUpLoad,DepositPerson,guid)
                            VALUES(@PosBillNumberID,@DepositBillTime,@SaleTime,@BillCode,@billqty,@SID,@BID,@EID,@KID,@PosID,0,@DepositPerson,@guid);
                            SELECT last_insert_rowid() AS id;").Rows[0]["id"]);
                    }
                    else
                    {
                        bill.DepositBillID = Convert.ToInt32(row["DepositBillID"]);
                        db.AddParameter("@id", bill.DepositBillID);
                        // The update resets IsUpLoad to 0, and the same batch deletes the old
                        // lines so the loop below writes the full current set.
                        db.ExecuteNonQuerySQL(@"UPDATE DepositBillIndex SET DepositBillTime=@DepositBillTime,SaleTime=@SaleTime,BillCode=@BillCode,billqty=@billqty,SID=@SID,BID=@BID,
                            EID=@EID,KID=@KID,PosID=@PosID,DepositPerson=@DepositPerson,IsUpLoad=0 WHERE DepositBillID=@id;
                            DELETE FROM DepositBillDetail WHERE DepositBillID=@id;");
                    }

                    foreach (DepositBillDetail detail in bill.details)
                    {
                        db.AddParameter("@BillnumberID", detail.BillNumberID);
                        db.AddParameter("@PosBillDetailID", detail.PosBillDetailID);
                        // Every line is tied to the header id resolved above.
                        db.AddParameter("@DepositBillID", bill.DepositBillID);
                        db.AddParameter("@PID", detail.PID);
                        db.AddParameter("@UnitID", detail.UnitID);
                        db.AddParameter("@BaseUnitId", detail.BaseUnitId);
                        db.AddParameter("@UnitRate", detail.UnitRate);
                        db.AddParameter("@total", detail.total);
                        db.AddParameter("@price", detail.price);
                        db.AddParameter("@saleqty", detail.saleqty);
                        db.AddParameter("@depositedqty", detail.depositedqty);
                        db.AddParameter("@depositqty", detail.depositqty);
                        db.AddParameter("@pickedupqty", detail.pickedupqty);
                        db.AddParameter("@depositprice", detail.depositprice);
                        db.AddParameter("@remainqty", detail.remainqty);
                        db.AddParameter("@guid", Guid.NewGuid().ToString());
                        // Each line gets a fresh guid, pickupqty is written as 0, and pickedupqty
                        // carries over from the model.
                        db.ExecuteNonQuerySQL(@"INSERT INTO DepositBillDetail(BillnumberID,PosBillDetailID,DepositBillID,PID,UnitID,BaseUnitId,UnitRate,total,price,saleqty,depositedqty,depositqty,pickupqty,pickedupqty,depositprice,remainqty,guid)
                            VALUES(@BillnumberID,@PosBillDetailID,@DepositBillID,@PID,@UnitID,@BaseUnitId,@UnitRate,@total,@price,@saleqty,@depositedqty,@depositqty,0,@pickedupqty,@depositprice,@remainqty,@guid)");
                    }
                    db.CommitTransaction();
                    return true;
                }
                catch (Exception ex)
                {
                    Calmebex.AppUtils.Logging.Log.Error("保存寄存单失败：", ex);
                    db.RollbackTransaction();
                    return false;
                }
            }
        }

        /// <summary>
        /// 寄存单没有草稿，draft 不为 0 时没有单据
        /// </summary>
        public IList<DepositBillIndex> GetBills(int draft)
        {
            List<DepositBillIndex> list = new List<DepositBillIndex>();
            // Any draft value other than 0 returns an empty list without running a query.
            if (draft != 0) return list;
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                foreach (DataRow row in db.ExecuteDataTable("SELECT * FROM DepositBillIndex ORDER BY DepositBillID DESC").Rows)
                    list.Add(ToIndex(row));
            }
            return list;
        }

        public DepositBillIndex LoadBillDetail(string billNumberID, DepositBillIndex bill)
        {
            // billNumberID binds to @id, which DetailSql tests against DepositBillID; the lines
            // are appended to bill.details rather than replacing any already there.
            return FillDetails(DetailSql, billNumberID, null, bill);
        }

        public DataTable GetDepositGoodsDetail(string billNumberID, string filter)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@id", billNumberID);
                db.AddParameter("@goods", "%" + filter + "%");
                // Returns the same columns as LoadBillDetail, but as a table. An empty filter
                // becomes %% and keeps the rows whose product or unit has a non-null code, name or
                // barcode.
                return db.ExecuteDataTable(DetailSql + GoodsCondition + " ORDER BY d.ID");
            }
        }

        /// <summary>
        /// 销售单的明细（可寄存的商品）
        /// </summary>
        public DataTable GetSaleGoodsDetail(string billNumberID, string filter)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@id", billNumberID);
                db.AddParameter("@goods", "%" + filter + "%");
                // Here @id is the sale's billnumberid in PosSaleBill, and a.barcode is the barcode
                // stored on the sale line, not the product's.
                return db.ExecuteDataTable(@"SELECT a.id,a.pid,a.unitid,p.usercode,p.fullname,a.barcode,p.standard,p.type,ext.UnitsName,p.baseUnitId,
                        a.unitrate,a.price,a.total,a.qty
                    FROM PosSaleBill a
                    LEFT JOIN ptype p ON p.pid=a.pid
                    LEFT JOIN ptype_units_ext ext ON ext.pid=a.pid AND ext.unitsid=a.unitid
                    WHERE a.billnumberid=@id AND (p.usercode LIKE @goods OR p.fullname LIKE @goods OR a.barcode LIKE @goods)
                    ORDER BY a.id");
            }
        }

        public bool IsExistDepositBill(string billcode)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@billcode", billcode);
                return db.ExecuteFirstRowSQL("SELECT 1 FROM DepositBillIndex WHERE BillCode=@billcode LIMIT 1") != null;
            }
        }

        /// <summary>
        /// 单号或寄存人包含 filter 的寄存单：DepositBillID → 单号
        /// </summary>
        public Dictionary<string, string> GetBillIds(string filter)
        {
            // Matches a substring of the bill code or the depositor; the result is keyed by
            // DepositBillID, so two slips with the same code both appear.
            return GetBillInfo("SELECT DepositBillID AS id,BillCode FROM DepositBillIndex WHERE BillCode LIKE @filter OR DepositPerson LIKE @filter ORDER BY DepositBillID DESC", "@filter", filter);
        }

        public DepositBillIndex GetBillIndex(string queryCode)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@code", queryCode);
                // The code must match exactly; when codes repeat the newest slip is returned, and
                // null is returned when none matches.
                DataRow row = db.ExecuteFirstRowSQL("SELECT * FROM DepositBillIndex WHERE BillCode=@code ORDER BY DepositBillID DESC LIMIT 1");
                return row == null ? null : ToIndex(row);
            }
        }

        /// <summary>
        /// 按商品、单号、寄存人（空为不限）查寄存单：DepositBillID → 单号
        /// </summary>
        public Dictionary<string, string> GetBillInfoWithFilter(string goods, string billcode, string depositperson)
        {
            // DISTINCT folds a slip's many lines into one entry, and the INNER JOIN leaves out
            // slips with no lines. ifnull lets an empty goods or person filter match lines with no
            // product or no depositor.
            return GetBillInfo(@"SELECT DISTINCT i.DepositBillID AS id,i.BillCode FROM DepositBillIndex i
                    INNER JOIN DepositBillDetail d ON d.DepositBillID=i.DepositBillID
                    LEFT JOIN ptype p ON p.pid=d.PID
                    LEFT JOIN ptype_units_ext ext ON ext.pid=d.PID AND ext.unitsid=d.UnitID
                    WHERE i.BillCode LIKE @billcode AND ifnull(i.DepositPerson,'') LIKE @person
                        AND (ifnull(p.usercode,'') LIKE @goods OR ifnull(p.fullname,'') LIKE @goods OR ifnull(p.EntryCode,'') LIKE @goods OR ifnull(ext.EntryCode,'') LIKE @goods)
                    ORDER BY i.DepositBillID DESC",
                "@billcode", billcode, "@person", depositperson, "@goods", goods);
        }

        /// <summary>
        /// 单号包含 filter 的已完成销售单：PosBillNumberID → 单号
        /// </summary>
        public Dictionary<string, string> GetSaleBillIds(string filter)
        {
            // Only bills with Draft=0 and billtype 305 are listed, newest first.
            return GetBillInfo("SELECT PosBillNumberID AS id,BillCode FROM PosSaleBillIndex WHERE Draft=0 AND billtype=305 AND BillCode LIKE @filter ORDER BY PosBillNumberID DESC", "@filter", filter);
        }

        public BillIndex GetSaleBillIndex(string queryCode)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@code", queryCode);
                // When several completed bills share the code, the newest PosBillNumberID wins;
                // null is returned when none matches.
                DataRow row = db.ExecuteFirstRowSQL("SELECT * FROM PosSaleBillIndex WHERE BillCode=@code AND Draft=0 ORDER BY PosBillNumberID DESC LIMIT 1");
                if (row == null) return null;
                BillIndex bill = new BillIndex();
                // Each column is converted directly, so a NULL in any of these columns throws from
                // Convert.
                bill.PosBillNumberID = Convert.ToInt32(row["PosBillNumberID"]);
                bill.BillCode = row["billcode"].ToString();
                bill.BillType = Convert.ToInt32(row["billtype"]);
                bill.BillDate = Convert.ToDateTime(row["billdate"]);
                bill.BillTime = Convert.ToDateTime(row["billtime"]);
                bill.SID = Convert.ToInt32(row["SID"]);
                bill.BID = Convert.ToInt32(row["BID"]);
                bill.KID = Convert.ToInt32(row["KID"]);
                bill.POSID = Convert.ToInt32(row["POSID"]);
                bill.EID = Convert.ToInt32(row["EID"]);
                bill.TotalMoney = Convert.ToDecimal(row["TotalMoney"]);
                return bill;
            }
        }

        public BillIndex LoadSaleBillDetail(string billNumberID, BillIndex bill)
        {
            // Sale lines are loaded by a new PosSaleBillService through its LoadBillDetail.
            return new PosSaleBillService().LoadBillDetail(billNumberID, bill);
        }

        /// <summary>
        /// 该销售明细已寄存的情况（累计寄存、已提数量），没有寄存时为空表
        /// </summary>
        public DataTable LoadDepositBillDetail(int posdetailid, int pid, int unitid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@posdetailid", posdetailid);
                db.AddParameter("@pid", pid);
                db.AddParameter("@unitid", unitid);
                // Searches across all slips and returns at most the newest line for this sale
                // line, product and unit.
                return db.ExecuteDataTable("SELECT * FROM DepositBillDetail WHERE PosBillDetailID=@posdetailid AND PID=@pid AND UnitID=@unitid ORDER BY ID DESC LIMIT 1");
            }
        }

        /// <summary>
        /// 该寄存单中同一销售明细、商品、单位的提货情况
        /// </summary>
        public DataTable LoadPickUpBillDetail(int billnumberid, int posdetailid, int pid, int unitid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@id", billnumberid);
                db.AddParameter("@posdetailid", posdetailid);
                db.AddParameter("@pid", pid);
                db.AddParameter("@unitid", unitid);
                // Unlike LoadDepositBillDetail, this stays within one slip, whose id is bound as
                // @id, and lists all matching lines in ID order.
                return db.ExecuteDataTable(@"SELECT ID,depositedqty,pickupqty,pickedupqty,pickupprice,remainqty,unpickupqty,unpickupmoney FROM DepositBillDetail
                    WHERE DepositBillID=@id AND PosBillDetailID=@posdetailid AND PID=@pid AND UnitID=@unitid ORDER BY ID");
            }
        }

        /// <summary>
        /// 只装入商品匹配 goods 的寄存明细
        /// </summary>
        public DepositBillIndex LoadBillGoodsDetail(string goods, string billcode, string depositperson, string billNumberID, DepositBillIndex bill)
        {
            // goods is wrapped in % and narrows the lines through GoodsCondition.
            return FillDetails(DetailSql + GoodsCondition, billNumberID, goods, bill);
        }

        private static DepositBillIndex FillDetails(string sql, string billNumberID, string goods, DepositBillIndex bill)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@id", billNumberID);
                // @goods is bound only for a non-null goods, which LoadBillGoodsDetail passes
                // together with GoodsCondition.
                if (goods != null) db.AddParameter("@goods", "%" + goods + "%");
                foreach (DataRow row in db.ExecuteDataTable(sql + " ORDER BY d.ID").Rows)
                {
                    DepositBillDetail detail = new DepositBillDetail();
                    row.ConvertProperties(detail);
                    bill.details.Add(detail);
                }
            }
            return bill;
        }

        /// <summary>
        /// likeParams：参数名、值交替，值按包含匹配
        /// </summary>
        private static Dictionary<string, string> GetBillInfo(string sql, params string[] likeParams)
        {
            Dictionary<string, string> ids = new Dictionary<string, string>();
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Reads the array in pairs, name then value, and wraps each value in %; for
                // example, ("@billcode","A1","@person","") binds %A1% and %%.
                for (int i = 0; i < likeParams.Length; i += 2)
                    db.AddParameter(likeParams[i], "%" + likeParams[i + 1] + "%");
                foreach (DataRow row in db.ExecuteDataTable(sql).Rows)
                    ids[row["id"].ToString()] = row["BillCode"].ToString();
            }
            return ids;
        }

        private static DepositBillIndex ToIndex(DataRow row)
        {
            DepositBillIndex bill = new DepositBillIndex();
            row.ConvertProperties(bill);
            return bill;
        }
    }
}
