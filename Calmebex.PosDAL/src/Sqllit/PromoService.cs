/*
 * Reads promotion rules from the point-of-sale database through DBHelper and turns them into
 * tables or dictionaries of rule settings, tiers and matched items. GetPromoList picks the rules
 * that apply now, filtering by date, time of day, weekday or month pattern, product ids, employee
 * and member. GetPromoDetailesById and GetPromoRest read a rule's tiers, and GetPromoRest matches
 * cart quantities against them. GetPromoRestWithInDate matches items to tiers by how many days
 * they have left before they expire. Each method opens and disposes its own DBHelper, so the class
 * keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Calmebex.PosDAL.IDAL;
using Calmebex.DBUtility;
using Calmebex.AppUtils;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// Stateless implementation of IPromoService; every method builds its own connection from
    /// Settings.DbConnectionString, so calls do not depend on each other or on call order.
    /// </summary>
    public class PromoService: IPromoService
    {
        /// <summary>
        /// 获取会员价保存的数据
        /// </summary>
        /// <param name="promoid">会员价ID</param>
        /// <returns></returns>
        public Dictionary<string, object> GetPromoPtypeQty(string promoid)
        {
            // Runs three reads on one connection and packs them into a dictionary with the keys
            // pconfig, ptype and doublediscount; promoid is expected to name an existing PromoRule
            // row, since both single-row results are indexed directly.
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                // IfNULL turns a missing pconfig into 0, so callers always get a value for that
                // key when the rule row exists.
                string sql = "select IfNULL(pconfig,0) AS pconfig from PromoRule where id=@promoid limit 1 ";
                string sql1 = "select doublediscount  from PromoRule where id=@promoid limit 1 ";
                string sql2 = @" select t.pid as ptypeid,t.fullname,t.usercode from PromoRule_Detail_PConfig p
                                left join ptype t on t.pid=p.pid where p.promoruleid=@promoid ";
                db.AddParameter("@promoid", promoid);
                DataRow dr = db.ExecuteFirstRowSQL(sql);
                db.AddParameter("@promoid", promoid);
                DataTable dt2 = db.ExecuteSQL(sql2);
                db.AddParameter("@promoid", promoid);
                DataRow dr1 = db.ExecuteFirstRowSQL(sql1);
                int doublediscount = Convert.ToInt32(dr1["doublediscount"]);
                IList<Dictionary<string, object>> dictypeQty = new List<Dictionary<string, object>>();
                // Each joined row becomes one dictionary holding ptypeid, fullname and usercode;
                // because of the left join, a configured pid with no ptype row gives null name and
                // code values.
                foreach (DataRow dr2 in dt2.Rows)
                {
                    Dictionary<string, object> dropTypeQtyDic = StringHelper.ConvertDataRow2Dic(dr2);
                    dictypeQty.Add(dropTypeQtyDic);
                }
                dic.Add("pconfig", dr["pconfig"]);
                dic.Add("ptype", dictypeQty);
                dic.Add("doublediscount", doublediscount);
                return dic;
            }
        }
        /// <summary>
        /// 获取适用促销规则
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public DataTable GetPromoList(Dictionary<string, object> dic)
        {
            // Builds the current time as zero-padded HH:mm, e.g. 9:05 becomes "09:05", so the SQL
            // can compare it as text against StartTime and EndTime.
            string curTime = ((DateTime.Now.Hour < 10) ? ("0" + DateTime.Now.Hour.ToString()) : DateTime.Now.Hour.ToString()) + ":" + ((DateTime.Now.Minute < 10) ? ("0" + DateTime.Now.Minute.ToString()) : DateTime.Now.Minute.ToString());
            string ymd = DateTime.Now.ToString("yyyy-MM-dd");
            // DayOfWeek counts Sunday as 0; it is remapped to 7 below so Monday to Sunday run 1 to
            // 7.
            int week = Convert.ToInt32(DateTime.Now.DayOfWeek);//当前星期
            string days = string.Empty;//当前天
            string weeks = string.Empty;
            // Week of the month as the ceiling of Day/7: day 1 gives 0+1=1, day 14 gives 2 with no
            // remainder so stays 2, day 15 gives 2+1=3.
            int index = DateTime.Now.Day / 7;
            if (DateTime.Now.Day % 7 != 0)//是否刚好整除
                index++;
            int indexWeek = (int)DateTime.Now.DayOfWeek;
            if (indexWeek == 0)
                indexWeek = 7;

            // Day of the month with no leading zero, e.g. "5", compared to PriceMonthDay.
            days = Convert.ToDateTime(ymd).Day.ToString();
            // Week-of-month digit followed by weekday digit, e.g. the third Friday gives "35",
            // compared to PriceMonthWeek.
            weeks = index.ToString() + indexWeek.ToString();
            if (week == 0)
            {
                week = 7;
            }
            //商品pid
            object pid;
            // TryGetValue leaves the out value null when a key is absent, so every missing filter
            // reaches the SQL as null.
            dic.TryGetValue("pid", out pid);
            //会员ID
            object vipId = string.Empty;
            dic.TryGetValue("vipid", out vipId);
            // A missing vipid or the value "-1" both become an empty string, which the VIP
            // condition in the SQL treats as a non-member.
            if (vipId == null || Convert.ToString(vipId) == "-1")
                vipId = "";

            object vipCardType;
            dic.TryGetValue("vipcardtypeid", out vipCardType);
            object sid;
            dic.TryGetValue("sid", out sid);
            object eid;
            dic.TryGetValue("eid", out eid);
            object kid;
            dic.TryGetValue("kid", out kid);

            // Splits the comma-separated product ids into one row per id for building the IN list
            // below.
            DataTable dt = StringToDataTable((string)pid);

            string sql = string.Empty;
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    // Only reads run inside this transaction; on any failure it is rolled back in
                    // the catch block.
                    db.BeginTransaction();
                    bool isVip = ((vipId != null && vipId.ToString() != ""));
                    sql = "SELECT EID from PosloginUser where UserCode = 'admin'";
                    // The EID of the user with code admin is later bound to @aid; if no such user
                    // exists it stays 0.
                    DataRow row = db.ExecuteFirstRowSQL(sql);
                    int admineid = 0;
                    if (row != null)
                    {
                        admineid = (int)row["EID"];
                    }
                    // DISTINCT is needed because the three left joins to the detail tables repeat
                    // a rule once per matching detail row.
                    sql = @"SELECT DISTINCT p.CalculateStyle,P.ID,P.BillCode,P.FullName,p.promostyleptype,p.PromoStyleDiscount,p.ReachCondition,p.CalculateStyle 
                        FROM PromoRule p
                        LEFT JOIN	PromoRule_Detail_VIPConfig V ON V.PromoRuleID = P.ID
                        LEFT JOIN	PromoRule_Detail_EConfig E	 ON E.PromoRuleID = P.ID
                        LEFT JOIN	PromoRule_Detail_PConfig PP  ON PP.PromoRuleID = P.ID ";
                    // Date bounds compared as yyyy-MM-dd text through SQLite date(), inclusive on
                    // both ends.
                    sql = sql + " WHERE date(P.StartDate) <= @PromoDate"
                                       + " AND date(P.EndDate) >= @PromoDate";
                    // A rule is in its time window when the current time lies between StartTime
                    // and EndTime, or when both are '00:00', which means all day.
                    sql = sql + " AND ( P.StartTime <= @PromoTime AND P.EndTime >= @PromoTime OR P.StartTime = '00:00' AND P.EndTime='00:00')";
                    string pidParams = string.Empty;
                    // Adds one parameter per product id, named @pid0, @pid1 and so on, with spaces
                    // and single quotes trimmed from each value.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string paramName = "@pid" + i.ToString();
                        pidParams += (i == 0 ? "" : ",") + paramName;
                        db.AddParameter(paramName, dt.Rows[i]["id"].ToString().Trim().Trim('\''));
                    }
                    // Rules with no product configuration (Pid NULL or empty) apply to any
                    // product; otherwise one of the given ids must match.
                    sql = sql + @" AND (PP.Pid is NULL OR PP.Pid='' OR PP.Pid IN (" + pidParams + "))  ";
                    // PromoType 0 applies every day; 1 applies when PriceDay contains the weekday
                    // digit; 2 applies on a set day of the month or on a set week-and-weekday
                    // code. The values are formatted in directly because they are integers
                    // computed above.
                    sql += string.Format(@"
                                    AND (
		                                    p.PromoType = 0 
		                                    OR (p.PromoType = 1 AND P.PriceDay LIKE '%{0}%')
		                                    OR (p.PromoType = 2 AND p.PriceMonthWeekType = 1 AND p.PriceMonthDay ={1})
		                                    OR (p.PromoType = 2 AND p.PriceMonthWeekType = 2 AND p.PriceMonthWeek ={2})
	                                    )", week.ToString(), days, weeks);

                    // Employee filter passes rules with no employee config, rules listing this
                    // eid, or any rule when the eid equals the admin EID. Member filter passes
                    // VIPConfig 0 for everyone, VIPConfig 1 for any member, and otherwise a member
                    // whose card type matches a configured VipTypeID.
                    sql += @"                
                                    AND (E.eid = @eid OR e.eid IS NULL OR @eid= @aid)
                                    AND(    
                                        p.VIPConfig = 0
                                        OR @vipid <> '' AND p.VIPConfig = 1
                                        OR @vipid <> '' AND V.VipTypeID = @VipCardType  
		                              )
                                    ";
                    sql += @" order by p.billcode ";
                    ////对执行该SQL的函数的参数进行赋值
                    db.AddParameter("@sid", sid);
                    db.AddParameter("@PromoDate", ymd);
                    db.AddParameter("@PromoTime", curTime);
                    db.AddParameter("@eid", eid);
                    db.AddParameter("@aid", admineid);
                    db.AddParameter("@vipid", vipId);
                    db.AddParameter("@VipCardType", vipCardType);
                    // Rows come back ordered by billcode, one per rule after DISTINCT.
                    DataTable datatable = db.ExecuteDataTable(sql);
                    return datatable;
                }
                catch (Exception ex)
                {
                    // Rolls back only if a transaction was started, then rethrows a new exception
                    // carrying just the original message.
                    if (db.HasBegunTransaction)
                        db.RollbackTransaction();
                    throw new Exception(ex.Message);
                }
            }
        }

        //根据促销方案ID获取营销方案的详细信息
        public DataTable GetPromoDetailesById(string promoid)
        {
            // Returns every tier of the rule ordered by BuyQty descending, so the largest
            // threshold comes first.
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@promoid", promoid);
                return db.ExecuteSQL(@" SELECT  BuyQty,DisCount,OtherTotal,pid,Qty,BuyTotal FROM PromoRule_Detail_PromotConfig WHERE PromoRuleID=@promoid order by BuyQty desc");
            }
        }

        //获取营销剩余的商品
        public IList GetPromoRest(Dictionary<string, object> obj, string promoid)
        {
            //验证前台已经满足的部分
            IList lis = new List<Dictionary<string, object>>();
            // obj must hold "details" as a list of dictionaries with a decimal qty, ptypeid,
            // fullname and usercode, and "totalqty" as a decimal; the direct casts throw
            // otherwise.
            IList fontDetailes = (IList)obj["details"];
            decimal totalqty = (decimal)obj["totalqty"];
            // Created outside a using block and disposed in the finally block below, so the
            // connection is released on every return path.
            DBHelper db = new DBHelper(Settings.DbConnectionString);
            try
            {
                string mysql = @" SELECT  CalculateStyle,ReachCondition FROM promoRule WHERE id=@promoid";
                db.AddParameter("@promoid", promoid);
                DataTable mmdt = db.ExecuteSQL(mysql);
                // Returns null, not an empty list, when the rule does not exist.
                if (mmdt == null || mmdt.Rows.Count == 0) { return null; }
                Dictionary<string, object> PromoRuleDetailes = StringHelper.ConvertDataRow2Dic(mmdt.Rows[0]);
                mysql = @" SELECT  BuyQty,DisCount,OtherTotal,pid,Qty FROM PromoRule_Detail_PromotConfig WHERE PromoRuleID=@promoid order by BuyQty desc";
                db.AddParameter("@promoid", promoid);
                // Tiers are sorted by BuyQty descending, so in each loop below the first row that
                // passes is the highest tier reached, and the break stops at it.
                DataTable promodt = db.ExecuteSQL(mysql);
                //判断是单条计算还是多条计算
                if (PromoRuleDetailes["calculatestyle"] == DBNull.Value)
                {
                    //单条计算
                    foreach (Dictionary<string, object> dic in fontDetailes)//obj是再界面以设定的类型和数量存储的record，现在要转换为具体的数据
                    {
                        for (int i = 0; i < promodt.Rows.Count; i++)//dt是以营销方案表detail为主储存的数据
                        {
                            DataRow row = promodt.Rows[i];
                            // When reachcondition is not 1 a line qualifies at qty >= BuyQty; when
                            // it is 1 the qty must be strictly greater. With BuyQty 3 and qty 3,
                            // only the first branch matches.
                            if ((int)PromoRuleDetailes["reachcondition"] != 1)
                            {
                                // In single-rule mode the cart line must also be the tier's own
                                // product (ptypeid equal to pid).
                                if ((decimal)dic["qty"] >= (decimal)row["BuyQty"] && dic["ptypeid"].ToString() == row["pid"].ToString())
                                {
                                    // calqty is BuyQty when reachcondition is 0, qty minus BuyQty
                                    // when it is 1, otherwise qty; with qty 5 and BuyQty 3 that
                                    // gives 3, 2 or 5. rowindex is the 1-based position of the
                                    // tier in the sorted list.
                                    lis.Add(new Dictionary<string, object>() 
                                    {
                                        {"totalqty",(decimal)dic["qty"]},
                                        {"buyqty",row["BuyQty"]},
                                        {"flag",">="},
                                        {"typeid",dic["ptypeid"].ToString()},
                                        {"fullname",dic["fullname"].ToString()},
                                        {"usercode",dic["usercode"].ToString()},
                                        {"discount",row["DisCount"]},
                                        {"othertotal",row["OtherTotal"]},
                                        {"selptypeid",row["pid"]},
                                        {"qty",row["qty"]},
                                        {"calqty",((int)PromoRuleDetailes["reachcondition"] == 0)?row["BuyQty"]:(((int)PromoRuleDetailes["reachcondition"] == 1)?((decimal)dic["qty"] - (decimal)row["BuyQty"]):(decimal)dic["qty"])},
                                        {"rowindex",i+1}
                                    });
                                    break;
                                }
                            }
                            else//完全满足计算规则上一次没有找贵低价商品
                            {
                                // Here reachcondition is 1, so calqty works out to qty minus
                                // BuyQty, always above zero because of the strict comparison.
                                if ((decimal)dic["qty"] > (decimal)row["BuyQty"] && dic["ptypeid"].ToString() == row["pid"].ToString())
                                {
                                    lis.Add(new Dictionary<string, object>() 
                                    {
                                        {"totalqty",(decimal)dic["qty"]},
                                        {"buyqty",row["BuyQty"]},
                                        {"flag",">="},
                                        {"typeid",dic["ptypeid"].ToString()},
                                        {"fullname",dic["fullname"].ToString()},
                                        {"usercode",dic["usercode"].ToString()},
                                        {"discount",row["DisCount"]},
                                        {"othertotal",row["OtherTotal"]},
                                        {"selptypeid",row["pid"]},
                                        {"qty",row["qty"]},
                                        { "rowindex",i+1},
                                        {"calqty",((int)PromoRuleDetailes["reachcondition"] == 0)?row["BuyQty"]:(((int)PromoRuleDetailes["reachcondition"] == 1)?((decimal)dic["qty"] - (decimal)row["BuyQty"]):(decimal)dic["qty"])}
                                    });
                                    break;
                                }
                            }
                        }

                    }
                }
                else//多条计算
                {
                    // CalculateStyle 0 compares the whole-cart totalqty with the tiers and adds at
                    // most one entry, for the highest tier reached.
                    if ((int)PromoRuleDetailes["calculatestyle"] == 0)
                    {
                        for (int i = 0; i < promodt.Rows.Count; i++)//促销表detail
                        {
                            DataRow row = promodt.Rows[i];
                            if (totalqty >= (decimal)row["BuyQty"])
                            {
                                lis.Add(new Dictionary<string, object>() 
                            {
                                {"totalqty",totalqty},
                                {"buyqty",row["BuyQty"]},
                                {"flag",">="},
                                {"discount",row["DisCount"]},
                                {"othertotal",row["OtherTotal"]},
                                { "rowindex",i+1},
                            });
                                break;
                            }
                        }
                    }
                    else//针对单品
                    {
                        // Any other CalculateStyle matches each cart line against the tiers by
                        // quantity alone, with no product id check, at most one tier per line.
                        foreach (Dictionary<string, object> dic in fontDetailes)//obj是再界面以设定的类型和数量存储的record，现在要转换为具体的数据
                        {
                            for (int i = 0; i < promodt.Rows.Count; i++)//促销表detail
                            {
                                DataRow row = promodt.Rows[i];
                                if ((int)PromoRuleDetailes["reachcondition"] != 1)
                                {
                                    if ((decimal)dic["qty"] >= (decimal)row["BuyQty"])
                                    {
                                        lis.Add(new Dictionary<string, object>() 
                                             {
                                                 {"totalqty",(decimal)dic["qty"]},
                                                 {"buyqty",row["BuyQty"]},
                                                 {"flag",">="},
                                                 {"typeid",dic["ptypeid"].ToString()},
                                                 {"fullname",dic["fullname"].ToString()},
                                                 {"usercode",dic["usercode"].ToString()},
                                                 {"discount",row["DisCount"]},
                                                 {"othertotal",row["OtherTotal"]},
                                                 {"selptypeid",row["pid"]},
                                                 {"qty",row["qty"]},
                                                 {"calqty",((int)PromoRuleDetailes["reachcondition"] == 0)?row["BuyQty"]:(((int)PromoRuleDetailes["reachcondition"] == 1)?((decimal)dic["qty"] - (decimal)row["BuyQty"]):(decimal)dic["qty"])},
                                                { "rowindex",i+1}
                                             });
                                        break;
                                    }
                                }
                                else
                                {
                                    if ((decimal)dic["qty"] > (decimal)row["BuyQty"])
                                    {
                                        lis.Add(new Dictionary<string, object>() 
                                         {
                                             {"totalqty",(decimal)dic["qty"]},
                                             {"buyqty",row["BuyQty"]},
                                             {"flag",">="},
                                             {"typeid",dic["ptypeid"].ToString()},
                                             {"fullname",dic["fullname"].ToString()},
                                             {"usercode",dic["usercode"].ToString()},
                                             {"discount",row["DisCount"]},
                                             {"othertotal",row["OtherTotal"]},
                                             {"selptypeid",row["pid"]},
                                             {"qty",row["qty"]},
                                             { "rowindex",i+1},
                                             {"calqty",((int)PromoRuleDetailes["reachcondition"] == 0)?row["BuyQty"]:(((int)PromoRuleDetailes["reachcondition"] == 1)?((decimal)dic["qty"] - (decimal)row["BuyQty"]):(decimal)dic["qty"])}
                                         });
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // May be empty when no line reaches any tier.
                return lis;
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }

        /// <summary>
        /// 获取指定买赠商品资料
        /// </summary>
        /// <param name="ptypeid">商品ID</param>
        /// <returns></returns>
        public DataRow GetSelGifInfo(string ptypeid)
        {
            // Returns one product row joined with a unit row; with several units and no ORDER BY,
            // which unit comes back is not fixed. entrycode falls back to the unit's code when the
            // product has none, and ifserial is returned as 1 or 0.
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                //目前同一商品的各单位的entrycode可以不同
                string sql = @" select  p.pid,p.usercode,p.fullname,p.name,p.standard,p.tax,ifnull(p.customitemid ,'') as customitemid,ifnull(p.customitemfrom,'') as customitemfrom,p.pycode,p.iscombinationproduct,p.isservice,ext.unitsid,ext.UnitsName, ext.rate,CASE WHEN p.ifserial then 1 else 0 end as ifserial,
                                 CASE WHEN ifnull(p.EntryCode, '')<>'' THEN p.EntryCode ELSE ext.entrycode END AS entrycode 
                                 from ptype p 
                                inner join ptype_units_ext ext on p.pid=ext.pid 
                                where p.pid = @ptypeid limit 0,1";
                db.AddParameter("@ptypeid", ptypeid);
                DataRow dt = db.ExecuteFirstRowSQL(sql);
                return dt;
            }
        }

        /// <summary>
        /// 根据pid获取商品编号
        /// </summary>
        /// <param name="ptypeid">商品ID</param>
        /// <returns>商品信息</returns>
        public DataRow GetPtypeUserCode(string ptypeid)
        {
            // Returns the row holding usercode for the given pid, as returned by
            // ExecuteFirstRowSQL.
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                String sql = " select usercode from ptype where pid=@pid";
                db.AddParameter("@pid", ptypeid);
                return db.ExecuteFirstRowSQL(sql);
            }
        }

        /// <summary>
        /// Returns a one-column table with a row per comma-separated part; null or empty input
        /// gives no rows, and parts are kept as they are, so "a,,b" yields an empty middle row.
        /// </summary>
        private DataTable StringToDataTable(string id)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(string));
            if (string.IsNullOrEmpty(id)) return dt;
            foreach (string s in id.Split(','))
            {
                DataRow dr = dt.NewRow();
                dr["id"] = s;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        public IList GetPromoRestWithInDate(Dictionary<string, object> ptype, string promoid)
        {
            List<Dictionary<string, object>> lis = new List<Dictionary<string, object>>();
            DateTime curTime = DateTime.Now;
            // The "validdatedetails" entry must be a list of dictionaries holding validdate, pid,
            // fullname and usercode; the as-cast gives null for any other type.
            IList validDatadetails = ptype["validdatedetails"] as IList;
            DBHelper db = new DBHelper(Settings.DbConnectionString);
            try
            {
                string mysql = @" SELECT  CalculateStyle,ReachCondition,DoubleDiscount FROM promoRule WHERE id=@promoid";
                db.AddParameter("@promoid", promoid);
                DataTable mmdt = db.ExecuteSQL(mysql);
                if (mmdt == null || mmdt.Rows.Count == 0) { return null; }
                Dictionary<string, object> PromoRuleDetailes = StringHelper.ConvertDataRow2Dic(mmdt.Rows[0]);
                // The left join is on the rule id only, so each tier row is repeated once per
                // configured product, with that product's pid replacing the tier's own. flag is an
                // extra in-memory column starting at 0, and the ascending indatesnum order puts
                // the shortest window first.
                mysql = @" SELECT  A.DisCount,A.OtherTotal,ifnull(B.pid,A.pid) AS pid,A.indatesnum,0 as flag FROM PromoRule_Detail_PromotConfig A LEFT JOIN PromoRule_Detail_PConfig B On A.PromoRuleID=B.PromoRuleID WHERE A.PromoRuleID=@promoid order by indatesnum asc";
                db.AddParameter("@promoid", promoid);
                DataTable promodt = db.ExecuteSQL(mysql);
                foreach (Dictionary<string, object> dic in validDatadetails)//obj是再界面以设定的类型和数量存储的record，现在要转换为具体的数据
                {
                    // Items with no validdate are skipped; a date that fails to parse becomes
                    // DateTime.MinValue and is skipped by the check below as already expired.
                    if (string.IsNullOrEmpty(dic["validdate"].ToString())) { continue; }
                    DateTime validDate;
                    DateTime.TryParse(dic["validdate"].ToString(), out validDate);
                    if (validDate < DateTime.Now.Date) continue;
                    for (int i = 0; i < promodt.Rows.Count; i++)
                    {
                        DataRow row = promodt.Rows[i];
                        // Tier rows already given to an earlier item are skipped, so each row is
                        // used at most once per call.
                        if (Convert.ToInt32(row["flag"]) == 1) { continue; }
                        if (!string.IsNullOrEmpty(row["pid"].ToString()))
                        {
                            // A row with a product id applies only to the item with that same pid.
                            if (row["pid"].ToString() == dic["pid"].ToString())
                            {
                                // Whole days left until expiry must not exceed indatesnum; an item
                                // expiring in 2 days matches a row with indatesnum 3, and the
                                // first such row wins because of the ascending order.
                                if ((validDate - DateTime.Now.Date).Days <= (int)row["indatesnum"])
                                {
                                    lis.Add(new Dictionary<string, object>() 
                                    {
                                        {"pid",dic["pid"]},
                                        {"fullname",dic["fullname"]},
                                        {"usercode",dic["usercode"]},
                                        {"discount",row["DisCount"]},
                                        {"othertotal",row["OtherTotal"]},
                                        {"selpid",row["pid"]},
                                        {"indatesnum",row["indatesnum"]},
                                        {"now",DateTime.Now.ToString("yyyy-MM-dd")}
                                    });
                                    // Marks the row used and stops searching, so each item takes
                                    // at most one row.
                                    row["flag"] = 1;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A row with no product id applies to any item in date, and its entry
                            // carries empty pid, fullname and usercode.
                            if ((validDate - DateTime.Now.Date).Days <= (int)row["indatesnum"])
                            {
                                lis.Add(new Dictionary<string, object>() 
                                    {
                                        {"pid",string.Empty},
                                        {"fullname",string.Empty},
                                        {"usercode",string.Empty},
                                        {"discount",row["DisCount"]},
                                        {"othertotal",row["OtherTotal"]},
                                        {"selpid",row["pid"]},
                                        {"now",DateTime.Now.ToString("yyyy-MM-dd")},
                                        {"indatesnum",row["indatesnum"]}
                                    });
                                row["flag"] = 1;
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
            // Returns null only when the rule is missing; otherwise the list, possibly empty.
            return lis;
        }
    }
}
