// Stand-in for the shop's ERP server (GalbeniaServer): PosBillSaveService — keeps the sales bills the till
// uploads (by guid), takes the goods out of stock, and moves member-card balances and points.
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Ajax;
using Newtonsoft.Json.Linq;

namespace GalbeniaServer.Pos
{
    [WebService]
    public class PosBillSaveService
    {
        /// <summary>
        /// 上传小票：billstring 是 BillIndex 列表的 JSON。已有的 guid 不重复记账。
        /// </summary>
        [WebMethod]
        public bool SaveBill(string billstring, string database)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                foreach (JObject bill in JArray.Parse(billstring))
                {
                    string guid = (string)bill["Guid"];
                    int posid = (int)bill["POSID"];
                    if (string.IsNullOrEmpty(guid) || d.bills.Any(b => b.guid == guid && b.posid == posid))
                        continue;
                    d.bills.Add(new UploadedBill { guid = guid, posid = posid, posBillNumberId = (int)bill["PosBillNumberID"],
                        billType = (int)bill["BillType"], billCode = (string)bill["BillCode"], bill = bill });
                    int kid = (int)bill["KID"];
                    foreach (JToken detail in bill["details"] ?? new JArray())
                    {
                        Goods g = d.Goods((int)detail["PID"]);
                        if (g == null)
                            continue;
                        decimal qty = (decimal)detail["Qty"] * ((decimal?)detail["UnitRate"] ?? 1);
                        decimal have;
                        g.stock.TryGetValue(kid, out have);
                        g.stock[kid] = have - qty;
                        foreach (string sn in ((string)detail["serial"] ?? "").Split(new[] { 'я' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            Serial s = d.serials.FirstOrDefault(x => x.serial == sn && x.pid == g.pid);
                            if (s != null)
                            {
                                s.sold = qty > 0;
                                s.kid = kid;
                            }
                        }
                    }
                }
                Erp.Save();
                return true;
            }
        }

        /// <summary>
        /// 已收到的小票：guids 为 'g1','g2' 形式，返回这些小票在收银机上的单据号（逗号分隔）。
        /// </summary>
        [WebMethod]
        public string ValidateUploadBill(string posid, string guids, string database)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                int pos = Erp.ToInt(posid);
                string[] list = (guids ?? "").Split(',').Select(g => g.Trim().Trim('\'')).ToArray();
                return string.Join(",", d.bills.Where(b => b.posid == pos && list.Contains(b.guid)).Select(b => b.posBillNumberId));
            }
        }

        [WebMethod]
        public bool BeingCombineBill(string database)
        {
            lock (Erp.Lock)
                return Erp.Open(database) != null;
        }

        [WebMethod]
        public bool SavDepositBill(string billstring, string database)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                foreach (JObject bill in JArray.Parse(billstring))
                    d.depositBills.Add(bill);
                Erp.Save();
                return true;
            }
        }

        /// <summary>
        /// 核销优惠券（退货时退回）；有一张不可用则都不改。
        /// </summary>
        [WebMethod]
        public bool UpdateCouponCodeInfo(string CouponCodes, bool isBackBill, string database)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                List<Coupon> list = new List<Coupon>();
                foreach (string code in (CouponCodes ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Coupon c = d.coupons.FirstOrDefault(x => x.code == code.Trim());
                    if (c == null || c.state != (isBackBill ? 1 : 0))
                        return false;
                    list.Add(c);
                }
                string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                foreach (Coupon c in list)
                {
                    c.state = isBackBill ? 0 : 1;
                    if (isBackBill) c.backdate = now; else c.expensedate = now;
                }
                Erp.Save();
                return true;
            }
        }

        /// <summary>
        /// 会员卡扣款（退货为负数即退回）并按消费金额加积分；余额不足或卡不可用时都不改。
        /// </summary>
        [WebMethod]
        public bool UpdateVipCardInfo(string vipcardaccountjson, int posid, string database)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                List<KeyValuePair<VipCard, JToken>> lines = new List<KeyValuePair<VipCard, JToken>>();
                foreach (JToken account in JArray.Parse(vipcardaccountjson))
                {
                    int id = (int)account["VipCardID"];
                    VipCard c = d.vipCards.FirstOrDefault(x => x.id == id || (id <= 0 && x.code == (string)account["VipCardCode"]));
                    if (c == null || c.deleted == "2" || c.deleted == "3")
                        return false;
                    lines.Add(new KeyValuePair<VipCard, JToken>(c, account));
                }
                foreach (IGrouping<VipCard, KeyValuePair<VipCard, JToken>> card in lines.GroupBy(l => l.Key))
                    if (card.Sum(l => (decimal)l.Value["ATotal"]) > card.Key.balance)
                        return false;
                foreach (KeyValuePair<VipCard, JToken> line in lines)
                {
                    decimal total = (decimal)line.Value["TotalMoney"];
                    line.Key.balance -= (decimal)line.Value["ATotal"];
                    line.Key.monthTotal += total;
                    line.Key.cent += d.Cent(line.Key, total);
                }
                Erp.Save();
                return true;
            }
        }

        [WebMethod]
        public bool AddPosVipMoneyLog(string VipCardCode, string vipmoney, string database, string PosName, string DanjuId, string BillData, string TotalMoney)
        {
            lock (Erp.Lock)
            {
                VipCard c = Erp.Open(database).vipCards.FirstOrDefault(x => x.code == VipCardCode);
                if (c == null)
                    return false;
                c.moneyLog.Add(Erp.Row("vipmoney", vipmoney, "PosName", PosName, "DanjuId", DanjuId, "BillData", BillData, "TotalMoney", TotalMoney));
                Erp.Save();
                return true;
            }
        }

        /// <summary>
        /// 本单可得积分：details 为小票明细的 JSON，赠品不计。
        /// </summary>
        [WebMethod]
        public int GetPtypeVipCardCent(int VipCardID, string database, string details)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                VipCard c = d.vipCards.FirstOrDefault(x => x.id == VipCardID);
                if (c == null)
                    return 0;
                return d.Cent(c, JArray.Parse(details).Where(x => (int?)x["IsGift"] != 1).Sum(x => (decimal)x["Total"]));
            }
        }

        /// <summary>
        /// 会员消费短信：按卡上的电话记入待发短信。
        /// </summary>
        [WebMethod]
        public bool SendVipConsumSMS(string SaveInCzMoney, long BeforeCent, int CurrentCent, string VipBeforeMoney, string VipCurrentMoney, string TotalInMoney,
            string database, int vipcardid, string sFullName, string kFullName, string posFullName)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                VipCard c = d.vipCards.FirstOrDefault(x => x.id == vipcardid);
                if (c == null || string.IsNullOrEmpty(c.tel))
                    return false;
                d.smsOutbox.Add(Erp.Row("tel", c.tel, "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "text",
                    string.Format("尊敬的{0}：您于{1}{2}消费{3}元，储值余额{4}元，当前积分{5}。", c.bname, sFullName, posFullName, TotalInMoney, c.balance, c.cent)));
                Erp.Save();
                return true;
            }
        }

        [WebMethod]
        public bool UpdateVipTotal(string database, string vipcardcode, decimal vipmoneytotal)
        {
            lock (Erp.Lock)
            {
                VipCard c = Erp.Open(database).vipCards.FirstOrDefault(x => x.code == vipcardcode);
                if (c == null)
                    return false;
                c.monthTotal = vipmoneytotal;
                Erp.Save();
                return true;
            }
        }
    }
}
