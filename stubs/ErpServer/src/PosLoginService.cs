// Stand-in for the shop's ERP server (GalbeniaServer): PosLoginService — login, versions and gates, the POS's
// settings, member cards and goods pictures, answered from the account set in App_Data (see ErpData.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Galbenia.Web.Ajax;
using Newtonsoft.Json;

namespace GalbeniaServer.Pos
{
    [WebService]
    public class PosLoginService
    {
        #region 登录、权限、密码

        /// <summary>
        /// 登录：核对操作员和密码（MD5），并把收银机绑定到第一次登录的电脑。总是正常应答，Msg 为“登录成功！”或原因。
        /// </summary>
        [WebMethod]
        public Dictionary<string, object> PosLogin(string UserCode, string PassWord, string database, int kid, int posid, string macaddress)
        {
            lock (Erp.Lock)
            {
                string msg;
                try
                {
                    ErpData d = Erp.Open(database);
                    PosRow pos = d.Pos(posid);
                    User user = d.User(UserCode);
                    if (pos == null)
                        msg = "服务器上没有此收银机！";
                    else if (user == null || Erp.Md5(user.password) != (PassWord ?? "").ToLower())
                        msg = "用户名或密码错误！";
                    else if (user.kids.Count > 0 && !user.kids.Contains(pos.kid))
                        msg = "该操作员不能在此收银机登录！";
                    else if (!string.IsNullOrEmpty(pos.mac) && pos.mac != macaddress)
                        msg = "此收银机已绑定其他电脑，请先解除绑定！";
                    else
                    {
                        if (string.IsNullOrEmpty(pos.mac))
                        {
                            pos.mac = macaddress;
                            Erp.Save();
                        }
                        msg = "登录成功！";
                    }
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                }
                return Erp.Row("Msg", msg);
            }
        }

        [WebMethod]
        public bool PosLoginSwitch(string UserCode, string database)
        {
            lock (Erp.Lock)
                return Erp.Open(database).User(UserCode) != null;
        }

