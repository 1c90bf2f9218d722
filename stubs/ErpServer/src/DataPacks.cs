// Stand-in for the shop's ERP server (GalbeniaServer): the master-data download. CompressAllData writes one pack
// per table under PosData/{database}/Public/All/{posid}/{table}.rar (the promotion packs, which the till does not
// count as public, under PosData/{database}/{sid}/All/{posid}/) — a gzip of a BinaryFormatter-serialized DataTable
// whose columns are the source columns of 004 DownLoadDataHelper's *SyncFields maps (for the four tables without a
// map, the columns of Calmebex.DBUtility/schema/posdata.sql; the promotion packs also carry the KConfig column by
// which the till keeps only the rules of its stock) — and the host serves them as files.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Galbenia.Web.Ajax;

namespace GalbeniaServer.Pos
{
    internal static class DataPacks
    {
        /// <summary>
        /// 各数据包的列（源列名）。
        /// </summary>
        private static readonly Dictionary<string, string> Columns = new Dictionary<string, string>
        {
            { "LoginUser", "fullname,UserCode,lim,password,etypeid,eid,maxpre,saleminvalue" },
            { "Employee", "fullname,UserCode,etypeid,eid" },
            { "DigitConfiguration", "itemid,itemname,displayname,decimaldigit,numberformat" },
            { "POSPtypeShortCutConfig", "id,pid,shortcut" },
            { "Ac_Currency", "CId,UserCode,FullName,Rate,BasisType" },
            { "Ac_Items", "Nid,UserCode,FullName,Name,CreateBank,BankType,IsBank,TypeName" },
            { "PosFlowNoConfig", "ID,PosCode,IsDiy,FlowNoLen,FlowNoStartVal,SplitSign" },
            { "PosFlowNoPrefix", "ID,FlowNoConfigID,PrefixCode,PrefixType,PrefixLen,PrefixVal,IsEnabled" },
            { "PType_Units_Ext", "PID,UnitsID,FullName,Rate,RateType,EntryCode,IsDefaultUnit" },
            { "Sysdata", "SubNo,SubName,SubValue,SubComment" },
            { "Ptype", "Pid,UserCode,FullName,Name,PyCode,EntryCode,Standard,customitemid,customitemfrom,customitemname,deleted,recprice,ifusegoodsnum,ifserial,iscombinationproduct,parentfullname,type,isservice,isscaleweight,ScaleWeightType,baseUnitId,comment,plucode" },
            { "Ptype_Price", "Pid,UnitID,PreSalePrice1,PreSalePrice2,PreSalePrice3,PreSalePrice4,PreSalePrice5,PreSalePrice6,PreSalePrice7,PreSalePrice8,PreSalePrice9,PreSalePrice10,RetailPrice,TopSalePrice,LowSalePrice,recamgstypebuyprice" },
            { "WeighBeamConfig", "RecogniseAmount,RecogniseCode,CodingAmount,PriceAmount,WeightAmount,XiaoYanAmount" },
            { "PType_EntryCode", "Ptypeid,EntryCode,UnitsId" },
            { "PType_Units_EntryCode_Ext", "ptypeid,EntryCode,UnitsID,IsDefaultEntryCode" },
            { "PType_EntryCode_Ext", "ptypeid,EntryCode,IsDefaultEntryCode" },
            { "GoodsStocks", "PTypeID,KTypeID,PID,KID,avgcostprice" },
            { "POSPayType", "ID,UserCode,FullName,Priority,Shortcutkey,AtypeProject,IsDown" },
            { "BType", "bid,usercode,fullname,btypeid" },
            { "PromoRule_Detail_KConfig", "PromoRuleID,Kid" },
            { "PromoRule", "ID,BillCode,FullName,PromoStylePtype,PromoStyleDiscount,VipConfig,EConfig,PConfig,CalculateStyle,BindType,ReachCondition,AccumulatedProfits,DoubleDiscount,StartDate,EndDate,StartTime,EndTime,PriceDay,GiftsType,PromoType,PriceMonthDay,PriceMonthWeek,PriceMonthWeekType,KConfig" },
            { "PromoRule_Detail_EConfig", "ID,PromoRuleID,Eid,KConfig" },
            { "PromoRule_Detail_PConfig", "ID,PromoRuleID,Pid,KConfig" },
            { "PromoRule_Detail_VipConfig", "ID,PromoRuleID,VipTypeID,KConfig" },
            { "PromoRule_Detail_PromotConfig", "ID,PromoRuleID,PromoStylePtype,PromoStyleDiscount,BuyTotal,BuyQty,DisCount,Pid,Qty,OtherTotal,GiftTypeID,CardTypeID,Bindpid,InDatesNum,KConfig" },
        };

