/*
 * Builds and runs the POS product lookups against the local database. Most searches share one
 * SELECT template, PtypeColumns, and differ only in a WHERE fragment that QueryPtype appends and
 * whose @code or @like parameter it binds. The fragment and the bound parameter must match each
 * other. The remaining methods run their own queries: the price check, flag probes through Exists,
 * free items, product pictures and advertising pictures. Each method opens its own DBHelper in a
 * using block, so calls share no connection or state, and a read-then-write such as
 * UpdatePicFilename stays on one helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 商品查询：每个商品单位一行（商品选择框的列），售价取 preprice 指定的价格列
    /// </summary>
    public class PtypeService : IPtypeService
    {
        /// <summary>
        /// 商品行的列，{0} 为价格列名
        /// </summary>
        private const string PtypeColumns = @"SELECT 0 AS Selected,p.pid,p.usercode,p.fullname,p.name,p.standard,p.type,p.tax,p.pycode,
                ifnull(p.customitemid,'') AS customitemid,ifnull(p.customitemfrom,'') AS customitemfrom,
                p.iscombinationproduct,p.isservice,CASE WHEN p.ifserial THEN 1 ELSE 0 END AS ifserial,
                CASE WHEN p.ifusegoodsnum THEN 1 ELSE 0 END AS ifusegoodsnum,
                p.scaleweighttype,p.baseUnitId,p.SaleUnitId,p.comment,0 AS PromoType,
                ext.unitsid,ext.UnitsName,ext.rate,
                CASE WHEN ifnull(ext.EntryCode,'')<>'' THEN ext.EntryCode ELSE p.EntryCode END AS EntryCode,
                ifnull(pp.{0},0) AS retailprice
            FROM ptype p
            INNER JOIN ptype_units_ext ext ON ext.pid=p.pid
            LEFT JOIN ptype_price pp ON pp.pid=p.pid AND pp.unitid=ext.unitsid
            WHERE ifnull(p.deleted,0)=0 ";

        /// <summary>
        /// 编号、条码精确匹配：商品级的编号/条码给出该商品的各单位，单位条码只给出该单位
        /// </summary>
        private const string CodeCondition = @" AND (p.usercode=@code OR p.EntryCode=@code OR ext.EntryCode=@code
                OR EXISTS(SELECT 1 FROM PType_EntryCode_Ext c WHERE c.ptypeid=p.usercode AND c.EntryCode=@code)
                OR EXISTS(SELECT 1 FROM PType_EntryCode c WHERE c.ptypeid=p.usercode AND c.UnitsID=ext.unitsid AND c.EntryCode=@code)
                OR EXISTS(SELECT 1 FROM PType_Units_EntryCode_Ext c WHERE c.ptypeid=p.usercode AND c.UnitsID=ext.unitsid AND c.EntryCode=@code)) ";

        /// <summary>
        /// 关键字模糊匹配
        /// </summary>
        private const string LikeCondition = @" AND (p.usercode LIKE @like OR p.fullname LIKE @like OR p.name LIKE @like OR p.pycode LIKE @like
                OR p.EntryCode LIKE @like OR ext.EntryCode LIKE @like) ";

        /// <summary>
        /// Every template query ends with this, so a condition fragment must come before it. Rows
        /// come out ordered by product code and, within one product, by unit id.
        /// </summary>
        private const string OrderBy = " ORDER BY p.usercode,ext.unitsid";

        /// <summary>
        /// 价格列名只能是列名（拼进 SQL），否则取零售价
        /// </summary>
        private static string PriceColumn(string preprice)
        {
            // The name is formatted into the SQL text rather than bound as a parameter, so only
            // identifier-shaped values are used. For example, "vipprice" is kept, while null, ""
            // or "price 1" fall back to retailprice. Whichever column is chosen, the template
            // aliases it as retailprice, so callers always read that name.
            return !string.IsNullOrEmpty(preprice) && Regex.IsMatch(preprice, @"^[A-Za-z_][A-Za-z0-9_]*$") ? preprice : "retailprice";
        }

        /// <summary>
        /// Passing null for code or like leaves that parameter unbound, so the condition passed in
        /// may only use the parameters whose argument is non-null.
        /// </summary>
        private static DataSet QueryPtype(string preprice, string condition, string code, string like)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                if (code != null) db.AddParameter("@code", code);
                // The keyword is wrapped for a contains match: "Cola" becomes "%Cola%" and matches
                // any product whose code, name, pycode or either EntryCode contains it.
                if (like != null) db.AddParameter("@like", "%" + like + "%");
                // The template inner-joins every unit row, so a product with three units gives
                // three rows, and a product with no unit row never appears. A unit's own EntryCode
                // wins over the product's, a missing price row gives 0, and deleted products are
                // excluded before the appended condition applies.
                return db.ExecuteDataSet(string.Format(PtypeColumns, PriceColumn(preprice)) + condition + OrderBy);
            }
        }

        /// <summary>
        /// True when the probe returns any row. The flag methods below test a column for 1, so a
        /// flag stored as 0 or NULL reads as false, and so does an unknown pid.
        /// </summary>
        private static bool Exists(string sql, string pid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@pid", pid);
                return db.ExecuteFirstRowSQL(sql) != null;
            }
        }

        /// <summary>
        /// 商品类别（上级分类）
        /// </summary>
        public DataTable QueryCategory()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Empty or NULL parent names are skipped, and DISTINCT merges products that share
                // a parent, so each category appears once.
                return db.ExecuteDataTable("SELECT DISTINCT parentfullname AS fullname,parentpycode AS pycode FROM ptype WHERE ifnull(parentfullname,'')<>'' AND ifnull(deleted,0)=0 ORDER BY parentfullname");
            }
        }

        /// <summary>
        /// 最近销售的 10 个商品
        /// </summary>
        public IList<Ptype> GetPtypeList()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Recency is the highest PosSaleBill id per product, not a date. The inner query
                // keeps the ten pids with the largest ids, and the outer ORDER BY repeats that
                // order because the join does not keep it.
                return db.ReaderToList<Ptype>(db.ExecuteSQL1("SELECT p.* FROM ptype p INNER JOIN (SELECT pid,max(id) AS lastid FROM PosSaleBill GROUP BY pid ORDER BY lastid DESC LIMIT 10) s ON s.pid=p.pid ORDER BY s.lastid DESC"));
            }
        }

        /// <summary>
        /// 零售界面的商品面板：每个商品一行（销售单位，没有时基本单位），另有上级分类（没有时为“其他”，
        /// 与 PtypeManager.QueryCategory 加的“其他”类别对应）和删除标记
        /// </summary>
        public DataSet GetPtypeDataSet(string preprice)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // The parent-name and deleted columns are spliced in by replacing the template's
                // leading "SELECT 0 AS Selected," text, so changing that prefix in PtypeColumns
                // makes the Replace find nothing and the columns vanish. The unit filter keeps one
                // row per product: a SaleUnitId of 0 or NULL falls back to baseUnitId, so
                // SaleUnitId 0 with baseUnitId 1 keeps unit 1.
                return db.ExecuteDataSet(string.Format(PtypeColumns.Replace("SELECT 0 AS Selected,",
                    "SELECT 0 AS Selected,CASE WHEN ifnull(p.parentfullname,'')='' THEN '其他' ELSE p.parentfullname END AS parentfullname,ifnull(p.deleted,0) AS deleted,"),
                    PriceColumn(preprice)) + " AND ext.unitsid=ifnull(nullif(p.SaleUnitId,0),p.baseUnitId) " + OrderBy);
            }
        }

        /// <summary>
        /// 按输入的关键字（编号、名称、简称、拼音码、条码）查找
        /// </summary>
        public DataSet GetPtypeWithCondition(string strFilter, string preprice, int isTransher = 0)
        {
            // Only @like is bound here. LikeCondition looks at usercode, the names, pycode and the
            // two EntryCode columns, but not the extra code tables that CodeCondition checks.
            return QueryPtype(preprice, LikeCondition, null, strFilter);
        }

        public DataSet GetTransferPtypeWithFilter(string Filter)
        {
            // The null preprice makes PriceColumn fall back to retailprice, so transfer lookups
            // always show the retail price.
            return QueryPtype(null, LikeCondition, null, Filter);
        }

        /// <summary>
        /// 商品码（PType_EntryCode）查找：barcodetype 1 取基本单位，2 取销售单位，其他取条码所属单位
        /// </summary>
        public DataSet GetPtypeWithBarcodeSet(string Filter, int barcodetype, string preprice)
        {
            // If SaleUnitId matches none of the product's unit rows, barcodetype 2 returns no rows
            // at all.
            string unit = barcodetype == 1 ? "p.baseUnitId" : barcodetype == 2 ? "p.SaleUnitId" : "c.UnitsID";
            // The subquery is correlated with each unit row ext, which is why the unit test sits
            // inside it. The code table links to the product by usercode, not by pid.
            string condition = string.Format(" AND EXISTS(SELECT 1 FROM PType_EntryCode c WHERE c.ptypeid=p.usercode AND c.EntryCode=@code AND ext.unitsid={0}) ", unit);
            return QueryPtype(preprice, condition, Filter, null);
        }

        /// <summary>
        /// 收银查找：codevague 时模糊匹配关键字，否则编号、条码精确匹配（称重条码截出的编码也按此匹配）
        /// </summary>
        public DataSet GetPtypeWithFilter(string Filter, bool isElecCodeQuery, int inputCodeType, bool codevague, string preprice)
        {
            // A scale-code lookup always takes the exact path. Only codevague true together with
            // isElecCodeQuery false searches by keyword; every other combination matches the code
            // exactly.
            if (codevague && !isElecCodeQuery)
                return QueryPtype(preprice, LikeCondition, null, Filter);
            // CodeCondition also searches three code tables. PType_EntryCode_Ext is matched on the
            // product alone, so its codes return every unit row. The other two tables also require
            // c.UnitsID=ext.unitsid and return only that unit's row.
            return QueryPtype(preprice, CodeCondition, Filter, null);
        }

        /// <summary>
        /// 称重商品（基本单位）
        /// </summary>
        public DataTable SearchScalePtypeInfo(string filterStr)
        {
            return SearchScale(filterStr, false, false);
        }

        /// <summary>
        /// 称重商品，按编号或条码精确匹配
        /// </summary>
        public DataTable SearchScalePtypeInfo1(string filterStr)
        {
            return SearchScale(filterStr, true, false);
        }

        /// <summary>
        /// 称重商品的各单位
        /// </summary>
        public DataTable SearchScalePtypeInfoUnit(string filterStr)
        {
            return SearchScale(filterStr, false, true);
        }

        public DataTable SearchScalePtypeInfoUnit1(string filterStr)
        {
            return SearchScale(filterStr, true, true);
        }

        /// <summary>
        /// Backs the four SearchScalePtypeInfo methods. exact selects a code match instead of the
        /// keyword match, and allUnits keeps every unit instead of only the base unit; for example,
        /// SearchScalePtypeInfoUnit1 is an exact match over all units.
        /// </summary>
        private static DataTable SearchScale(string filterStr, bool exact, bool allUnits)
        {
            // Scale searches always price by the retailprice column and take only products with
            // isscaleweight=1. Their exact match covers usercode and the two EntryCode columns,
            // not the code tables used by CodeCondition.
            string sql = string.Format(PtypeColumns, "retailprice") + " AND p.isscaleweight=1 "
                + (exact ? " AND (p.usercode=@code OR p.EntryCode=@code OR ext.EntryCode=@code) " : LikeCondition)
                + (allUnits ? string.Empty : " AND ext.unitsid=p.baseUnitId ") + OrderBy;
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                if (exact) db.AddParameter("@code", filterStr);
                else db.AddParameter("@like", "%" + filterStr + "%");
                return db.ExecuteDataTable(sql);
            }
        }

        /// <summary>
        /// 自由项：customitemfrom 为 0 取自定义项目（xw_SelfData），否则取组合项（CustomReferenceValue）
        /// </summary>
        public DataTable GetFreeItems(int customitemid, int customitemfrom)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@itemid", customitemid);
                // Both branches return the same five columns, filling blanks with '', so a caller
                // can bind either result the same way and tell the source apart by iscombined: 0
                // for xw_SelfData, 1 for CustomReferenceValue.
                if (customitemfrom == 0)
                    return db.ExecuteDataTable("SELECT id,usercode,fullname,pycode,0 AS iscombined FROM xw_SelfData WHERE DataTypeId=@itemid ORDER BY usercode");
                // Each 'я' in fullname is returned as '/'. Rows are ordered by id here since
                // usercode comes back blank.
                return db.ExecuteDataTable("SELECT id,'' AS usercode,REPLACE(fullname,'я','/') AS fullname,'' AS pycode,1 AS iscombined FROM CustomReferenceValue WHERE itemsid=@itemid ORDER BY id");
            }
        }

        public DataTable GetWeighBeamSource()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Returns at most one configuration row; with no row the table is empty.
                return db.ExecuteDataTable("SELECT * FROM WeighBeamConfig LIMIT 1");
            }
        }

        /// <summary>
        /// 售价检查所需的数据：该单位的最高/最低售价和最近进价，该仓库按单位折算的平均成本价，
        /// 以及售价越过各价格（价格不为0时）的标记（1为越过）；没有该商品单位时为 null
        /// </summary>
        public DataRow JudgePricePermit(string pid, string kid, string unitid, decimal saleprice)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@pid", pid);
                db.AddParameter("@kid", kid);
                db.AddParameter("@unitid", unitid);
                db.AddParameter("@saleprice", saleprice);
                // The inner query collects the unit's prices, turning missing ones into 0, and
                // casts them to REAL so the outer comparisons are numeric. Average cost is scaled
                // to the unit by its rate, with a NULL rate counted as 1. For example, cost 2.5
                // and rate 12 give 30, so a sale price of 28 sets lowavgcostprice to 1. A price of
                // 0 never sets its flag, and a warehouse with no GoodsStocks row gives an
                // avgcostprice of 0.
                return db.ExecuteFirstRowSQL(@"SELECT t.*,
                        CASE WHEN t.lowsaleprice<>0 AND t.saleprice<t.lowsaleprice THEN 1 ELSE 0 END AS lowlowestsaleprice,
                        CASE WHEN t.recamgstypebuyprice<>0 AND t.saleprice<t.recamgstypebuyprice THEN 1 ELSE 0 END AS lowlastbuyprice,
                        CASE WHEN t.topsaleprice<>0 AND t.saleprice>t.topsaleprice THEN 1 ELSE 0 END AS highhighestsaleprice,
                        CASE WHEN t.avgcostprice<>0 AND t.saleprice<t.avgcostprice THEN 1 ELSE 0 END AS lowavgcostprice
                    FROM (SELECT p.pid,p.fullname,ext.unitsid,ext.UnitsName,ext.rate,CAST(@saleprice AS REAL) AS saleprice,
                        CAST(ifnull(pp.retailprice,0) AS REAL) AS retailprice,CAST(ifnull(pp.topsaleprice,0) AS REAL) AS topsaleprice,
                        CAST(ifnull(pp.lowsaleprice,0) AS REAL) AS lowsaleprice,CAST(ifnull(pp.recamgstypebuyprice,0) AS REAL) AS recamgstypebuyprice,
                        CAST(ifnull((SELECT gs.avgcostprice FROM GoodsStocks gs WHERE gs.pid=p.pid AND gs.kid=@kid LIMIT 1),0)*ifnull(ext.rate,1) AS REAL) AS avgcostprice
                    FROM ptype p
                    INNER JOIN ptype_units_ext ext ON ext.pid=p.pid AND ext.unitsid=@unitid
                    LEFT JOIN ptype_price pp ON pp.pid=p.pid AND pp.unitid=ext.unitsid
                    WHERE p.pid=@pid) t");
            }
        }

        public bool IfPtypeSerial(string pid)
        {
            return Exists("SELECT 1 FROM ptype WHERE pid=@pid AND ifserial=1", pid);
        }

        public bool IsGoodNumberPtype(string pid)
        {
            return Exists("SELECT 1 FROM ptype WHERE pid=@pid AND ifusegoodsnum=1", pid);
        }

        /// <summary>
        /// 商品图片文件名（第一张）
        /// </summary>
        public DataRow GetPtypePicFilename(string pid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@pid", pid);
                // Ascending updatetime picks the picture recorded least recently. The yyyy-MM-dd
                // HH:mm:ss text that UpdatePicFilename writes sorts in time order as a plain
                // string.
                return db.ExecuteFirstRowSQL("SELECT imgfilename FROM PType_Picture WHERE pid=@pid ORDER BY updatetime LIMIT 1");
            }
        }

        /// <summary>
        /// 记录商品图片（同一文件只记一次，更新时间）
        /// </summary>
        public void UpdatePicFilename(long pid, string filename)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@pid", pid);
                db.AddParameter("@filename", filename);
                db.AddParameter("@time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // A file already recorded only gets a new time, and the insert runs only when no
                // row matched. Refreshing a file moves it to the end of the order that
                // GetPtypePicFilename reads.
                if (db.ExecuteNonQuerySQL("UPDATE PType_Picture SET updatetime=@time WHERE pid=@pid AND imgfilename=@filename") <= 0)
                {
                    // The insert binds the same pid and filename again and takes its own
                    // timestamp.
                    db.AddParameter("@pid", pid);
                    db.AddParameter("@filename", filename);
                    db.AddParameter("@time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    db.ExecuteNonQuerySQL("INSERT INTO PType_Picture(pid,imgfilename,updatetime) VALUES(@pid,@filename,@time)");
                }
            }
        }

        public List<string> GetPosAdvertismentFilename()
        {
            List<string> list = new List<string>();
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Names come back in the order they were recorded; a NULL imgfilename becomes an
                // empty string through DBNull.ToString.
                foreach (DataRow row in db.ExecuteDataTable("SELECT imgfilename FROM PosAdvertisment_picture ORDER BY updatetime").Rows)
                    list.Add(row["imgfilename"].ToString());
            }
            return list;
        }

        public void DeleteAdvPic()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.ExecuteNonQuerySQL("DELETE FROM PosAdvertisment_picture");
            }
        }

        public void UpdateAdvPicFilename(string filename)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@filename", filename);
                db.AddParameter("@time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // Each call adds a new row, so the same name added twice is listed twice by
                // GetPosAdvertismentFilename until DeleteAdvPic clears the table.
                db.ExecuteNonQuerySQL("INSERT INTO PosAdvertisment_picture(imgfilename,updatetime) VALUES(@filename,@time)");
            }
        }

        public bool ExistsPtypePic()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // True as soon as any picture is recorded, for any product.
                return db.ExecuteFirstRowSQL("SELECT 1 FROM PType_Picture LIMIT 1") != null;
            }
        }

        public void DeletedPicFilename(int pid, string filename)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@pid", pid);
                db.AddParameter("@filename", filename);
                db.ExecuteNonQuerySQL("DELETE FROM PType_Picture WHERE pid=@pid AND imgfilename=@filename");
            }
        }

        /// <summary>
        /// 按快捷码（POSPtypeShortCutConfig）查找
        /// </summary>
        public DataTable GetPtypeWithShortCut(string ShortCut, string preprice)
        {
            // The shortcut is bound as @code, and only the first table of the data set is
            // returned.
            return QueryPtype(preprice, " AND EXISTS(SELECT 1 FROM POSPtypeShortCutConfig s WHERE s.pid=p.pid AND s.shortcut=@code) ", ShortCut, null).Tables[0];
        }

        public DataSet GetPtypeWithPid(int pid, string preprice)
        {
            // Reuses the @code slot for the pid, passed as its decimal text; for example, 42
            // becomes "42".
            return QueryPtype(preprice, " AND p.pid=@code ", pid.ToString(), null);
        }

        public bool IsService(string pid)
        {
            return Exists("SELECT 1 FROM ptype WHERE pid=@pid AND isservice=1", pid);
        }

        public bool IsCombination(string pid)
        {
            return Exists("SELECT 1 FROM ptype WHERE pid=@pid AND iscombinationproduct=1", pid);
        }

        /// <summary>
        /// 价格单中该商品、自由项、单位的价格，没有时为 0
        /// </summary>
        public decimal GetPriceRuleInfo(string pid, int pricebillindexid, int freeid, int unitid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@pid", pid);
                db.AddParameter("@pricebillindexid", pricebillindexid);
                db.AddParameter("@freeid", freeid);
                db.AddParameter("@unitid", unitid);
                // A NULL FreeID counts as 0, so freeid 0 finds rows without a free item. A missing
                // row and a NULL Price both return 0.
                DataRow row = db.ExecuteFirstRowSQL("SELECT Price FROM PriceDetail WHERE PriceBillIndexID=@pricebillindexid AND Pid=@pid AND UnitId=@unitid AND ifnull(FreeID,0)=@freeid LIMIT 1");
                return row == null || row["Price"] == DBNull.Value ? 0 : Convert.ToDecimal(row["Price"]);
            }
        }

        /// <summary>
        /// 基本单位的价格（分类价格或商品价格），同 PriceRule.GetRowStypePrice
        /// </summary>
        public decimal GetPtypeRowPrice(string pid, bool isstypeprice, string preprice)
        {
            return new PriceRule().GetRowStypePrice(pid, isstypeprice, preprice);
        }

        /// <summary>
        /// 条码是否是商品码（PType_EntryCode 中的条码）
        /// </summary>
        public bool IsGoodsCode(string filter)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@code", filter);
                // Checks PType_EntryCode only, across all products and units, so a code held only
                // in ptype.EntryCode or in the other code tables gives false.
                return db.ExecuteFirstRowSQL("SELECT 1 FROM PType_EntryCode WHERE EntryCode=@code LIMIT 1") != null;
            }
        }

        public bool IsPtypeExist(string pid)
        {
            return Exists("SELECT 1 FROM ptype WHERE pid=@pid", pid);
        }

        /// <summary>
        /// 商品是否属于该类别（typeid 为前缀）
        /// </summary>
        public bool IsApplyPtype(string pid, string typeid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@pid", pid);
                db.AddParameter("@typeid", typeid);
                // Prefix match built by appending '%'. A typeid of "0001" matches "0001" and
                // "00010002" but not "00020001", and an empty typeid matches every product whose
                // typeid is not NULL.
                return db.ExecuteFirstRowSQL("SELECT 1 FROM ptype WHERE pid=@pid AND typeid LIKE @typeid || '%'") != null;
            }
        }
    }
}
