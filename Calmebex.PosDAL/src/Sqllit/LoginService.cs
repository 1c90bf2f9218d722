/*
 * Data-access services for a point-of-sale client: draft-bill cleanup, user login, bank account
 * items, promotion lookups and price-rule resolution. Each method opens its own DBHelper in a
 * using block, binds named parameters, runs one SQL batch and returns a DataTable, a DataRow, a
 * scalar or nothing. LoginMaster is the only method that uses the master connection string; every
 * other method uses Settings.DbConnectionString. No state is kept between calls, so the methods
 * can be called in any order. Price lookups filter rules by the current local date, time and
 * weekday, so the same inputs can give different rows at different moments.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.AppUtils;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// Handles draft sale bills and the two login paths: local POS users checked against an MD5
    /// hash, and master operators checked against a decrypted stored password.
    /// </summary>
    internal class LoginService : ILoginService
    {
        /// <summary>
        /// Reports whether any draft sale bill (draft=1) belongs to an employee other than Eid.
        /// </summary>
        public bool CheckNotSelfDarftBill(string Eid)
        {
            using (var h = new DBHelper(Settings.DbConnectionString))
            {
                string sql = @"select count(1) as count from possalebillindex where draft=1 and eid<>@eid";
                h.AddParameter("@eid", Eid);
                DataTable dt = h.ExecuteSQL(sql);
                // The count query always returns exactly one row, so Rows[0] exists; a count of 0
                // gives false and any positive count gives true.
                return !(Convert.ToInt32(dt.Rows[0]["count"]) == 0);
            }
        }

        /// <summary>
        /// Removes the draft bill headers of every employee except EId, then removes PosSaleBill
        /// rows left without a matching header.
        /// </summary>
        public void DeleteOtherDraftBill(string EId)
        {
            using (var h = new DBHelper(Settings.DbConnectionString))
            {
                // The header delete must run first: the second statement finds orphans by checking
                // billnumberid against the remaining posbillnumberid values, so detail rows of the
                // just-deleted drafts are caught in the same batch.
                string sql = @"delete from possalebillindex where draft=1 and eid<>@eid;delete from PosSaleBill where billnumberid not in (select posbillnumberid from PosSaleBillIndex)";
                h.AddParameter("@eid", EId);
                h.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// Same two-step cleanup as DeleteOtherDraftBill, but it drops every draft header
        /// regardless of employee, followed by every detail row that no longer has a header.
        /// </summary>
        public void DeleteDraftBill()
        {
            using (var h = new DBHelper(Settings.DbConnectionString))
            {
                string sql = @"delete from possalebillindex where draft=1;delete from PosSaleBill where billnumberid not in (select posbillnumberid from PosSaleBillIndex)";
                h.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// Returns null when no user matches or any exception occurs, an empty table when the
        /// password is wrong, and the user rows when login succeeds.
        /// </summary>
        public DataTable Login(string UserCode, string PassWord)
        {
            // The stored password column holds the MD5 form produced by AppUtil.GetMd5, so the
            // plain input is hashed before the comparison.
            PassWord = Calmebex.AppUtils.AppUtil.GetMd5(PassWord);

            DataTable dt;
            using (DBHelper h = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    #region SQL语句
                    h.AddParameter("@UserCode", UserCode);

                    // The same input is matched against both Usercode and FullName, so the user
                    // can log in with either value.
                    string sql = @"select * from PosLoginUser where Usercode=@UserCode OR FullName=@UserCode";
                    #endregion

                    dt = h.ExecuteDataTable(sql);

                    if (dt.Rows.Count == 0)
                        return null;

                    // Only the first matching row's password is compared; a NULL stored password
                    // is treated as "", which a hash output would have to equal to pass.
                    if (PassWord != (dt.Rows[0]["password"] == DBNull.Value ? "" : dt.Rows[0]["password"].ToString()))
                    {
                        // Clear removes the rows but keeps the columns, so a wrong password yields
                        // an empty table rather than null.
                        dt.Clear();
                    }
                    return dt;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 取得Master登录用户数据
        /// </summary>
        /// <param name="FullName">用户名称</param>
        /// <param name="PassWord">密码</param>
        /// <returns></returns>
        public DataRow LoginMaster(string FullName, string PassWord)
        {
            // Looks up the operator on the master database. The returned row carries an added Msg
            // column that reports the password result instead of rejecting the login here.
            DataTable dt = null;
            using (DBHelper h = new DBHelper(Settings.MasterConnectionString))
            {
                try
                {
                    #region SQL语句
                    // Unlike Login, only FullName is matched here.
                    h.AddParameter("@FullName", FullName);

                    string sql = @"select * from operator where FullName=@FullName";
                    #endregion

                    dt = h.ExecuteDataTable(sql);

                    if (dt.Rows.Count == 0)
                        return null;

                    // Msg is added to the result table so the caller gets the password result
                    // together with the operator's data: "1" means the password did not match and
                    // "2" means it did.
                    dt.Columns.Add("Msg");
                    DataRow row = dt.Rows[0];
                    // The stored value is decrypted and trimmed before the comparison. The input
                    // is compared as given, so padding in the stored value is ignored but spaces
                    // typed by the user are not.
                    if (PassWord != AppUtil.Decrypt(dt.Rows[0]["password"].ToString()).Trim())
                        row["Msg"] = "1";
                    else
                        row["Msg"] = "2";

                    return dt.Rows[0];
                }
                catch
                {
                    return null;
                }
            }
        }

    }

    /// <summary>
    /// Supplies account-item data for payments split across several accounts.
    /// </summary>
    public class MultAccountPayService : IMultAccountPayService
    {
        public DataTable GetAcItemsDataSource()
        {
            using (DBHelper h = new DBHelper(Settings.DbConnectionString))
            {
                // Only rows with isbank=1 are returned, so ordering by IsBank has no effect and
                // the rows end up sorted by UserCode. totalin is always null in the result.
                string strSql = ("select nid,usercode,fullname,null as totalin,isbank from Ac_Items WHERE isbank=1 ORDER BY IsBank,UserCode ");
                return h.ExecuteDataTable(strSql);
            }
        }

        /// <summary>
        /// Returns the fullname of the Ac_Items row whose NID equals atypeid. If no row is found,
        /// it returns an empty string.
        /// </summary>
        public string GetAtypeName(int atypeid)
        {
            using (DBHelper h = new DBHelper(Settings.DbConnectionString))
            {
                // atypeid is an int, so formatting it into the SQL can only produce a number.
                string sql = string.Format(@"SELECT fullname FROM Ac_Items WHERE NID={0}", atypeid);
                DataRow dr = h.ExecuteFirstRowSQL(sql);
                // A database NULL arrives as DBNull rather than null and passes this check, but
                // DBNull.ToString() gives an empty string, so the result is "" in that case too.
                if (dr != null && dr["fullname"] != null)
                {
                    return dr["fullname"].ToString();
                }
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Reads a promotion rule's header and its detail lines by rule id.
    /// </summary>
    public class GoodsNearOutDateSpecialPriceShowService : IGoodsNearOutDateSpecialPriceService
    {
        public DataRow GetPromoIndexData(string promoid)
        {
            using (DBHelper h = new DBHelper(Settings.DbConnectionString))
            {
                // ID is aliased as promoid so the returned row uses the same key name the caller
                // passed in. Returns null when no rule has that id.
                string sql = @" SELECT ID AS promoid,BillCode,FullName,DoubleDiscount,pconfig FROM promoRule WHERE id=@promoid";
                h.AddParameter("@promoid", promoid);
                DataTable dt = h.ExecuteSQL(sql);
                if (dt != null && dt.Rows.Count > 0)
                    return dt.Rows[0];
                return null;
            }
        }

        public DataTable GetPromoDetailData(string promoid)
        {
            using (DBHelper h = new DBHelper(Settings.DbConnectionString))
            {
                // Detail lines are sorted by buyqty even though that column is not selected, so
                // callers get them in ascending buy-quantity order.
                string sql = @" SELECT a.discount,a.indatesnum,a.qty,a.ptypeid,a.othertotal FROM PromoRule_Detail_PromotConfig a
                                WHERE PromoRuleID = @promoid ORDER BY buyqty";
                h.AddParameter("@promoid", promoid);
                DataTable dt = h.ExecuteSQL(sql);
                return dt;
            }
        }
    }

    /// <summary>
    /// Finds the active price rule for a product. It also reads a named price column from the
    /// per-unit price tables.
    /// </summary>
    public class PriceRule : IPriceRule
    {
        /// <summary>
        /// Accepts only an identifier of letters, digits and underscores that does not start with a
        /// digit, such as "Price1". "a b" or "x;y" fail. The price methods format preprice into the
        /// select list as a column name, and they return 0 when this check fails.
        /// </summary>
        private static bool IsColumnName(string name)
        {
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_]*$");
        }

        /// <summary>
        /// 根据商品ID，数量，销售员ID，会员卡ID,客户ID,计算商品的可能出现的最低价格，
        /// </summary>
        /// <returns></returns>
        public DataRow GetRowPrice(string pid, string eid, string vipcardtypeid, string unitid, string unitrate,bool IsCombinePrice,string itemid, string iscombined,int bid)
        {
            // DayOfWeek counts Sunday as 0; here Sunday becomes 7 and Monday to Saturday stay 1 to
            // 6. On a Sunday the rule filter becomes priceday like '%7%'. An empty or NULL
            // priceday matches every day.
            string weekday = (Convert.ToInt32(DateTime.Now.DayOfWeek) == 0 ? 7 : Convert.ToInt32(DateTime.Now.DayOfWeek)).ToString();
            // Two branches are merged with union. The first takes unit prices (IsUnitPrice=1) for
            // the exact unitid. The second takes prices of non-unit detail lines and multiplies
            // price and discountprice by unitrate. For example, a price of 10 with unitrate 6
            // gives 60. In each branch, the inner subquery keeps only the single rule with the
            // lowest SortID among rules valid for this bid, date, time, weekday, employee, VIP
            // card and priority setting.
            string sql = "select price,discount,discountprice,vipenable,btypeenable,vbenable,pricestyle\r\n                        from \r\n                        (\r\n\t                        select a.* from pricerule a left join  pricerulepriority b on a.id=b.priceruleid where\r\n                            a.bid = " + bid + @"
	                        and  date(ifnull(startdate,'1990-01-01'))<=date('now','localtime') and date('now','localtime')<=date(ifnull(enddate,'3000-01-01')) 
                            and
                              (starttime=endtime and time(starttime)=time('00:00') or time( ifnull(starttime,'00:00'))<=time('now','localtime') and time('now','localtime')<=time(ifnull(endtime,'23:59:59')) )
and  ( ifnull(priceday,'')=='' or   priceday like '%"+              weekday +@"%'  ) 
	                        and 
	                        (
	                        a.econfig =0 or
	                        exists(select priceruleid from  PriceRule_Detail_eConfig e where priceruleid=a.id and e.eid=@eid)
	                        )
                            and 
	                        (
	                        a.vipconfig =0 or a.vipconfig =1 and ifnull(@vipcardtypeid,'')<>'' or a.vipconfig =2 and
	                        exists(select priceruleid from  PriceRule_Detail_vipConfig e where priceruleid=a.id and viptypeid=@vipcardtypeid)
	                        )
	                         and 
                            ( 
                            exists(select sid from posconfiginfo where sid=b.sid )and exists(select * from sysdata where SubName='IsUnifiedPriority' and SubValue<>1) 
                            or 
                            exists(select sid from posconfiginfo where sid<>b.sid )and exists(select * from sysdata where SubName='IsUnifiedPriority' and SubValue=1)
                            )
	                        order by SortID limit 0,1
                        ) tb left join pricebillindex  pb on tb.pricebillindexid=pb.id
                        left join pricedetail pd on  pb.id=pd.pricebillindexid
                        where  pd.pid=@pid and IsUnitPrice=1 and cid=1
                        and UnitId=@unitid
                        and
	                    (
		                    IsFreePrice=0 
		                    or  
		                    IsFreePrice=1 and pd.FreeID=ifnull(@freeid,0) and (pd.IsCombined=@iscombined  OR ifnull(pd.IsCombined,0)=ifnull(@iscombined,0))
		                    or 
		                    IsFreePrice=1 and ifnull(pd.FreeID,0)=0 and ifnull(pd.IsCombined,0)=0
	                    )

                        union

                        select price*@unitrate as price,discount,discountprice*@unitrate as discountprice,vipenable,btypeenable,vbenable,pricestyle
                        from 
                        (
	                        select a.* from pricerule a left join  pricerulepriority b on a.id=b.priceruleid where
                            a.bid = " + bid + @"
	                        and  date(ifnull(startdate,'1990-01-01'))<=date('now','localtime') and date('now','localtime')<=date(ifnull(enddate,'3000-01-01'))  
                            and
                              (starttime=endtime and time(starttime)=time('00:00') or time( ifnull(starttime,'00:00'))<=time('now','localtime') and time('now','localtime')<=time(ifnull(endtime,'23:59:59')) )
and  ( ifnull(priceday,'')=='' or   priceday like '%" + weekday + @"%'  ) 
	                        and 
	                        (
	                        a.econfig =0 or
	                        exists(select priceruleid from  PriceRule_Detail_eConfig e where priceruleid=a.id and e.eid=@eid)
	                        )
                            and 
	                        (
	                        a.vipconfig =0 or a.vipconfig =1 and ifnull(@vipcardtypeid,'')<>'' or a.vipconfig =2 and
	                        exists(select priceruleid from  PriceRule_Detail_vipConfig e where priceruleid=a.id and viptypeid=@vipcardtypeid)
	                        )
	                         and 
                            ( 
                            exists(select sid from posconfiginfo where sid=b.sid )and exists(select * from sysdata where SubName='IsUnifiedPriority' and SubValue<>1) 
                            or 
                            exists(select sid from posconfiginfo where sid<>b.sid )and exists(select * from sysdata where SubName='IsUnifiedPriority' and SubValue=1)
                            )
	                        order by SortID limit 0,1
                        ) tb left join pricebillindex  pb on tb.pricebillindexid=pb.id
                        left join pricedetail pd on  pb.id=pd.pricebillindexid
                        where  pd.pid=@pid and IsUnitPrice=0 and cid=1
                        and
	                    (
		                    IsFreePrice=0 
		                    or  
		                    IsFreePrice=1 and pd.FreeID=ifnull(@freeid,0) and (pd.IsCombined=@iscombined  OR ifnull(pd.IsCombined,0)=ifnull(@iscombined,0))
		                    or 
		                    IsFreePrice=1 and ifnull(pd.FreeID,0)=0 and ifnull(pd.IsCombined,0)=0
	                    )";

            // In combined mode the inner subqueries do not stop at one rule. Every valid rule's
            // prices are gathered with union all, so equal rows from different rules are kept. The
            // priority join is then applied to the combined set, and the outer order by SortID
            // limit 0,1 picks one row overall.
            if (IsCombinePrice == true)
            {
                // Null start and end dates default to 1990-01-01 and 3000-01-01, so an open end
                // means no limit. Equal start and end times at 00:00 mean the rule applies all
                // day. Otherwise the current local time must fall between starttime, default
                // 00:00, and endtime, default 23:59:59.
                sql = @"select price,discount,discountprice,vipenable,btypeenable,vbenable,pricestyle
                    from (
                        select price,discount,discountprice,tb.id as priceruleid,vipenable,btypeenable,vbenable,pricestyle
                        from 
                        (
                            select a.* from pricerule a 
                            where
                            a.bid = " + bid + @"
                            and   date(ifnull(startdate,'1990-01-01'))<=date('now','localtime') and date('now','localtime')<=date(ifnull(enddate,'3000-01-01')) 
                            and
                              (starttime=endtime and time(starttime)=time('00:00') or time( ifnull(starttime,'00:00'))<=time('now','localtime') and time('now','localtime')<=time(ifnull(endtime,'23:59:59')) )
and  ( ifnull(priceday,'')=='' or   priceday like '%" + weekday + @"%'  ) 
                            and 
                            (
                            a.econfig =0 or
                            exists(select priceruleid from  PriceRule_Detail_eConfig e where priceruleid=a.id and e.eid=@eid )
                            )
                            and 
	                        (
	                        a.vipconfig =0 or a.vipconfig =1 and ifnull(@vipcardtypeid,'')<>'' or a.vipconfig =2 and
	                        exists(select priceruleid from  PriceRule_Detail_vipConfig e where priceruleid=a.id and viptypeid=@vipcardtypeid)
	                        )
                        ) tb left join pricebillindex  pb on tb.pricebillindexid=pb.id

                        left join pricedetail pd on  pb.id=pd.pricebillindexid
                        where   pd.pid=@pid and IsUnitPrice=1 and cid=1
                        and UnitId=@unitid
                        and
	                    (
		                    IsFreePrice=0 
		                    or  
		                    IsFreePrice=1 and pd.FreeID=ifnull(@freeid,0) and (pd.IsCombined=@iscombined  OR ifnull(pd.IsCombined,0)=ifnull(@iscombined,0))
		                    or 
		                    IsFreePrice=1 and ifnull(pd.FreeID,0)=0 and ifnull(pd.IsCombined,0)=0
	                    )

                        union all

                        select price*@unitrate as price,discount,discountprice*@unitrate as discountprice,tb.id as priceruleid,vipenable,btypeenable,vbenable,pricestyle
                        from 
                        (
                            select a.* from pricerule a 
                            where
                            a.bid = " + bid + @"
                            and date(ifnull(startdate,'1990-01-01'))<=date('now','localtime') and date('now','localtime')<=date(ifnull(enddate,'3000-01-01')) 
                            and
                              (starttime=endtime and time(starttime)=time('00:00') or time( ifnull(starttime,'00:00'))<=time('now','localtime') and time('now','localtime')<=time(ifnull(endtime,'23:59:59')) )
and  ( ifnull(priceday,'')=='' or   priceday like '%" + weekday + @"%'  ) 
                            and 
                            (
                            a.econfig =0 or    exists(select priceruleid from  PriceRule_Detail_eConfig e where priceruleid=a.id and e.eid=@eid)
                            )
                            and 
	                        (
	                        a.vipconfig =0 or a.vipconfig =1 and ifnull(@vipcardtypeid,'')<>'' or a.vipconfig =2 and
	                        exists(select priceruleid from  PriceRule_Detail_vipConfig e where priceruleid=a.id and viptypeid=@vipcardtypeid)
	                        )
                        ) tb left join pricebillindex  pb on tb.pricebillindexid=pb.id
                        left join pricedetail pd on  pb.id=pd.pricebillindexid
                        where pd.pid=@pid and IsUnitPrice=0 and cid=1
                        and
	                    (
		                    IsFreePrice=0 
		                    or  
		                    IsFreePrice=1 and pd.FreeID=ifnull(@freeid,0) and (pd.IsCombined=@iscombined  OR ifnull(pd.IsCombined,0)=ifnull(@iscombined,0))
		                    or 
		                    IsFreePrice=1 and ifnull(pd.FreeID,0)=0 and ifnull(pd.IsCombined,0)=0
	                    )
                        ) hb left join  pricerulepriority pc on hb.priceruleid=pc.priceruleid 
                        and 
                        ( 
                        exists(select sid from posconfiginfo where sid=pc.sid )and exists(select * from sysdata where SubName='IsUnifiedPriority' and SubValue<>1) 
                        or 
                        exists(select sid from posconfiginfo where sid<>pc.sid )and exists(select * from sysdata where SubName='IsUnifiedPriority' and SubValue=1)
                        )
	                    order by SortID limit 0,1";
            }
            // The same parameters serve both SQL variants. A null itemid compares as FreeID 0, so
            // free-price lines with no FreeID and not combined still match.
            using (DBHelper h = new DBHelper(Settings.DbConnectionString))
            {
                h.AddParameter("@eid", eid);
                h.AddParameter("@vipcardtypeid", vipcardtypeid);
                h.AddParameter("@pid", pid);
                h.AddParameter("@unitid", unitid);
                h.AddParameter("@unitrate", unitrate);
                h.AddParameter("@pid", pid);
                h.AddParameter("@freeid", itemid);
                h.AddParameter("@iscombined", iscombined);

                DataTable dt = h.ExecuteDataTable(sql);
                // Only the first row is returned, or null when no rule yields a price.
                if (dt != null && dt.Rows.Count > 0)
                    return dt.Rows[0];
                return null;
            }
        }

        /// <summary>
        /// 获取多价规则某个价格(默认主单位,三级价格取基本单位的三级价格)
        /// </summary>
        /// <param name="pid">商品编码</param>
        /// <param name="unitid">单位编码</param>
        /// <param name="isstypeprice">是否分类三级价格</param>
        /// <returns></returns>
        public decimal GetRowStypePrice(string pid, string unitid, bool isstypeprice,string preprice)
        {
            // Reads the preprice column for one product and unit. It uses ptype_stypeprice when
            // isstypeprice is true and ptype_price otherwise.
            if (!IsColumnName(preprice)) return 0;
            string sql = string.Empty;
            if (isstypeprice) sql = string.Format("select {0} from ptype_stypeprice where pid=@pid and unitid=@unitid", preprice);
            else sql = string.Format("select {0} from ptype_price where pid=@pid and unitid=@unitid", preprice);
            using (DBHelper h = new DBHelper(Settings.DbConnectionString))
            {
                h.AddParameter("@pid", pid);
                h.AddParameter("@unitid", unitid);
                DataTable dt = h.ExecuteDataTable(sql);
                // The first row's first column is parsed as a decimal. When no row exists the
                // result is 0, which is the same value returned for a rejected column name.
                if (dt != null && dt.Rows.Count > 0) return decimal.Parse(dt.Rows[0][0].ToString());
                return 0;
            }
        }

        /// <summary>
        /// 获取多价规则某个价格(默认主单位,三级价格取基本单位的三级价格)
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="isstypeprice"></param>
        /// <param name="preprice"></param>
        /// <returns></returns>
        public decimal GetRowStypePrice(string pid, bool isstypeprice, string preprice)
        {
            // This overload has no unitid. It joins ptype and reads the price row whose unitid
            // equals the product's baseUnitId.
            if (!IsColumnName(preprice)) return 0;
            string sql = string.Empty;
            if (isstypeprice) sql = string.Format("select {0} from ptype_stypeprice price left join ptype p on p.pid=price.pid where price.pid=@pid and price.unitid=p.baseUnitId ", preprice);
            else sql = string.Format("select {0} from ptype_price price left join ptype p on p.pid=price.pid where price.pid=@pid and price.unitid=p.baseUnitId ", preprice);
            using (DBHelper h = new DBHelper(Settings.DbConnectionString))
            {
                h.AddParameter("@pid", pid);
                DataTable dt = h.ExecuteDataTable(sql);
                if (dt != null && dt.Rows.Count > 0) return decimal.Parse(dt.Rows[0][0].ToString());
                return 0;
            }
        }

        /// <summary>
        /// 获取称重多价规则某个价格(默认主单位)
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="isstypeprice"></param>
        /// <param name="preprice"></param>
        /// <returns></returns>
        public decimal GetRowWeightPrice(string pid, bool isstypeprice, string preprice)
        {
            // Runs the same base-unit query as GetRowStypePrice(pid, isstypeprice, preprice). It
            // returns 0 when the column name is rejected or no row is found.
            if (!IsColumnName(preprice)) return 0;
            string sql = string.Empty;
            if (isstypeprice) sql = string.Format("select {0} from ptype_stypeprice price left join ptype p on p.pid=price.pid where price.pid=@pid and price.unitid=p.baseUnitId ", preprice);
            else sql = string.Format("select {0} from ptype_price price left join ptype p on p.pid=price.pid where price.pid=@pid and price.unitid=p.baseUnitId ", preprice);
            using (DBHelper h = new DBHelper(Settings.DbConnectionString))
            {
                h.AddParameter("@pid", pid);
                DataTable dt = h.ExecuteDataTable(sql);
                if (dt != null && dt.Rows.Count > 0) return decimal.Parse(dt.Rows[0][0].ToString());
                return 0;
            }
        }

        /// <summary>
        /// 获取称重多价规则某个价格
        /// </summary>
        /// <param name="pid">商品编码</param>
        /// <param name="unitid">单位编码</param>
        /// <param name="isstypeprice">是否分类三级价格</param>
        /// <returns></returns>
        public decimal GetRowWeightPrice(string pid, string unitid, bool isstypeprice,string preprice)
        {
            // Runs the same per-unit query as GetRowStypePrice(pid, unitid, isstypeprice,
            // preprice), using the table chosen by isstypeprice.
            if (!IsColumnName(preprice)) return 0;
            string sql = string.Empty;
            if (isstypeprice) sql = string.Format("select {0} from ptype_stypeprice where pid=@pid and unitid=@unitid", preprice);
            else sql = string.Format("select {0} from ptype_price where pid=@pid and unitid=@unitid", preprice);
            using (DBHelper h = new DBHelper(Settings.DbConnectionString))
            {
                h.AddParameter("@pid", pid);
                h.AddParameter("@unitid", unitid);
                DataTable dt = h.ExecuteDataTable(sql);
                // Returns the first value parsed as a decimal, or 0 when no price row exists for
                // that product and unit.
                if (dt != null && dt.Rows.Count > 0) return decimal.Parse(dt.Rows[0][0].ToString());
                return 0;
            }
        }
    }

}