        /// <summary>
        /// 授权人验证：返回其权限串。
        /// </summary>
        [WebMethod]
        public Dictionary<string, object> GetLimit(string UserCode, string PassWord, string database)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                User user = d.User(UserCode);
                if (user == null || Erp.Md5(user.password) != (PassWord ?? "").ToLower())
                    return Erp.Row("Msg", "用户名或密码错误！");
                return Erp.Row("Msg", "验证成功！", "Lim", d.Lim(user));
            }
        }

        [WebMethod]
        public bool ExitLogin(string UserCode, string database)
        {
            lock (Erp.Lock)
                return Erp.Open(database).User(UserCode) != null;
        }

        [WebMethod]
        public string ModifyPassWord(string UserCode, string database, string NewPassWord)
        {
            lock (Erp.Lock)
            {
                User user = Erp.Open(database).User(UserCode);
                if (user == null)
                    return "操作员不存在！";
                user.password = NewPassWord;
                Erp.Save();
                return "修改成功！";
            }
        }

        [WebMethod]
        public bool CheckPassWord(string UserCode, string database, string LocalPassWord)
        {
            lock (Erp.Lock)
            {
                User user = Erp.Open(database).User(UserCode);
                return user != null && Erp.Md5(user.password) == (LocalPassWord ?? "").ToLower();
            }
        }

        #endregion

        #region 版本、启用、绑定

        [WebMethod]
        public List<Dictionary<string, object>> CheckPosVersion(string database)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                return new List<Dictionary<string, object>> { Erp.Row("PosVersion", d.posVersion, "PosVersionSuffix", d.posVersionSuffix, "posvernum", d.posVerNum) };
            }
        }

        [WebMethod]
        public string GetPosLiveUpdateVersion(string database)
        {
            lock (Erp.Lock)
                return Erp.Open(database).liveUpdateVersion;
        }

        [WebMethod]
        public bool CheckPosStart(string database)
        {
            lock (Erp.Lock)
                return Erp.Open(database).posStart;
        }

        [WebMethod]
        public bool PosDogValidate(int posid, string database, string macaddress)
        {
            lock (Erp.Lock)
            {
                PosRow pos = Erp.Open(database).Pos(posid);
                return pos != null && (string.IsNullOrEmpty(pos.mac) || pos.mac == macaddress);
            }
        }

        /// <summary>
        /// 解除收银机与电脑的绑定（须从绑定的电脑发起）。
        /// </summary>
        [WebMethod]
        public bool ReleaseMacBind(string database, int posid, string macaddress)
        {
            lock (Erp.Lock)
            {
                PosRow pos = Erp.Open(database).Pos(posid);
                if (pos == null || (!string.IsNullOrEmpty(pos.mac) && pos.mac != macaddress))
                    return false;
                pos.mac = "";
                Erp.Save();
                return true;
            }
        }

        #endregion

        #region 收银机设置下载

        [WebMethod]
        public Dictionary<string, object> GetPosCofigInfo(string database, int PosID)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                PosRow pos = d.Pos(PosID);
                if (pos == null)
                    return null;
                StockRow k = d.Stock(pos.kid);
                Store s = d.Store(k.sid);
                BTypeRow b = d.btypes.First(x => x.bid == pos.bid);
                Dictionary<string, object> row = Erp.Row("ID", pos.posid, "UserCode", pos.usercode, "FullName", pos.fullname,
                    "KUserCode", k.usercode, "KFullName", k.fullname, "SUserCode", s.usercode, "SFullName", s.fullname,
                    "SID", s.sid, "BID", b.bid, "KID", k.kid, "bfullname", b.fullname);
                foreach (KeyValuePair<string, object> item in pos.config)
                    row[item.Key] = item.Value;
                return row;
            }
        }

        /// <summary>
        /// 收银机所在门店的仓库。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetStockWithPosStype(string database, int posid)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                PosRow pos = d.Pos(posid);
                if (pos == null)
                    return new List<Dictionary<string, object>>();
                int sid = d.Stock(pos.kid).sid;
                return d.stocks.Where(k => k.sid == sid).Select(k => Erp.Row("kid", k.kid, "usercode", k.usercode, "fullname", k.fullname,
                    "ktypeid", k.ktypeid, "stypeid", d.Store(k.sid).stypeid, "sid", k.sid)).ToList();
            }
        }

        [WebMethod]
        public List<Dictionary<string, object>> GetBTypes(string database, int posid)
        {
            lock (Erp.Lock)
                return Erp.Open(database).btypes.Select(b => Erp.Row("bid", b.bid, "usercode", b.usercode, "fullname", b.fullname, "btypeid", b.btypeid)).ToList();
        }

        /// <summary>
        /// 月结日期：以 JSON 文本返回（客户端去掉转义和外层引号后再解析）。
        /// </summary>
        [WebMethod]
        public string GetPosMonthEndConfiges(string database, int posid)
        {
            lock (Erp.Lock)
                return JsonConvert.SerializeObject(Erp.Open(database).monthEnds.Where(m => Erp.ToInt(m["posid"]) == posid));
        }

        [WebMethod]
        public List<Dictionary<string, object>> GetElectronicScaleConfig(string database, int PosID)
        {
            lock (Erp.Lock)
                return Erp.Open(database).scaleConfigs;
        }

        [WebMethod]
        public List<Dictionary<string, object>> getColumnConfig(string database, int posid)
        {
            lock (Erp.Lock)
                return Erp.Open(database).columnConfigs.Where(c => Erp.ToInt(c["PosID"]) == posid).ToList();
        }

        [WebMethod]
        public bool CanDownloadAlipayKeyFile(string database)
        {
            lock (Erp.Lock)
                return File.Exists(Path.Combine(Erp.AppDir, "PosData", Erp.Open(database).database, "Public", "Pay", "AliPay", "rsa_private_key.txt"));
        }

        #endregion

        #region 会员卡

        internal static Dictionary<string, object> CardInfo(ErpData d, VipCard c)
        {
            VipCardType t = d.CardType(c);
            return Erp.Row("VipCardID", c.id, "VipCardCode", c.code, "VipCardTypeID", c.typeId, "EFullName", c.bname, "tel", c.tel,
                "comment", c.comment ?? "", "BID", c.bid, "isCz", t.isCz, "isJf", t.isJf, "czYeMoney", c.balance, "stypeczyemoney", c.balance,
                "totalCent", c.cent, "pWord", c.pword ?? "", "deleted", c.deleted, "EndDate", c.endDate, "serverDate", DateTime.Now.ToString("yyyy-MM-dd"));
        }

        [WebMethod]
        public Dictionary<string, object> GetVipCardInfoByID(int VipCardID, string database)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                VipCard c = d.vipCards.FirstOrDefault(x => x.id == VipCardID);
                return c == null ? null : CardInfo(d, c);
            }
        }

        /// <summary>
        /// 按卡号或电话（读卡时按卡标识）查会员卡，可能多张。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetVipCardInfoByCode(string VipCardCode, string Tel, string database, string VipCardID, string billstypeid, int posid)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                IEnumerable<VipCard> cards = !string.IsNullOrEmpty(VipCardID)
                    ? d.vipCards.Where(c => c.id.ToString() == VipCardID)
                    : d.vipCards.Where(c => (!string.IsNullOrEmpty(VipCardCode) && c.code == VipCardCode) || (!string.IsNullOrEmpty(Tel) && c.tel == Tel));
                return cards.Select(c => CardInfo(d, c)).ToList();
            }
        }

        /// <summary>
        /// 1 可用；0 卡不存在；-1 不适用于当前机构；-2 不适用于当前门店（收银机）。
        /// </summary>
        [WebMethod]
        public int CheckVipCardApplyStypeAndPosId(string database, string VipCardId, string billstypeid, int posid, string OperatorId)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                VipCard c = d.vipCards.FirstOrDefault(x => x.id.ToString() == VipCardId);
                if (c == null)
                    return 0;
                PosRow pos = d.Pos(posid);
                int sid = pos == null ? 0 : d.Stock(pos.kid).sid;
                if (c.sids.Count > 0 && !c.sids.Contains(sid))
                    return -1;
                if (c.posids.Count > 0 && !c.posids.Contains(posid))
                    return -2;
                return 1;
            }
        }

        /// <summary>
        /// 积分转储值：第一项为卡信息（或只有 errmsg），其后为兑换规则。
        /// </summary>
        [WebMethod]
        public List<Dictionary<string, object>> GetVipCardInfoForChangeCent(string database, string VipCardCode, string billstypeid, string billdate, int posid, string OperatorId, string VipCardID)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                VipCard c = d.vipCards.FirstOrDefault(x => string.IsNullOrEmpty(VipCardID) ? x.code == VipCardCode : x.id.ToString() == VipCardID);
                string err = c == null ? "会员卡不存在！"
                    : c.deleted == "2" ? "该会员卡已停用！"
                    : c.deleted == "3" ? "该会员卡已挂失！"
                    : string.Compare(c.endDate, DateTime.Now.ToString("yyyy-MM-dd")) < 0 ? "该会员卡已过有效期！"
                    : !d.CardType(c).isJf || !d.CardType(c).isCz ? "该会员卡不能积分转储值！" : null;
                if (err != null)
                    return new List<Dictionary<string, object>> { Erp.Row("errmsg", err) };
                List<Dictionary<string, object>> result = new List<Dictionary<string, object>>
                {
                    Erp.Row("pword", c.pword ?? "", "vipcardcode", c.code, "bname", c.bname, "totalcent", c.cent, "stypeczyemoney", c.balance, "vipcardid", c.id)
                };
                result.AddRange(d.CardType(c).centRules);
                return result;
            }
        }

        #endregion

        #region 图片

        [WebMethod]
        public Dictionary<string, object> InitialLimit(string database, int posid)
        {
            lock (Erp.Lock)
            {
                PosRow pos = Erp.Open(database).Pos(posid);
                return pos == null ? null : Erp.Row("displayadvpic", pos.config["displayadvpic"].ToString(), "displayptypepic", pos.config["displayptypepic"].ToString());
            }
        }

        private static string ImgData(string file)
        {
            return Convert.ToBase64String(File.ReadAllBytes(Path.Combine(Erp.AppDir, "App_Data", "pics", file)));
        }

        [WebMethod]
        public List<Dictionary<string, object>> DoAdvPicDownLoad(string database, int posid)
        {
            lock (Erp.Lock)
                return Erp.Open(database).advPics.Select(p => Erp.Row("imgdata", ImgData((string)p["picname"]), "picname", p["picname"])).ToList();
        }

        [WebMethod]
        public bool SetPtypePicDownloadAll(string database, int posid)
        {
            lock (Erp.Lock)
            {
                Erp.Open(database).picsDownloaded.Remove(posid);
                Erp.Save();
                return true;
            }
        }

        /// <summary>
        /// 下一批（count 张）此收银机还没取走的商品图片。
        /// </summary>
        [WebMethod]
        public Dictionary<string, object> PtypePicDownload(string database, int posid, int count, string isall)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                List<int> done;
                if (!d.picsDownloaded.TryGetValue(posid, out done))
                    done = new List<int>();
                List<Goods> withPic = d.goods.Where(g => !string.IsNullOrEmpty(g.picture)).ToList();
                return Erp.Row("ptypeallcount", withPic.Count, "list", withPic.Where(g => !done.Contains(g.pid)).Take(count)
                    .Select(g => Erp.Row("pid", g.pid, "picname", g.picture, "imgdata", ImgData(g.picture))).ToList());
            }
        }

        [WebMethod]
        public bool CompletedPtypePicDownload(string database, int posid, string pidlist)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                List<int> done;
                if (!d.picsDownloaded.TryGetValue(posid, out done))
                    d.picsDownloaded[posid] = done = new List<int>();
                done.AddRange((pidlist ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse));
                Erp.Save();
                return true;
            }
        }

        #endregion
    }
}
