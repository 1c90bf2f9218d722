// Stand-in for the shop's ERP server (GalbeniaServer): member prices, issuing member cards, points to stored
// value, and the stores a card may be used in, answered from and kept in the account set (see ErpData.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Ajax;
using Newtonsoft.Json.Linq;

namespace GalbeniaServer.Pos
{
    [WebService]
    public class PosVipPriceService
    {
        /// <summary>
        /// 会员价：ptypeinfo 为 "pid,unitid;pid,unitid"，每对返回 ["pid,unitid","价格"]；
        /// 商品单位有会员价时取会员价，否则零售价乘卡类型折扣。
        /// </summary>
        [WebMethod]
        public List<string[]> GetVipDiscountOrPriceTable(string database, int vipcardtypeid, string ptypeinfo)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                VipCardType t = d.vipCardTypes.First(x => x.id == vipcardtypeid);
                return ptypeinfo.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(pair =>
                {
                    string[] ids = pair.Split(',');
                    Unit u = d.Goods(int.Parse(ids[0])).units.First(x => x.id == int.Parse(ids[1]));
                    return new[] { pair, (u.vipPrice ?? Math.Round(u.retailPrice * t.discount, 2)).ToString("0.00") };
                }).ToList();
            }
        }

        /// <summary>
        /// 会员卡类型（办卡时选）：折扣类型 10 为卡类型折扣；种子里没有的赠送积分、有效期按 0 分、1 年答。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetVipCardTypeList(string database)
        {
            lock (Erp.Lock)
            {
                return Erp.Open(database).vipCardTypes.Select(t => Erp.Row("vipcardtypeid", t.id.ToString(), "vipcardtypename", t.fullname,
                    "discounttype", "10", "cardtypediscount", t.discount.ToString(), "ifjf", t.isJf ? "1" : "0", "givecent", "0",
                    "validtype", "0", "validate", "1")).ToList();
            }
        }

        /// <summary>
        /// 积分转储值查询：本收银机在日期段内（卡号为空时所有卡）的转储值单。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetVipCentToMoneyList(string database, int posid, string startdate, string enddate, string vipcardcode)
        {
            lock (Erp.Lock)
            {
                DateTime from = DateTime.Parse(startdate).Date, to = DateTime.Parse(enddate).Date;
                string[] fields = { "billcode", "billdate", "vipcardcode", "bname", "beforeyecent", "changecent", "afteryecent",
                    "beforeczmoney", "changemoney", "afterczmoney", "efullname", "comment" };
                return Erp.Open(database).centToMoneyBills.Where(b =>
                {
                    DateTime date;
                    return (int)b["posid"] == posid && DateTime.TryParse((string)b["billdate"], out date) && date.Date >= from && date.Date <= to
                        && (string.IsNullOrEmpty(vipcardcode) || (string)b["vipcardcode"] == vipcardcode);
                }).Select(b => fields.ToDictionary(f => f, f => (object)(string)b[f])).ToList();
            }
        }

        /// <summary>
        /// 按卡标识（或卡号）取会员卡，值都是文本；找不到时 type 为 error。
        /// </summary>
        [WebMethod]
        public Dictionary<string, object> GetVipCardInfo(string database, int eid, int posid, string vipcardcode, string vipcardid, string billdate)
        {
            lock (Erp.Lock)
            {
                VipCard c = Erp.Open(database).vipCards.FirstOrDefault(x => x.id.ToString() == vipcardid || (!string.IsNullOrEmpty(vipcardcode) && x.code == vipcardcode));
                if (c == null)
                    return Erp.Row("type", "error", "message", "会员卡不存在！");
                return Erp.Row("type", "ok", "vipcardid", c.id.ToString(), "vipcardcode", c.code, "bname", c.bname, "tel", c.tel,
                    "vipcardtypeid", c.typeId.ToString(), "enddate", c.endDate);
            }
        }

        /// <summary>
        /// 发新会员卡：paramjson 为 vipCard 的 JSON。
        /// </summary>
        [WebMethod]
        public Dictionary<string, object> DoMakeVipCard(string database, int eid, int bid, string paramjson)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                JObject card = JObject.Parse(paramjson);
                string code = ((string)card["vipcardcode"] ?? "").Trim();
                int typeId = Erp.ToInt((string)card["vipcardtypeid"]);
                if (d.vipCards.Any(x => x.code == code))
                    return Erp.Row("type", "error", "message", "会员卡号已存在！");
                if (!d.vipCardTypes.Any(t => t.id == typeId))
                    return Erp.Row("type", "error", "message", "会员卡类型不存在！");
                VipCard c = new VipCard
                {
                    id = d.vipCards.Max(x => x.id) + 1, code = code, bname = (string)card["bname"], tel = (string)card["btel"], typeId = typeId,
                    bid = bid, pword = "", endDate = (string)card["enddate"], deleted = (string)card["deleted"] ?? "0", comment = (string)card["comment"]
                };
                d.vipCards.Add(c);
                Erp.Save();
                return Erp.Row("type", "success", "vipcardid", c.id.ToString());
            }
        }

        /// <summary>
        /// 积分转储值：按卡类型的兑换规则核对兑换金额，扣积分、加余额并记单。单据编号重复时 type 为 recode。
        /// </summary>
        [WebMethod]
        public Dictionary<string, object> DoVipCentToMoney(string database, int posid, string paramjson)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                JObject bill = JObject.Parse(paramjson);
                if (d.centToMoneyBills.Any(b => (string)b["billcode"] == (string)bill["billcode"]))
                    return Erp.Row("type", "recode", "message", "单据编号已存在！");
                VipCard c = d.vipCards.FirstOrDefault(x => x.id.ToString() == (string)bill["vipcardid"]);
                if (c == null)
                    return Erp.Row("type", "error", "message", "会员卡不存在！");
                decimal cent = Convert.ToDecimal((string)bill["changecent"]);
                decimal step = d.CardType(c).centRules.Select(r => Convert.ToDecimal(r["jfcent"])).Where(x => x <= cent).DefaultIfEmpty(0).Max();
                decimal money = step == 0 ? 0 : Math.Floor(cent / step) * Convert.ToDecimal(d.CardType(c).centRules.First(r => Convert.ToDecimal(r["jfcent"]) == step)["jfmoney"]);
                if (cent > c.cent)
                    return Erp.Row("type", "error", "message", "积分不足！");
                if (money <= 0 || money != Convert.ToDecimal((string)bill["changemoney"]))
                    return Erp.Row("type", "error", "message", "兑换金额与兑换规则不符！");
                c.cent -= (long)cent;
                c.balance += money;
                bill["posid"] = posid;
                d.centToMoneyBills.Add(bill);
                Erp.Save();
                return Erp.Row("type", "ok", "message", "保存成功！");
            }
        }
    }

    [WebService]
    public class VipApplicableStore
    {
        /// <summary>
        /// 可选的适用门店（收银机及其仓库）。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetApplicableStoreList(string database)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                return d.poses.Select(p => Erp.Row("posckid", false, "posid", p.posid, "usercode", p.usercode, "fullname", p.fullname,
                    "ktypeid", p.kid, "kusercode", d.Stock(p.kid).usercode, "kfullname", d.Stock(p.kid).fullname)).ToList();
            }
        }
    }
}
