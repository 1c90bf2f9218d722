// Stand-in for the shop's ERP server (GalbeniaServer): coupon look-ups and the coupon report, answered from the
// coupons in the account set (see ErpData.cs); PosBillSaveService.UpdateCouponCodeInfo marks them used.
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Ajax;
using Newtonsoft.Json.Linq;

namespace GalbeniaServer.Pos
{
    [WebService]
    public class PosCouponCodeService
    {
        private static readonly string[] TypeNames = { "", "代金券", "折扣券", "兑换券" };

        private static Dictionary<string, object> Info(ErpData d, Coupon c)
        {
            CouponType t = d.couponTypes.First(x => x.ctypeid == c.ctypeid);
            return Erp.Row("code", c.code, "ctypeid", c.ctypeid, "coupontype", t.type, "couponname", t.fullname, "couponvalue", t.value,
                "couponstate", c.state, "billcode", c.billcode, "createdate", c.createdate, "invaliddate", c.invaliddate, "remark", c.remark ?? "");
        }

        internal static string TypeName(ErpData d, Coupon c)
        {
            return TypeNames[d.couponTypes.First(x => x.ctypeid == c.ctypeid).type];
        }

        /// <summary>
        /// 按券号查券。isOutBackBill：0 销售时用券，1 优惠券出库，2 优惠券退库；用过的券已经售出，不能再出库。
        /// </summary>
        [WebMethod]
        public Dictionary<string, object> GetCodeInfo(string database, int posid, string code, int isOutBackBill = 0)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                Coupon c = d.coupons.FirstOrDefault(x => x.code == code);
                return c == null || (isOutBackBill == 1 && c.expensedate != null) ? null : Info(d, c);
            }
        }

        /// <summary>
        /// 按券号或发券单号查券。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetCodeInfoes(string database, string code)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                List<Dictionary<string, object>> list = d.coupons.Where(x => x.code == code || x.billcode == code).Select(x => Info(d, x)).ToList();
                return list.Count == 0 ? null : list;
            }
        }

        /// <summary>
        /// 兑换券可兑换的商品。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetExchangePTypeData(string database, int ctypeid)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                CouponType t = d.couponTypes.FirstOrDefault(x => x.ctypeid == ctypeid);
                if (t == null || t.goods == null)
                    return null;
                return t.goods.Select(x =>
                {
                    Goods g = d.Goods(Erp.ToInt(x["pid"]));
                    Unit u = g.units.First(y => y.id == Erp.ToInt(x["unitid"]));
                    return Erp.Row("pid", g.pid, "usercode", g.usercode, "fullname", g.fullname, "unitid", u.id, "unitname", u.name, "qty", x["qty"]);
                }).ToList();
            }
        }

        [WebMethod]
        public int GetCouponAtypeID(string database)
        {
            lock (Erp.Lock)
                return Erp.Open(database).couponAtypeId;
        }
    }

    [WebService]
    public class CouponReportQueryService
    {
        /// <summary>
        /// 优惠券查询：queryparamjson 为 {startdate,enddate,coupontype(0 全部),couponusercode,posid} 的 JSON，按发券日期筛选。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetCouponInfo(string queryparamjson, string database, int eid)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                JObject q = JObject.Parse(queryparamjson);
                DateTime start = DateTime.Parse((string)q["startdate"]), end = DateTime.Parse((string)q["enddate"]);
                int type = (int)q["coupontype"];
                string code = (string)q["couponusercode"] ?? "";
                return d.coupons
                    .Where(c => DateTime.Parse(c.createdate).Date >= start.Date && DateTime.Parse(c.createdate).Date <= end.Date && c.code.Contains(code))
                    .Where(c => type == 0 || d.couponTypes.First(t => t.ctypeid == c.ctypeid).type == type)
                    .Select(c => Erp.Row("couponusercode", c.code, "BILLCODE", c.billcode, "ncoupontype", PosCouponCodeService.TypeName(d, c),
                        "CouponValue", d.couponTypes.First(t => t.ctypeid == c.ctypeid).value, "couponstate", c.state == 1 ? "已使用" : "未使用",
                        "expensedate", c.expensedate ?? "", "createdate", c.createdate, "backdate", c.backdate ?? "", "InvalidDate", c.invaliddate, "remark", c.remark ?? ""))
                    .ToList();
            }
        }
    }
}
