// Stand-in for the shop's ERP server (GalbeniaServer): the POS's payment-channel settings (PosPay) and the
// announcements sent to the tills (GongGaoService), answered from the account set (see ErpData.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Ajax;

namespace GalbeniaServer.Pos
{
    [WebService]
    public class PosPay
    {
        /// <summary>
        /// 此收银机的支付通道（支付宝 1、微信 2、通联 3）；没有配置时为空。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetPosPayMsg(string database, string id)
        {
            lock (Erp.Lock)
                return Erp.Open(database).payConfigs.Where(p => Convert.ToString(p["PosID"]) == id).ToList();
        }
    }

    [WebService]
    public class GongGaoService
    {
        /// <summary>
        /// 此收银机还没收到的公告（收到后不再下发）。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetGongGao(int posid, string database)
        {
            lock (Erp.Lock)
            {
                List<Announcement> list = Erp.Open(database).announcements
                    .Where(a => (a.posids.Count == 0 || a.posids.Contains(posid)) && !a.sentTo.Contains(posid)).ToList();
                list.ForEach(a => a.sentTo.Add(posid));
                if (list.Count > 0)
                    Erp.Save();
                return list.Select(a => Erp.Row("title", a.title, "content", a.content,
                    "sendtime", a.sendtime ?? DateTime.Now.AddDays(-a.ageDays).ToString("yyyy-MM-dd HH:mm:ss"), "FullName", a.FullName)).ToList();
            }
        }
    }
}
