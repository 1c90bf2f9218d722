/*
 * Builds, for a table name, a new dictionary of column-name pairs: either a field map from the
 * method named after the table plus SyncFields, or a where map from the one named after the table
 * plus SyncWhereFields. The two lookup methods find the builder by reflection, from the string
 * they are given. A table is added by writing parameterless instance methods with exactly those
 * names; nothing else registers them. The builders share no state. Each call creates, fills and
 * returns a fresh dictionary, and every table here has both a field map and a where map.
 */
using System;
using System.Collections.Generic;

namespace Calmebex.PosDataDown
{
    /// <summary>
    /// Has no fields, so any instance gives the same maps; the lookup methods invoke the builders
    /// on this instance because every builder is an instance method.
    /// </summary>
    internal class DownLoadDataHelper
    {
        /// <summary>
        /// Returns the field map for tableName by invoking the builder named tableName +
        /// "SyncFields". The name must match exactly and case-sensitively: "PriceRule" reaches
        /// PriceRuleSyncFields and its 15 entries, but "pricerule" finds no method.
        /// </summary>
        internal Dictionary<Object, Object> GetSyncFields(string tableName)
        {
            // typeof rather than GetType() fixes the searched type to DownLoadDataHelper itself,
            // even when the call is made on an instance of a derived type.
            Type type = typeof(DownLoadDataHelper);
            // NonPublic | Instance finds both the internal builders and the private
            // PosMonthEndConfig ones, because reflection treats internal and private alike as
            // non-public; a public or static builder would not be found. If no method has the
            // built name, GetMethod returns null and the Invoke call throws
            // NullReferenceException. A builder that took parameters would make Invoke with a null
            // argument list throw TargetParameterCountException. The cast holds for every builder
            // here because each returns Dictionary<Object, Object>.
            return (Dictionary<Object, Object>)type.GetMethod(tableName + "SyncFields", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
        }

        /// <summary>
        /// Same lookup as GetSyncFields with the suffix SyncWhereFields: "Ptype_Price" invokes
        /// Ptype_PriceSyncWhereFields and returns its two entries, Pid and UnitID. A table with a
        /// field builder but no where builder fails here on the null method, so this call needs
        /// both builders.
        /// </summary>
        internal Dictionary<Object, Object> GetSyncWhereFields(string tableName)
        {
            Type type = typeof(DownLoadDataHelper);
            // The method name is assembled at runtime, so renaming a builder or misspelling a
            // table name still compiles and only fails when that table name is requested.
            return (Dictionary<Object, Object>)type.GetMethod(tableName + "SyncWhereFields", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
        }

        #region 同步表字段

        /// <summary>
        /// Four columns, each paired with its own name. The key id is also the only entry of this
        /// table's where map.
        /// </summary>
        internal Dictionary<Object, Object> CustomReferenceValueSyncFields()
        {
            // Indexer assignment adds or replaces an entry and, unlike Add, does not throw on a
            // repeated key; every builder in this class fills its map this way.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["id"] = "id";
            result["itemsid"] = "itemsid";
            result["ReferenId"] = "ReferenId";
            result["Fullname"] = "Fullname";
            return result;
        }

        /// <summary>
        /// Here the key id is paired with the differently spelled value _Id, so key and value
        /// differ for this column. The other four pairs are identical strings.
        /// </summary>
        internal Dictionary<Object, Object> xw_SelfDataSyncFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["id"] = "_Id";
            result["UserCode"] = "UserCode";
            result["FullName"] = "FullName";
            result["DataTypeId"] = "DataTypeId";
            result["PyCode"] = "PyCode";
            return result;
        }

        /// <summary>
        /// Five same-named pairs; the where map for PayConfigInfo holds only id, not pid or
        /// paytype.
        /// </summary>
        internal Dictionary<Object, Object> PayConfigInfoSyncFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["id"] = "id";
            result["appid"] = "appid";
            result["pid"] = "pid";
            result["paytype"] = "paytype";
            result["keyword"] = "keyword";
            return result;
        }

        /// <summary>
        /// A single id entry, a column that is also present in the field map.
        /// </summary>
        internal Dictionary<Object, Object> PayConfigInfoSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["id"] = "id";
            return result;
        }