        /// <summary>
        /// 一个数据包的行（由账套数据算出）。
        /// </summary>
        internal static IEnumerable<Dictionary<string, object>> Rows(ErpData d, string table)
        {
            switch (table)
            {
                case "LoginUser":
                    return d.users.Select(u => Erp.Row("fullname", u.fullname, "UserCode", u.usercode, "lim", d.Lim(u), "password", Erp.Md5(u.password),
                        "etypeid", u.etypeid, "eid", u.eid, "maxpre", u.maxpre, "saleminvalue", u.saleminvalue));
                case "Employee":
                    return d.employees.Select(e => Erp.Row("fullname", e.fullname, "UserCode", e.usercode, "etypeid", e.etypeid, "eid", e.eid));
                case "Ptype":
                    return d.goods.Select(g => Erp.Row("Pid", g.pid, "UserCode", g.usercode, "FullName", g.fullname, "Name", g.name, "PyCode", g.pycode,
                        "EntryCode", g.units[0].barcode, "Standard", g.standard, "customitemid", "", "customitemfrom", "", "customitemname", "", "deleted", 0,
                        "recprice", g.units[0].retailPrice, "ifusegoodsnum", 0, "ifserial", g.ifserial, "iscombinationproduct", 0, "parentfullname", "",
                        "type", g.type, "isservice", 0, "isscaleweight", g.isscaleweight, "ScaleWeightType", 0, "baseUnitId", g.units[0].id, "comment", "", "plucode", g.plucode));
                case "PType_Units_Ext":
                    return d.goods.SelectMany(g => g.units.Select(u => Erp.Row("PID", g.pid, "UnitsID", u.id, "FullName", u.name, "Rate", u.rate,
                        "RateType", 0, "EntryCode", u.barcode, "IsDefaultUnit", u == g.units[0] ? 1 : 0)));
                case "Ptype_Price":
                    return d.goods.SelectMany(g => g.units.Select(u =>
                    {
                        Dictionary<string, object> row = Erp.Row("Pid", g.pid, "UnitID", u.id);
                        for (int i = 1; i <= 10; i++)
                            row["PreSalePrice" + i] = u.retailPrice;
                        row["RetailPrice"] = u.retailPrice;
                        row["TopSalePrice"] = u.topSalePrice;
                        row["LowSalePrice"] = u.lowSalePrice;
                        row["recamgstypebuyprice"] = u.costPrice;
                        return row;
                    }));
                case "PType_EntryCode":
                    return d.goods.SelectMany(g => g.units.Select(u => Erp.Row("Ptypeid", g.usercode, "EntryCode", u.barcode, "UnitsId", u.id)));
                case "PType_Units_EntryCode_Ext":
                    return d.goods.SelectMany(g => g.units.Select(u => Erp.Row("ptypeid", g.usercode, "EntryCode", u.barcode, "UnitsID", u.id, "IsDefaultEntryCode", true)));
                case "PType_EntryCode_Ext":
                    return d.goods.Select(g => Erp.Row("ptypeid", g.usercode, "EntryCode", g.units[0].barcode, "IsDefaultEntryCode", true));
                case "GoodsStocks":
                    return d.goods.SelectMany(g => g.stock.Keys.Select(kid => Erp.Row("PTypeID", g.usercode, "KTypeID", d.Stock(kid).ktypeid,
                        "PID", g.pid, "KID", kid, "avgcostprice", g.units[0].costPrice)));
                case "POSPayType":
                    return d.payTypes;
                case "BType":
                    return d.btypes.Select(b => Erp.Row("bid", b.bid, "usercode", b.usercode, "fullname", b.fullname, "btypeid", b.btypeid));
                default:
                    return d.tables[table];
            }
        }

        /// <summary>
        /// 写一个数据包：列类型取自第一个非空值（有带小数的值时为 decimal）。
        /// </summary>
        internal static void Write(ErpData d, string table, string path)
        {
            List<Dictionary<string, object>> rows = Rows(d, table).ToList();
            DataTable dt = new DataTable(table);
            foreach (string name in Columns[table].Split(','))
            {
                List<object> values = rows.Select(r => r.ContainsKey(name) ? r[name] : null).Where(v => v != null).ToList();
                object sample = values.FirstOrDefault();
                Type type = values.Any(v => v is decimal || v is double) ? typeof(decimal)
                    : sample is int || sample is long ? typeof(int)
                    : sample is bool ? typeof(bool) : typeof(string);
                dt.Columns.Add(name, type);
            }
            foreach (Dictionary<string, object> row in rows)
                dt.Rows.Add(dt.Columns.Cast<DataColumn>().Select(c => row.ContainsKey(c.ColumnName) && row[c.ColumnName] != null
                    ? Convert.ChangeType(row[c.ColumnName], c.DataType) : DBNull.Value).ToArray());

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream file = File.Create(path))
            using (GZipStream zip = new GZipStream(file, CompressionMode.Compress))
                new BinaryFormatter().Serialize(zip, dt);
        }

