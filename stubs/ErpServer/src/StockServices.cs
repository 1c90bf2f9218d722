// Stand-in for the shop's ERP server (GalbeniaServer): stock queries, goods serial numbers and the store's
// delivery (transfer) statistics, answered from the account set in App_Data (see ErpData.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Ajax;
using Newtonsoft.Json.Linq;

namespace GalbeniaServer.Pos
{
    [WebService]
    public class PosStockQueryDataService
    {
        /// <summary>
        /// 按关键字查仓库；checklimit 为 "1" 时只列该职员可用的仓库。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetStockInfoList(string database, int eid, string keyword, string checklimit)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                User user = d.users.FirstOrDefault(u => u.eid == eid);
                return d.stocks.Where(k => string.IsNullOrEmpty(keyword) || k.usercode.Contains(keyword) || k.fullname.Contains(keyword))
                    .Where(k => checklimit != "1" || user == null || user.kids.Count == 0 || user.kids.Contains(k.kid))
                    .Select(k => Erp.Row("ktypeid", k.kid, "kusercode", k.usercode, "kfullname", k.fullname, "kdeleted", k.deleted, "sid", k.sid)).ToList();
            }
        }

        private static Dictionary<string, object> GoodsStock(Goods g, int kid)
        {
            decimal qty;
            g.stock.TryGetValue(kid, out qty);
            return Erp.Row("ptypeid", g.pid, "pusercode", g.usercode, "pfullname", g.fullname, "qty", qty, "customitemid", "", "customitemfrom", "", "iscombined", 0);
        }

        /// <summary>
        /// 按商品关键字查某仓库的库存；parms 为 {"pkeyword","ktypeid","posid"} 的 JSON。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetGoodsStocksList(string database, string parms)
        {
            lock (Erp.Lock)
            {
                JObject p = JObject.Parse(parms);
                string keyword = (string)p["pkeyword"] ?? "";
                return Erp.Open(database).goods.Where(g => g.fullname.Contains(keyword) || g.usercode.Contains(keyword) || g.pycode.Contains(keyword.ToUpper()))
                    .Select(g => GoodsStock(g, Erp.ToInt((string)p["ktypeid"]))).ToList();
            }
        }

        /// <summary>
        /// 按商品编号（逗号分隔）查某仓库的库存；parms 为 {"usercodes","kid","etypeid","stockqueryrang"} 的 JSON。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetGoodsStocksListByUserCodes(string database, string parms)
        {
            lock (Erp.Lock)
            {
                JObject p = JObject.Parse(parms);
                string[] codes = ((string)p["usercodes"] ?? "").Split(',');
                return Erp.Open(database).goods.Where(g => codes.Contains(g.usercode)).Select(g => GoodsStock(g, Erp.ToInt((string)p["kid"]))).ToList();
            }
        }

        [WebMethod]
        public Dictionary<string, object> GetGoodsStockQtyWithCustItem(string database, int ptypeid, int ktypeid, int itemid, int iscombined, string etypeid,
            string stockqueryrang, string producedate = "", string validdate = "", string goodsnumber = "")
        {
            lock (Erp.Lock)
            {
                Goods g = Erp.Open(database).Goods(ptypeid);
                if (g == null)
                    return Erp.Row("Exception", "商品不存在：" + ptypeid);
                return Erp.Row("Qty", GoodsStock(g, ktypeid)["qty"]);
            }
        }
    }

    [WebService]
    public class GoodsnumberDataService
    {
        /// <summary>
        /// 序列号商品：销售时须在本仓库且未售出，退货时须已售出。
        /// </summary>
        [WebMethod]
        public Dictionary<string, object> GetSerialPtypeInfo(string database, string serial, int kid, int isbackbill, int posid)
        {
            lock (Erp.Lock)
            {
                Serial s = Erp.Open(database).serials.FirstOrDefault(x => x.serial == serial);
                string err = s == null ? "序列号不存在！"
                    : isbackbill == 1 ? (s.sold ? null : "该序列号未售出，不能退货！")
                    : s.sold ? "该序列号已售出！"
                    : s.kid != kid ? "该序列号不在本仓库！" : null;
                if (err != null)
                    return Erp.Row("type", "error", "message", err);
                return Erp.Row("type", "ok", "message", "", "serial", s.serial, "pid", s.pid, "itemid", 0, "producedate", "", "validdate", "",
                    "goodsnumber", "", "costprice", s.costprice);
            }
        }
    }

    [WebService]
    public class PosTransferGoodsService
    {
        /// <summary>
        /// 门店配送统计：queryparamjson 为 {ptypeid,startdate,enddate,etypeid,outkid,inkid,sid} 的 JSON，按商品单位汇总。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetDeliveryList(string queryparamjson, string database, int eid)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                JObject q = JObject.Parse(queryparamjson);
                DateTime start = DateTime.Parse((string)q["startdate"]), end = DateTime.Parse((string)q["enddate"]);
                Func<string, string> arg = key => ((string)q[key] ?? "").Trim();
                return d.deliveries
                    .Where(x => DateTime.Parse((string)x["date"]) >= start && DateTime.Parse((string)x["date"]) < end && Erp.ToInt(x["sid"]) == Erp.ToInt(arg("sid")))
                    .Where(x => arg("etypeid") == "" || (string)x["etypeid"] == arg("etypeid"))
                    .Where(x => arg("outkid") == "" || x["outkid"].ToString() == arg("outkid"))
                    .Where(x => arg("inkid") == "" || x["inkid"].ToString() == arg("inkid"))
                    .Select(x => new { row = x, goods = d.Goods(Erp.ToInt(x["pid"])) })
                    .Where(x => arg("ptypeid") == "" || x.goods.usercode.Contains(arg("ptypeid")) || x.goods.fullname.Contains(arg("ptypeid")))
                    .GroupBy(x => x.goods.pid + "," + x.row["unitid"])
                    .Select(grp =>
                    {
                        Goods g = grp.First().goods;
                        Func<string, decimal> sum = key => grp.Sum(x => Convert.ToDecimal(x.row[key]));
                        Func<string, decimal> total = key => grp.Sum(x => Convert.ToDecimal(x.row[key]) * Convert.ToDecimal(x.row["price"]));
                        return Erp.Row("UserCode", g.usercode, "FullName", g.fullname, "unit", g.units.First(u => u.id == Erp.ToInt(grp.First().row["unitid"])).name,
                            "ApplyQty", sum("applyQty"), "DeliveryQty", sum("deliveryQty"), "DeliveryTotal", total("deliveryQty"),
                            "CheckQty", sum("checkQty"), "CheckTotal", total("checkQty"), "CheckPrice", Convert.ToDecimal(grp.First().row["price"]),
                            "BackQty", sum("backQty"), "BackTotal", total("backQty"), "OnWayQty", sum("deliveryQty") - sum("checkQty"), "OnWayTotal", total("deliveryQty") - total("checkQty"));
                    }).ToList();
            }
        }

        /// <summary>
        /// 调货申请：paramjson 为 {ptypeid,qty,outkid,inkid,sid,posid}，记入状态（transferApplies）。
        /// </summary>
        [WebMethod]
        public bool SaveTransferGoodsApply(string database, int eid, string paramjson)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                JObject apply = JObject.Parse(paramjson);
                if (Erp.ToInt(apply["qty"]) <= 0 || Erp.ToInt(apply["outkid"]) == Erp.ToInt(apply["inkid"]))
                    return false;
                apply["eid"] = eid;
                apply["date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                d.transferApplies.Add(apply);
                Erp.Save();
                return true;
            }
        }
    }
}
