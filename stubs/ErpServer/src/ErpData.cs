// Stand-in for the shop's ERP server (GalbeniaServer): the data of its one account set. It is read from
// App_Data/ErpSeed.json; whatever the till changes (uploaded bills, card balances and points, used coupons,
// stock, sold serial numbers, the POS's bound computer, sent announcements) is kept in App_Data/ErpState.json
// beside it, which is read instead of the seed when present.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalbeniaServer.Pos
{
    public class Store { public int sid; public string stypeid, usercode, fullname; }
    public class StockRow { public int kid, sid; public string ktypeid, usercode, fullname; public int deleted; }
    public class BTypeRow { public int bid; public string btypeid, usercode, fullname; }

    public class PosRow
    {
        public int posid, kid, bid;
        public string usercode, fullname, mac;
        public Dictionary<string, object> config;
    }

    public class User
    {
        public int eid;
        public string usercode, fullname, etypeid, password, limFill;
        public Dictionary<int, string> limAt = new Dictionary<int, string>();
        public decimal maxpre, saleminvalue;
        public List<int> kids = new List<int>();
    }

    public class Employee { public int eid; public string usercode, fullname, etypeid; }

    public class Unit
    {
        public int id;
        public string name, barcode;
        public decimal rate, retailPrice, lowSalePrice, topSalePrice, costPrice;
        public decimal? vipPrice;
    }

    public class Goods
    {
        public int pid, ifserial, isscaleweight;
        public int? plucode;
        public string usercode, fullname, name, pycode, standard, type, picture;
        public List<Unit> units = new List<Unit>();
        public Dictionary<int, decimal> stock = new Dictionary<int, decimal>();
    }

    public class Serial { public string serial; public int pid, kid; public bool sold; public decimal costprice; }

    public class VipCardType
    {
        public int id;
        public string fullname;
        public decimal discount, moneyPerCent;
        public bool isCz, isJf;
        public List<Dictionary<string, object>> centRules = new List<Dictionary<string, object>>();
    }

    public class VipCard
    {
        public int id, typeId, bid;
        public string code, bname, tel, pword, endDate, deleted, comment;
        public decimal balance, monthTotal;
        public long cent;
        public List<int> sids = new List<int>(), posids = new List<int>();
        public List<Dictionary<string, object>> moneyLog = new List<Dictionary<string, object>>();
    }

    public class CouponType { public int ctypeid, type; public string fullname; public decimal value; public List<Dictionary<string, object>> goods; }

    public class Coupon
    {
        public string code, billcode, createdate, invaliddate, expensedate, backdate, remark;
        public int ctypeid, state;   // state: 0 未使用, 1 已使用
    }

    /// <summary>
    /// 公告；没有 sendtime 时发送时间为下发时的 ageDays 天前（种子里的公告因此总是新近的）。
    /// </summary>
    public class Announcement { public int id, ageDays; public string title, content, sendtime, FullName; public List<int> posids = new List<int>(), sentTo = new List<int>(); }

    public class UploadedBill { public string guid; public int posid, posBillNumberId, billType; public string billCode; public JObject bill; }

    /// <summary>
    /// 账套数据（种子 + 状态）。所有读写都在 Erp.Lock 内进行。
    /// </summary>
    public class ErpData
    {
        public string database;
        public bool posStart;
        public string posVersion, posVersionSuffix, liveUpdateVersion;
        public int posVerNum, rightsLength, couponAtypeId;
        public List<Store> stores;
        public List<StockRow> stocks;
        public List<BTypeRow> btypes;
        public List<PosRow> poses;
        public List<User> users;
        public List<Employee> employees;
        public List<Goods> goods;
        public List<Serial> serials;
        public List<VipCardType> vipCardTypes;
        public List<VipCard> vipCards;
        public List<CouponType> couponTypes;
        public List<Coupon> coupons;
        public List<Dictionary<string, object>> deliveries, payTypes, payConfigs, monthEnds, scaleConfigs, columnConfigs, advPics;
        public List<Announcement> announcements;
        public Dictionary<string, List<Dictionary<string, object>>> tables;

        // 状态
        public int packId;
        public List<UploadedBill> bills = new List<UploadedBill>();
        public List<JObject> depositBills = new List<JObject>();
        public List<JObject> transferApplies = new List<JObject>();
        public List<JObject> centToMoneyBills = new List<JObject>();
        public List<Dictionary<string, object>> smsOutbox = new List<Dictionary<string, object>>();
        public Dictionary<int, List<int>> picsDownloaded = new Dictionary<int, List<int>>();
    }

    /// <summary>
    /// 打开账套、保存状态及各服务共用的小工具。
    /// </summary>
    public static class Erp
    {
        public static readonly object Lock = new object();
        private static ErpData data;
        private static DateTime stamp;   // 读入或保存时文件的修改时间；文件被外部改写（make-update.sh）后重新读入

        public static string AppDir
        {
            get { return HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory; }
        }

        private static string StatePath { get { return Path.Combine(AppDir, "App_Data", "ErpState.json"); } }

        /// <summary>
        /// 取请求的账套（null 时取这一个账套）；账套名不对时出错（处理程序回送 HTTP 500）。调用方须已持有 Lock。
        /// </summary>
        public static ErpData Open(string database)
        {
            string path = File.Exists(StatePath) ? StatePath : Path.Combine(AppDir, "App_Data", "ErpSeed.json");
            if (data == null || File.GetLastWriteTimeUtc(path) != stamp)
            {
                data = JsonConvert.DeserializeObject<ErpData>(File.ReadAllText(path, Encoding.UTF8));
                stamp = File.GetLastWriteTimeUtc(path);
            }
            if (database != null && !string.Equals(database, data.database, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("账套不存在：" + database);
            return data;
        }

        public static void Save()
        {
            File.WriteAllText(StatePath, JsonConvert.SerializeObject(data, Formatting.Indented), Encoding.UTF8);
            stamp = File.GetLastWriteTimeUtc(StatePath);
        }

        public static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// 按“键, 值, 键, 值…”建一个保持顺序的 JSON 对象。
        /// </summary>
        public static Dictionary<string, object> Row(params object[] kv)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            for (int i = 0; i < kv.Length; i += 2)
                row[(string)kv[i]] = kv[i + 1];
            return row;
        }

        public static string Lim(this ErpData d, User u)
        {
            char[] lim = new string(string.IsNullOrEmpty(u.limFill) ? '0' : u.limFill[0], d.rightsLength).ToCharArray();
            foreach (KeyValuePair<int, string> at in u.limAt)
                lim[at.Key] = at.Value[0];
            return new string(lim);
        }

        public static PosRow Pos(this ErpData d, object posid)
        {
            int id = Convert.ToInt32(posid);
            return d.poses.FirstOrDefault(p => p.posid == id);
        }

        public static StockRow Stock(this ErpData d, int kid) { return d.stocks.FirstOrDefault(k => k.kid == kid); }

        public static Store Store(this ErpData d, int sid) { return d.stores.FirstOrDefault(s => s.sid == sid); }

        public static User User(this ErpData d, string code)
        {
            return d.users.FirstOrDefault(u => string.Equals(u.usercode, code, StringComparison.OrdinalIgnoreCase) || u.fullname == code);
        }

        public static VipCardType CardType(this ErpData d, VipCard c) { return d.vipCardTypes.First(t => t.id == c.typeId); }

        public static Goods Goods(this ErpData d, int pid) { return d.goods.FirstOrDefault(g => g.pid == pid); }

        /// <summary>
        /// 按会员卡类型计算一笔消费金额所得积分。
        /// </summary>
        public static int Cent(this ErpData d, VipCard c, decimal money)
        {
            VipCardType t = d.CardType(c);
            return t.isJf && t.moneyPerCent > 0 ? (int)Math.Truncate(money / t.moneyPerCent) : 0;
        }

        public static int ToInt(object value)
        {
            return value == null || value.ToString() == "" ? 0 : Convert.ToInt32(value);
        }
    }
}