        /// <summary>
        /// 全量下载的数据包，顺序即 TableNameList 的顺序。
        /// </summary>
        internal static readonly string[] AllTables =
        {
            "LoginUser", "Employee", "DigitConfiguration", "POSPtypeShortCutConfig", "Ac_Currency", "Ac_Items", "PosFlowNoConfig",
            "PosFlowNoPrefix", "PType_Units_Ext", "Sysdata", "Ptype", "Ptype_Price", "WeighBeamConfig", "PType_EntryCode",
            "PType_Units_EntryCode_Ext", "PType_EntryCode_Ext", "GoodsStocks", "POSPayType", "PromoRule_Detail_KConfig", "PromoRule",
            "PromoRule_Detail_EConfig", "PromoRule_Detail_PConfig", "PromoRule_Detail_VipConfig", "PromoRule_Detail_PromotConfig"
        };

        /// <summary>
        /// 前台不算公共表（不在 AcsyPosDataForm.PublicTableList 中）的数据包：放在分支机构（sid）的目录下。
        /// </summary>
        internal static bool IsStoreTable(string table)
        {
            return table.StartsWith("PromoRule");
        }

        internal static string PackDir(ErpData d, string folder)
        {
            return Path.Combine(Erp.AppDir, "PosData", d.database, folder);
        }
    }

    /// <summary>
    /// 打包服务：按收银机把账套数据写成数据包。
    /// </summary>
    [WebService]
    public class PosCompressDataService
    {
        /// <summary>
        /// 为该收银机（BCP 方式不带 posid 时为该仓库的所有收银机）打全量包。
        /// </summary>
        [WebMethod]
        public bool CompressAllData(string database, int kid, int posid = 0)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                foreach (PosRow pos in d.poses.Where(p => posid == 0 ? p.kid == kid : p.posid == posid))
                    foreach (string table in DataPacks.AllTables)
                        DataPacks.Write(d, table, Path.Combine(DataPacks.PackDir(d, DataPacks.IsStoreTable(table) ? d.Stock(pos.kid).sid.ToString() : "Public"),
                            "All", pos.posid.ToString(), table + ".rar"));
                d.packId++;
                Erp.Save();
                return true;
            }
        }

        [WebMethod]
        public bool BCPCompressAllData(string database, int kid)
        {
            return CompressAllData(database, kid);
        }

        [WebMethod]
        public int GetSidByKid(string database, int kid)
        {
            lock (Erp.Lock)
            {
                StockRow k = Erp.Open(database).Stock(kid);
                if (k == null)
                    throw new InvalidOperationException("仓库不存在：" + kid);
                return k.sid;
            }
        }

        /// <summary>
        /// 客户资料的压缩包：返回 "路径,包名,"。
        /// </summary>
        [WebMethod]
        public string CompressBtypeData(string database, int posid)
        {
            lock (Erp.Lock)
            {
                ErpData d = Erp.Open(database);
                string sid = d.Stock(d.Pos(posid).kid).sid.ToString();
                DataPacks.Write(d, "BType", Path.Combine(DataPacks.PackDir(d, sid), "BType", "BType_1.rar"));
                return string.Format("PosData/{0}/{1}/BType,BType_1,", d.database, sid);
            }
        }
    }

    [WebService]
    public class PosDownLoadDataService
    {
        /// <summary>
        /// 最近一次全量包的编号和表名。
        /// </summary>
        [WebMethod]
        public Dictionary<string, object> PosDownDataAll(string database, int kid)
        {
            lock (Erp.Lock)
                return Erp.Row("ID", Erp.Open(database).packId, "TableNameList", string.Join(",", DataPacks.AllTables));
        }

        /// <summary>
        /// 可在该仓库登录的操作员：返回 "eid1;eid2;"。
        /// </summary>
        [WebMethod]
        public string HasStockLimitOperator(int Kid, string database)
        {
            lock (Erp.Lock)
                return string.Concat(Erp.Open(database).users.Where(u => u.kids.Count == 0 || u.kids.Contains(Kid)).Select(u => u.eid + ";"));
        }
    }

    /// <summary>
    /// 按表下载：一张表的全部行（列同数据包）；请求不带账套名，取这一个账套。
    /// </summary>
    [WebService]
    public class PosDataDowLoadservice
    {
        [WebMethod]
        public List<Dictionary<string, object>> PosGetTable(string key, string tablename)
        {
            lock (Erp.Lock)
                return DataPacks.Rows(Erp.Open(null), tablename).ToList();
        }
    }
}