        /// <summary>
        /// The key here is the capitalized Id, while the where map for this table keys the same _Id
        /// value under lowercase id. The default Dictionary comparer is case-sensitive, so Id and
        /// id are different keys.
        /// </summary>
        internal Dictionary<Object, Object> xw_SelfDataTypeSyncFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["Id"] = "_Id";
            result["Name"] = "Name";
            return result;
        }

        /// <summary>
        /// The id column alone, the same pair that appears first in the field map.
        /// </summary>
        internal Dictionary<Object, Object> CustomReferenceValueSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["id"] = "id";
            return result;
        }

        /// <summary>
        /// Repeats the field map's id to _Id pair, so both maps give this column the same name on
        /// each side.
        /// </summary>
        internal Dictionary<Object, Object> xw_SelfDataSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["id"] = "_Id";
            return result;
        }

        /// <summary>
        /// Its value _Id equals the field map's value, though the key spelling id differs from the
        /// field map's Id.
        /// </summary>
        internal Dictionary<Object, Object> xw_SelfDataTypeSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["id"] = "_Id";
            return result;
        }

        /// <summary>
        /// POS登录人员表字段
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> PosLoginUserSyncFields()
        {
            // Eight pairs, each a column mapped to its own name. The where map for PosLoginUser
            // lists UserCode, not eid or etypeid.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["fullname"] = "fullname";
            result["UserCode"] = "UserCode";
            result["lim"] = "lim";
            result["password"] = "password";
            result["etypeid"] = "etypeid";
            result["eid"] = "eid";
            result["maxpre"] = "maxpre";
            result["saleminvalue"] = "saleminvalue";
            return result;
        }

        /// <summary>
        /// 营业员管理表字段
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> PosSaleEmployeeSyncFields()
        {
            // Four of the PosLoginUser columns under the same names: fullname, UserCode, etypeid
            // and eid.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["fullname"] = "fullname";
            result["UserCode"] = "UserCode";
            result["etypeid"] = "etypeid";
            result["eid"] = "eid";
            return result;
        }


        /// <summary>
        /// 关联商品自定义键设置表字段
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> POSPtypeShortCutConfigSyncFields()
        {
            // id is copied, yet the where map for this table lists pid instead, so two rows with
            // the same pid give the same where value.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["id"] = "id";
            result["pid"] = "pid";
            result["shortcut"] = "shortcut";
            return result;
        }

        /// <summary>
        /// UserCode only, the same single column as the PosLoginUser where map.
        /// </summary>
        internal Dictionary<Object, Object> PosSaleEmployeeSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["UserCode"] = "UserCode";
            return result;
        }

        /// <summary>
        /// 关联商品自定义键设置表字段
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> POSPtypeShortCutConfigSyncWhereFields()
        {
            // pid alone, a column that is also in the field map.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["pid"] = "pid";
            return result;
        }

        /// <summary>
        /// 小数位配置表
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> DigitConfigurationSyncFields()
        {
            // Five same-named columns; itemid is the one the where map lists.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["itemid"] = "itemid";
            result["itemname"] = "itemname";
            result["displayname"] = "displayname";
            result["decimaldigit"] = "decimaldigit";
            result["numberformat"] = "numberformat";
            return result;
        }

        /// <summary>
        /// 小数位配置表
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> DigitConfigurationSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["itemid"] = "itemid";
            return result;
        }

        /// <summary>
        /// Defined apart from its field map but built the same way, with UserCode as the only
        /// entry.
        /// </summary>
        internal Dictionary<Object, Object> PosLoginUserSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["UserCode"] = "UserCode";
            return result;
        }

        /// <summary>
        /// 核算单位表字段
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> Ac_CurrencySyncFields()
        {
            // CId is copied as data, but the where map for Ac_Currency lists UserCode instead.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["CId"] = "CId";
            result["UserCode"] = "UserCode";
            result["FullName"] = "FullName";
            result["Rate"] = "Rate";
            result["BasisType"] = "BasisType";
            return result;
        }

        /// <summary>
        /// Flow-number prefixes are matched on their own ID, so a config keeps all of its prefix rows.
        /// </summary>
        internal Dictionary<Object, Object> PosFlowNoPrefixSyncFields()
        {
            // Seven pairs, each a column mapped to its own name, with FlowNoConfigID and IsEnabled
            // copied alongside the prefix settings.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            result["FlowNoConfigID"] = "FlowNoConfigID";
            result["PrefixCode"] = "PrefixCode";
            result["PrefixType"] = "PrefixType";
            result["PrefixLen"] = "PrefixLen";
            result["PrefixVal"] = "PrefixVal";
            result["IsEnabled"] = "IsEnabled";
            return result;
        }

        internal Dictionary<Object, Object> PosFlowNoPrefixSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["ID"] = "ID";
            return result;
        }

        /// <summary>
        /// Six same-named columns. ID is copied, but the where map lists PosCode instead.
        /// </summary>
        internal Dictionary<Object, Object> PosFlowNoConfigSyncFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            result["PosCode"] = "PosCode";
            result["IsDiy"] = "IsDiy";
            result["FlowNoLen"] = "FlowNoLen";
            result["FlowNoStartVal"] = "FlowNoStartVal";
            result["SplitSign"] = "SplitSign";
            return result;
        }

        internal Dictionary<Object, Object> PosFlowNoConfigSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            // With PosCode as the only where column, two rows that share a PosCode give the same
            // where value even if their ID differs.
            result["PosCode"] = "PosCode";
            return result;
        }

        /// <summary>
        /// 银行项目表字段
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> Ac_ItemsSyncFields()
        {
            // Eight same-named columns for Ac_Items; Nid is copied as data, while the where map
            // lists UserCode.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["Nid"] = "Nid";
            result["UserCode"] = "UserCode";
            result["FullName"] = "FullName";
            result["Name"] = "Name";
            result["CreateBank"] = "CreateBank";
            result["BankType"] = "BankType";
            result["IsBank"] = "IsBank";
            result["TypeName"] = "TypeName";
            return result;
        }

        /// <summary>
        /// 核算单位表字段
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> Ac_CurrencySyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["UserCode"] = "UserCode";
            return result;
        }

        /// <summary>
        /// 银行项目表字段
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> Ac_ItemsSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["UserCode"] = "UserCode";
            return result;
        }
        /// <summary>
        /// Seven pairs. In only one of them, UnitsName, do the key and value differ.
        /// </summary>
        internal Dictionary<Object, Object> PType_Units_ExtSyncFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["PID"] = "PID";
            result["UnitsID"] = "UnitsID";
            // Key UnitsName with value FullName: in this map it is the only pair whose two strings
            // are not the same.
            result["UnitsName"] = "FullName";
            result["Rate"] = "Rate";
            result["RateType"] = "RateType";
            result["EntryCode"] = "EntryCode";
            result["IsDefaultUnit"] = "IsDefaultUnit";
            return result;
        }
        /// <summary>
        /// Two where columns: one PID stored with several units gets a distinct pair for each unit.
        /// For example, PID 7 with UnitsID 1 and 2 gives the pairs (7, 1) and (7, 2).
        /// </summary>
        internal Dictionary<Object, Object> PType_Units_ExtSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["PID"] = "PID";
            result["UnitsID"] = "UnitsID";
            return result;
        }

        /// <summary>
        /// 系统名称表
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> SysdataSyncFields()
        {
            // Four same-named columns; SubNo is copied as data, but the where map lists SubName.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["SubNo"] = "SubNo";
            result["SubName"] = "SubName";
            result["SubValue"] = "SubValue";
            result["SubComment"] = "SubComment";
            return result;
        }

        /// <summary>
        /// 系统名称表
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> SysdataSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["SubName"] = "SubName";
            return result;
        }

        /// <summary>
        /// 商品资料字段
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> PtypeSyncFields()
        {
            // 23 pairs, each mapped to its own name, in a mix of capitalized and lowercase
            // spellings. The spellings must stay exactly as written, because dictionary keys
            // compare case-sensitively and a changed case makes a different key.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["Pid"] = "Pid";
            result["UserCode"] = "UserCode";
            result["FullName"] = "FullName";
            result["Name"] = "Name";
            result["PyCode"] = "PyCode";
            result["EntryCode"] = "EntryCode";
            result["Standard"] = "Standard";
            result["customitemid"] = "customitemid";
            result["customitemfrom"] = "customitemfrom";
            result["customitemname"] = "customitemname";
            result["deleted"] = "deleted";
            result["recprice"] = "recprice";
            result["ifusegoodsnum"] = "ifusegoodsnum";
            result["ifserial"] = "ifserial";
            result["iscombinationproduct"] = "iscombinationproduct";
            result["parentfullname"] = "parentfullname";
            result["type"] = "type";
            result["isservice"] = "isservice";
            result["isscaleweight"] = "isscaleweight";
            result["ScaleWeightType"] = "ScaleWeightType";
            result["baseUnitId"] = "baseUnitId";
            result["comment"] = "comment";
            result["plucode"] = "plucode";
            return result;
        }

        /// <summary>
        /// 商品资料字段
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> PtypeSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["Pid"] = "Pid";
            return result;
        }

        /// <summary>
        /// 商店设置表字段
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> PosConfigInfoSyncFields()
        {
            // 55 assignments but 54 entries, because enablemultipleaccounts is assigned twice.
            // Every pair maps a name to itself, and the where map lists ID only.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            result["UserCode"] = "UserCode";
            result["FullName"] = "FullName";
            result["KUserCode"] = "KUserCode";
            result["KFullName"] = "KFullName";
            result["SUserCode"] = "SUserCode";
            result["SFullName"] = "SFullName";
            result["StypePriceType"] = "StypePriceType";
            result["CompanyName"] = "CompanyName";
            result["CompanyTel"] = "CompanyTel";
            result["SID"] = "SID";
            result["BID"] = "BID";
            result["KID"] = "KID";
            result["BankCardID"] = "BankCardID";
            result["CashID"] = "CashID";
            result["VIPMoneyID"] = "VIPMoneyID";
            result["PassType"] = "PassType";
            result["PermitSaleEmployee"] = "PermitSaleEmployee";
            result["canclezeroway"] = "canclezeroway";
            result["canclezerotype"] = "canclezerotype";
            result["lowlowestsaleprice"] = "lowlowestsaleprice";
            result["lowlastbuyprice"] = "lowlastbuyprice";
            result["highhighestsaleprice"] = "highhighestsaleprice";
            result["codesearchway"] = "codesearchway";
            result["stockqueryrange"] = "stockqueryrange";
            result["permitmakevipcard"] = "permitmakevipcard";
            result["permitvipcardrecharge"] = "permitvipcardrecharge";
            result["permitshowbatchno"] = "permitshowbatchno";
            result["permitshowbatchtime"] = "permitshowbatchtime";
            result["permitsavenonnumber"] = "permitsavenonnumber";
            result["bfullname"] = "bfullname";
            result["displayptypepic"] = "displayptypepic";
            result["displayadvpic"] = "displayadvpic";
            result["frequencysecond"] = "frequencysecond";
            result["rememberemployee"] = "rememberemployee";
            result["enablemultipleaccounts"] = "enablemultipleaccounts";
            result["autopromotions"] = "autopromotions";
            result["posnotposting"] = "posnotposting";
            result["alipayid"] = "alipayid";
            result["wxpayid"] = "wxpayid";
            result["allinpayid"] = "allinpayid";
            result["JFPayId"] = "JFPayId";
            // Second assignment of enablemultipleaccounts. The indexer replaces the earlier entry
            // with the same value, so the map's count and contents are as if the key appeared
            // once.
            result["enablemultipleaccounts"] = "enablemultipleaccounts";
            result["enablebtype"] = "enablebtype";
            result["pycode"] = "pycode";
            result["enablemonthend"] = "enablemonthend";
            // ToLower on both sides yields the key and value allowtransfergoods, the all-lowercase
            // form the neighbouring entries are written in.
            result["AllowTransferGoods".ToLower()] = "AllowTransferGoods".ToLower();
            result["samegoodsumqty"] = "samegoodsumqty";
            result["pricebillindexid"] = "pricebillindexid";
            result["forefroegroundstock"] = "forefroegroundstock";
            result["vippriceset"] = "vippriceset";
            result["weightpriceset"] = "weightpriceset";
            result["barcodetype"] = "barcodetype";
            result["prepricenum"] = "prepricenum";
            result["serialptypejs"] = "serialptypejs";
            return result;
        }

        /// <summary>
        /// 商店设置表字段
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> PosConfigInfoSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            return result;
        }

        /// <summary>
        /// 商品类型价格表字段
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> Ptype_PriceSyncFields()
        {
            // Sixteen same-named pairs: Pid, UnitID, ten numbered PreSalePrice columns, the
            // retail, top and low prices, and recamgstypebuyprice.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["Pid"] = "Pid";
            // UnitID is copied, and the where map for this table lists Pid and UnitID. Rows for one
            // Pid with different UnitID values therefore have distinct match keys.
            result["UnitID"] = "UnitID";
            result["PreSalePrice1"] = "PreSalePrice1";
            result["PreSalePrice2"] = "PreSalePrice2";
            result["PreSalePrice3"] = "PreSalePrice3";
            result["PreSalePrice4"] = "PreSalePrice4";
            result["PreSalePrice5"] = "PreSalePrice5";
            result["PreSalePrice6"] = "PreSalePrice6";
            result["PreSalePrice7"] = "PreSalePrice7";
            result["PreSalePrice8"] = "PreSalePrice8";
            result["PreSalePrice9"] = "PreSalePrice9";
            result["PreSalePrice10"] = "PreSalePrice10";
            result["RetailPrice"] = "RetailPrice";
            result["TopSalePrice"] = "TopSalePrice";
            result["LowSalePrice"] = "LowSalePrice";
            result["recamgstypebuyprice"] = "recamgstypebuyprice";//自动调价含税成本价
            return result;
        }

        internal Dictionary<Object, Object> Ptype_PriceSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["Pid"] = "Pid";
            result["UnitID"] = "UnitID";
            return result;
        }

        /// <summary>
        /// 商品客户类型价格表
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> Ptype_STypePriceSyncFields()
        {
            // The same columns as Ptype_Price, except RecPrice takes the place of
            // recamgstypebuyprice, so again sixteen pairs.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["Pid"] = "Pid";
            result["UnitID"] = "UnitID";
            result["PreSalePrice1"] = "PreSalePrice1";
            result["PreSalePrice2"] = "PreSalePrice2";
            result["PreSalePrice3"] = "PreSalePrice3";
            result["PreSalePrice4"] = "PreSalePrice4";
            result["PreSalePrice5"] = "PreSalePrice5";
            result["PreSalePrice6"] = "PreSalePrice6";
            result["PreSalePrice7"] = "PreSalePrice7";
            result["PreSalePrice8"] = "PreSalePrice8";
            result["PreSalePrice9"] = "PreSalePrice9";
            result["PreSalePrice10"] = "PreSalePrice10";
            result["RetailPrice"] = "RetailPrice";
            result["TopSalePrice"] = "TopSalePrice";
            result["LowSalePrice"] = "LowSalePrice";
            result["RecPrice"] = "RecPrice";
            return result;
        }

        internal Dictionary<Object, Object> Ptype_STypePriceSyncWhereFields()
        {
            // Pid plus UnitID, like the Ptype_Price where map. A Pid stored in two units therefore
            // yields two different where pairs.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["Pid"] = "Pid";
            result["UnitID"] = "UnitID";
            return result;
        }


        /// <summary>
        /// 价格单表字段
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> PriceBillIndexSyncFields()
        {
            // Eight same-named columns. CID and the four Is flags are copied as data, and ID is
            // what the where map lists.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            result["UserCode"] = "UserCode";
            result["FullName"] = "FullName";
            result["CID"] = "CID";
            result["IsFreePrice"] = "IsFreePrice";
            result["IsUnitPrice"] = "IsUnitPrice";
            result["IsDiscount"] = "IsDiscount";
            result["IsRate"] = "IsRate";
            return result;
        }

        internal Dictionary<Object, Object> PriceBillIndexSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            return result;
        }

        internal Dictionary<Object, Object> PriceDetailSyncFields()
        {
            // Fourteen same-named columns. UnitId is spelled here with a lowercase d, unlike
            // UnitID in the Ptype_Price maps, and the map holds exactly this spelling. The where
            // map lists ID only, not PriceBillIndexID or Pid.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            result["PriceBillIndexID"] = "PriceBillIndexID";
            result["Pid"] = "Pid";
            result["FreeID"] = "FreeID";
            result["IsCombined"] = "IsCombined";
            result["UnitId"] = "UnitId";
            result["PriceStyle"] = "PriceStyle";
            result["Price"] = "Price";
            result["Discount"] = "Discount";
            result["DiscountPrice"] = "DiscountPrice";
            result["BeforeRetailPrice"] = "BeforeRetailPrice";
            result["Tax"] = "Tax";
            result["TaxPrice"] = "TaxPrice";
            result["IsPriceControl"] = "IsPriceControl";
            return result;
        }

        internal Dictionary<Object, Object> PriceDetailSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            return result;
        }

        internal Dictionary<Object, Object> PriceRuleSyncFields()
        {
            // Fifteen same-named columns; VipConfig and EConfig are copied here, while the
            // PriceRule_Detail tables carry PriceRuleID. The where map lists ID.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            result["UserCode"] = "UserCode";
            result["FullName"] = "FullName";
            result["PriceBillIndexID"] = "PriceBillIndexID";
            result["VipConfig"] = "VipConfig";
            result["EConfig"] = "EConfig";
            result["StartDate"] = "StartDate";
            result["EndDate"] = "EndDate";
            result["StartTime"] = "StartTime";
            result["EndTime"] = "EndTime";
            result["PriceDay"] = "PriceDay";
            result["bid"] = "bid";//计价资料
            result["VipEnable"] = "VipEnable";
            result["BtypeEnable"] = "BtypeEnable";
            result["VBEnable"] = "VBEnable";
            return result;
        }

        internal Dictionary<Object, Object> PriceRuleSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            return result;
        }

        internal Dictionary<Object, Object> PriceRule_Detail_VipConfigSyncFields()
        {
            // Four columns. The where map uses PriceRuleID and VipTypeID, so the card-number range
            // is copied as data only.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["PriceRuleID"] = "PriceRuleID";
            result["VipTypeID"] = "VipTypeID";
            result["StartCardNum"] = "StartCardNum";
            result["EndCardNum"] = "EndCardNum";
            return result;
        }

        internal Dictionary<Object, Object> PriceRule_Detail_VipConfigSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["PriceRuleID"] = "PriceRuleID";
            result["VipTypeID"] = "VipTypeID";
            return result;
        }

        internal Dictionary<Object, Object> PriceRule_Detail_EConfigSyncFields()
        {
            // Two columns, PriceRuleID and Eid, and the where map lists both, so this table's
            // field and where maps hold the same pairs.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["PriceRuleID"] = "PriceRuleID";
            result["Eid"] = "Eid";
            return result;
        }

        internal Dictionary<Object, Object> PriceRule_Detail_EConfigSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["PriceRuleID"] = "PriceRuleID";
            result["Eid"] = "Eid";
            return result;
        }

        internal Dictionary<Object, Object> PriceRulePrioritySyncFields()
        {
            // ID is copied, but the where map lists PriceRuleID together with Sid, so that pair
            // decides the where values and SortID is data only.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            result["PriceRuleID"] = "PriceRuleID";
            result["Sid"] = "Sid";
            result["SortID"] = "SortID";
            return result;
        }

        internal Dictionary<Object, Object> PriceRulePrioritySyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["PriceRuleID"] = "PriceRuleID";
            result["Sid"] = "Sid";
            return result;
        }

        internal Dictionary<Object, Object> PromoRule_Detail_EConfigSyncFields()
        {
            // Unlike PriceRule_Detail_EConfig, this map carries its own ID, and its where map
            // lists only that ID rather than PromoRuleID with Eid.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            result["PromoRuleID"] = "PromoRuleID";
            result["Eid"] = "Eid";
            return result;
        }

        internal Dictionary<Object, Object> PromoRule_Detail_EConfigSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            return result;
        }

        internal Dictionary<Object, Object> PromoRule_Detail_PConfigSyncFields()
        {
            // Same shape as the promo EConfig detail: ID, PromoRuleID and Pid, with ID as the only
            // where column.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            result["PromoRuleID"] = "PromoRuleID";
            result["Pid"] = "Pid";
            return result;
        }

        internal Dictionary<Object, Object> PromoRule_Detail_PConfigSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            return result;
        }

        internal Dictionary<Object, Object> PromoRule_Detail_VipConfigSyncFields()
        {
            // Same shape again, with VipTypeID as the third column and ID as the only where
            // column.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            result["PromoRuleID"] = "PromoRuleID";
            result["VipTypeID"] = "VipTypeID";
            return result;
        }

        internal Dictionary<Object, Object> PromoRule_Detail_VipConfigSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            return result;
        }

        internal Dictionary<Object, Object> PromoRuleSyncFields()
        {
            // 23 same-named columns; it has BillCode where PriceRule has UserCode. VipConfig,
            // EConfig and PConfig sit next to the three PromoRule_Detail tables that carry
            // PromoRuleID.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            result["BillCode"] = "BillCode";
            result["FullName"] = "FullName";
            result["PromoStylePtype"] = "PromoStylePtype";
            result["PromoStyleDiscount"] = "PromoStyleDiscount";
            result["VipConfig"] = "VipConfig";
            result["EConfig"] = "EConfig";
            result["PConfig"] = "PConfig";
            result["CalculateStyle"] = "CalculateStyle";
            result["BindType"] = "BindType";
            result["ReachCondition"] = "ReachCondition";
            result["AccumulatedProfits"] = "AccumulatedProfits";
            result["DoubleDiscount"] = "DoubleDiscount";
            result["StartDate"] = "StartDate";
            result["EndDate"] = "EndDate";
            result["StartTime"] = "StartTime";
            result["EndTime"] = "EndTime";
            result["PriceDay"] = "PriceDay";
            result["GiftsType"] = "GiftsType";
            //促销周期（GetPromoList 按 PromoType 过滤）
            result["PromoType"] = "PromoType";
            result["PriceMonthDay"] = "PriceMonthDay";
            result["PriceMonthWeek"] = "PriceMonthWeek";
            result["PriceMonthWeekType"] = "PriceMonthWeekType";
            return result;
        }

        internal Dictionary<Object, Object> PromoRuleSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            return result;
        }

        internal Dictionary<Object, Object> PromoRule_Detail_PromotConfigSyncFields()
        {
            // Fourteen same-named columns. DisCount is spelled with a capital C here, unlike
            // Discount in PriceDetail, and both sides of the pair keep that spelling.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            result["PromoRuleID"] = "PromoRuleID";
            result["PromoStylePtype"] = "PromoStylePtype";
            result["PromoStyleDiscount"] = "PromoStyleDiscount";
            result["BuyTotal"] = "BuyTotal";
            result["BuyQty"] = "BuyQty";
            result["DisCount"] = "DisCount";
            result["Pid"] = "Pid";
            result["Qty"] = "Qty";
            result["OtherTotal"] = "OtherTotal";
            result["GiftTypeID"] = "GiftTypeID";
            result["CardTypeID"] = "CardTypeID";
            result["Bindpid"] = "Bindpid";
            result["InDatesNum"] = "InDatesNum";
            return result;
        }

        internal Dictionary<Object, Object> PromoRule_Detail_PromotConfigSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["ID"] = "ID";
            return result;
        }

        /// <summary>
        /// 购货单位
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> BTypeSyncFields()
        {
            // Four lowercase columns; bid is what the where map lists.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["bid"] = "bid";
            result["usercode"] = "usercode";
            result["fullname"] = "fullname";
            result["btypeid"] = "btypeid";
            return result;
        }

        internal Dictionary<Object, Object> BTypeSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["bid"] = "bid";
            return result;
        }

        /// <summary>
        /// 仓库
        /// </summary>
        /// <returns></returns>
        internal Dictionary<Object, Object> StockSyncFields()
        {
            // Six lowercase columns; kid is the where column, and sid and stypeid are copied as
            // data.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["kid"] = "kid";
            result["usercode"] = "usercode";
            result["fullname"] = "fullname";
            result["ktypeid"] = "ktypeid";
            result["stypeid"] = "stypeid";
            result["sid"] = "sid";
            return result;
        }

        internal Dictionary<Object, Object> StockSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["kid"] = "kid";
            return result;
        }
        /// <summary>
        /// Six amount and code columns. The where map lists all six, so the two maps have identical
        /// entries and no column is data only.
        /// </summary>
        internal Dictionary<Object, Object> WeighBeamConfigSyncFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["RecogniseAmount"] = "RecogniseAmount";
            result["RecogniseCode"] = "RecogniseCode";
            result["CodingAmount"] = "CodingAmount";
            result["PriceAmount"] = "PriceAmount";
            result["WeightAmount"] = "WeightAmount";
            result["XiaoYanAmount"] = "XiaoYanAmount";
            return result;
        }

        internal Dictionary<Object, Object> WeighBeamConfigSyncWhereFields()
        {
            // Same six pairs as the field map; adding a column to one and not the other makes the
            // two maps differ.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["RecogniseAmount"] = "RecogniseAmount";
            result["RecogniseCode"] = "RecogniseCode";
            result["CodingAmount"] = "CodingAmount";
            result["PriceAmount"] = "PriceAmount";
            result["WeightAmount"] = "WeightAmount";
            result["XiaoYanAmount"] = "XiaoYanAmount";
            return result;
        }

        /// <summary>
        /// 月结配置表
        /// </summary>
        /// <returns></returns>
        private Dictionary<Object, Object> PosMonthEndConfigSyncFields()
        {
            // Declared private, unlike the internal builders around it. The NonPublic flag in the
            // lookups still finds it, so from outside the class it is reachable only through
            // GetSyncFields and GetSyncWhereFields.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            //同步表单主表字段
            result["posid"] = "posid";
            result["year"] = "year";
            result["month"] = "month";
            result["enddate"] = "enddate";
            result["endtime"] = "endtime";
            return result;
        }

        /// <summary>
        /// 月结配置表
        /// </summary>
        /// <returns></returns>
        private Dictionary<Object, Object> PosMonthEndConfigSyncWhereFields()
        {
            // posid is the only where column, so year and month are data and two rows for one
            // posid give the same where value.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["posid"] = "posid";
            return result;
        }

        internal Dictionary<Object, Object> PType_EntryCodeSyncFields()
        {
            // Three columns. The where map lists EntryCode alone, not Ptypeid or UnitsId.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["Ptypeid"] = "Ptypeid";
            result["EntryCode"] = "EntryCode";
            result["UnitsId"] = "UnitsId";
            return result;
        }
        internal Dictionary<Object, Object> PType_EntryCodeSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["EntryCode"] = "EntryCode";
            return result;
        }

        internal Dictionary<Object, Object> ElectronicScaleInterfaceConfigSyncFields()
        {
            // Fifteen same-named columns, including CreateDate and UpdateTime. QtyDigitLenth and
            // MoneyDigitLenth are plain strings kept exactly as spelled.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["ID"] = "ID";
            result["InterfaceCode"] = "InterfaceCode";
            result["InterfaceName"] = "InterfaceName";
            result["ElectronicScaleTypeId"] = "ElectronicScaleTypeId";
            result["EntryCodeFormatId"] = "EntryCodeFormatId";
            result["SendPrice"] = "SendPrice";
            result["QtyDigitLenth"] = "QtyDigitLenth";
            result["MoneyDigitLenth"] = "MoneyDigitLenth";
            result["SendCode"] = "SendCode";
            result["SendName"] = "SendName";
            result["Comment"] = "Comment";
            result["CreateDate"] = "CreateDate";
            result["UpdateTime"] = "UpdateTime";
            result["EtypeId"] = "EtypeId";
            result["UpdateE"] = "UpdateE";
            return result;
        }
        internal Dictionary<Object, Object> ElectronicScaleInterfaceConfigSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            // ID is the only where column, so InterfaceCode and the other settings are data only.
            result["ID"] = "ID";
            return result;
        }

        /// <summary>
        /// 商品多单位多条码
        /// </summary>
        internal Dictionary<Object, Object> PType_Units_EntryCode_ExtSyncFields()
        {
            // Four columns with lowercase ptypeid, whereas PType_EntryCode uses Ptypeid. The where
            // map lists EntryCode only.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["ptypeid"] = "ptypeid";
            result["EntryCode"] = "EntryCode";
            result["UnitsID"] = "UnitsID";
            result["IsDefaultEntryCode"] = "IsDefaultEntryCode";
            return result;
        }
        internal Dictionary<Object, Object> PType_Units_EntryCode_ExtSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["EntryCode"] = "EntryCode";
            return result;
        }

        /// <summary>
        /// 商品多条码
        /// </summary>
        internal Dictionary<Object, Object> PType_EntryCode_ExtSyncFields()
        {
            // The units variant without UnitsID: three columns, with EntryCode as the only where
            // column.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["ptypeid"] = "ptypeid";
            result["EntryCode"] = "EntryCode";
            result["IsDefaultEntryCode"] = "IsDefaultEntryCode";
            return result;
        }
        internal Dictionary<Object, Object> PType_EntryCode_ExtSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["EntryCode"] = "EntryCode";
            return result;
        }

        /// <summary>
        /// 商品库存成本：每个商品在每个仓库一行
        /// </summary>
        internal Dictionary<Object, Object> GoodsStocksSyncFields()
        {
            // Copies both PTypeID/KTypeID and PID/KID. For example, PID 5 held in KID 1 and in KID
            // 2 gives the where pairs (5, 1) and (5, 2).
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["PTypeID"] = "PTypeID";
            result["KTypeID"] = "KTypeID";
            result["PID"] = "PID";
            result["KID"] = "KID";
            result["avgcostprice"] = "avgcostprice";
            return result;
        }
        internal Dictionary<Object, Object> GoodsStocksSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["PID"] = "PID";
            result["KID"] = "KID";
            return result;
        }

        /// <summary>
        /// 结算方式
        /// </summary>
        internal Dictionary<Object, Object> POSPayTypeSyncFields()
        {
            // Seven same-named columns, including Priority, Shortcutkey and IsDown; ID is the only
            // where column.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["ID"] = "ID";
            result["UserCode"] = "UserCode";
            result["FullName"] = "FullName";
            result["Priority"] = "Priority";
            result["Shortcutkey"] = "Shortcutkey";
            result["AtypeProject"] = "AtypeProject";
            result["IsDown"] = "IsDown";
            return result;
        }
        internal Dictionary<Object, Object> POSPayTypeSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["ID"] = "ID";
            return result;
        }

        /// <summary>
        /// 前台界面列设置
        /// </summary>
        internal Dictionary<Object, Object> PosColumnConfigSyncFields()
        {
            // Five columns; the where map lists ID only, not ETypeID, PosID or ColumnName.
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["ID"] = "ID";
            result["ETypeID"] = "ETypeID";
            result["PosID"] = "PosID";
            result["ColumnName"] = "ColumnName";
            result["Display"] = "Display";
            return result;
        }
        internal Dictionary<Object, Object> PosColumnConfigSyncWhereFields()
        {
            Dictionary<Object, Object> result = new Dictionary<object, object>();
            result["ID"] = "ID";
            return result;
        }
        #endregion

    }
}
