/*
 * Keeps a catalog of the server tables a POS downloads. Each entry pairs the server-side table
 * name with a short description and the name of the local table it is stored in.
 * GetPosDataModelList builds the full catalog of 36 entries in a fixed order. Local names match
 * server names except for LoginUser and Employee, which both get a "Pos"-prefixed local name.
 */
using System;
using System.Collections.Generic;

namespace Calmebex.PosDataDown
{
    /// <summary>
    /// Marked Serializable so instances can pass through standard .NET serialization along with
    /// their three string fields.
    /// </summary>
    [Serializable]
    public class PosDataModel
    {
        /// <summary>
        /// Backing fields; GetPosDataModelList sets them directly in its object initializers, which
        /// is possible because that code is inside the class.
        /// </summary>
        private string tablename;
        /// <summary>
        /// 服务端获取数据表名称
        /// </summary>
        public string TableName
        {
            get { return tablename; }
            set { tablename = value; }
        }
        private string tableremark;
        /// <summary>
        /// 表格备注
        /// </summary>
        public string TableRemark
        {
            get { return tableremark; }
            set { tableremark = value; }
        }
        private string localtablename;
        /// <summary>
        /// 本地表名-本地创建
        /// </summary>
        public string LocalTableName
        {
            get { return localtablename; }
            set { localtablename = value; }
        }
        /// <summary>
        /// Returns a new list on each call, so a caller can change its copy without affecting other
        /// callers. Of these names, only the twelve handled by PosDataDowload.ToDataTable can be
        /// turned into a DataTable by that path.
        /// </summary>
        public static System.Collections.Generic.IList<PosDataModel> GetPosDataModelList()
        {
            System.Collections.Generic.IList<PosDataModel> list = new System.Collections.Generic.List<PosDataModel>();
            // Local name "PosLoginUser" matches what DownLoadTable produces when it prefixes "Pos"
            // to "LoginUser" before syncing.
            list.Add(new PosDataModel() { tablename = "LoginUser", tableremark = "操作员信息", localtablename = "PosLoginUser" });
            // The local name "PosSaleEmployee" differs from the server name, and "Employee" is not
            // one of the names ToDataTable handles.
            list.Add(new PosDataModel() { tablename = "Employee", tableremark = "业务员信息", localtablename = "PosSaleEmployee" });
            list.Add(new PosDataModel() { tablename = "DigitConfiguration", tableremark = "小数点配置信息", localtablename = "DigitConfiguration" });
            list.Add(new PosDataModel() { tablename = "POSPtypeShortCutConfig", tableremark = "商品快捷键信息", localtablename = "POSPtypeShortCutConfig" });
            list.Add(new PosDataModel() { tablename = "Ac_Currency", tableremark = "币种信息", localtablename = "Ac_Currency" });
            list.Add(new PosDataModel() { tablename = "Ac_Items", tableremark = "科目信息", localtablename = "Ac_Items" });
            list.Add(new PosDataModel() { tablename = "PosFlowNoConfig", tableremark = "POS流水号配置信息", localtablename = "PosFlowNoConfig" });
            list.Add(new PosDataModel() { tablename = "PosFlowNoPrefix", tableremark = "POS流水号前缀配置信息", localtablename = "PosFlowNoPrefix" });
            list.Add(new PosDataModel() { tablename = "PType_Units_Ext", tableremark = "商品单位扩展信息", localtablename = "PType_Units_Ext" });
            list.Add(new PosDataModel() { tablename = "Sysdata", tableremark = "系统账套信息", localtablename = "Sysdata" });
            list.Add(new PosDataModel() { tablename = "Ptype", tableremark = "商品信息", localtablename = "Ptype" });
            list.Add(new PosDataModel() { tablename = "CustomReferenceValue", tableremark = "自由项组合项信息", localtablename = "CustomReferenceValue" });
            list.Add(new PosDataModel() { tablename = "xw_SelfData", tableremark = "自由项数据", localtablename = "xw_SelfData" });
            list.Add(new PosDataModel() { tablename = "xw_SelfDataType", tableremark = "自由项基本项类型信息", localtablename = "xw_SelfDataType" });
            list.Add(new PosDataModel() { tablename = "Ptype_Price", tableremark = "商品物价信息", localtablename = "Ptype_Price" });
            list.Add(new PosDataModel() { tablename = "Ptype_STypePrice", tableremark = "分支机构物价信息", localtablename = "Ptype_STypePrice" });

            // Server name matches the DownModel.PriceBillIndex type that ToDataTable selects for
            // "PriceBillIndex".
            list.Add(new PosDataModel() { tablename = "PriceBillIndex", tableremark = "价格表档案", localtablename = "PriceBillIndex" });
            list.Add(new PosDataModel() { tablename = "PriceDetail", tableremark = "价格档案明细", localtablename = "PriceDetail" });
            list.Add(new PosDataModel() { tablename = "PriceRule_Detail_KConfig", tableremark = "取价规则对应仓库", localtablename = "PriceRule_Detail_KConfig" });
            list.Add(new PosDataModel() { tablename = "PriceRule", tableremark = "取价规则", localtablename = "PriceRule" });
            list.Add(new PosDataModel() { tablename = "PriceRule_Detail_EConfig", tableremark = "取价规则对应职员", localtablename = "PriceRule_Detail_EConfig" });
            list.Add(new PosDataModel() { tablename = "PriceRule_Detail_VipConfig", tableremark = "取价规则对应会员卡类型", localtablename = "PriceRule_Detail_VipConfig" });
            list.Add(new PosDataModel() { tablename = "PromoRule_Detail_KConfig", tableremark = "促销对应仓库", localtablename = "PromoRule_Detail_KConfig" });
            list.Add(new PosDataModel() { tablename = "PromoRule", tableremark = "促销规则", localtablename = "PromoRule" });
            list.Add(new PosDataModel() { tablename = "PromoRule_Detail_EConfig", tableremark = "促销对应职员", localtablename = "PromoRule_Detail_EConfig" });
            list.Add(new PosDataModel() { tablename = "PromoRule_Detail_PConfig", tableremark = "促销对应商品", localtablename = "PromoRule_Detail_PConfig" });
            list.Add(new PosDataModel() { tablename = "PromoRule_Detail_VipConfig", tableremark = "促销对应会员卡类型", localtablename = "PromoRule_Detail_VipConfig" });
            list.Add(new PosDataModel() { tablename = "PromoRule_Detail_PromotConfig", tableremark = "促销方式配置", localtablename = "PromoRule_Detail_PromotConfig" });
            list.Add(new PosDataModel() { tablename = "WeighBeamConfig", tableremark = "电子秤配置", localtablename = "WeighBeamConfig" });
            // Both PriceRulePriority variants contain "PriceRulePriority", so AddSyncModel gives
            // them that base name's sync field and where-field lists.
            list.Add(new PosDataModel() { tablename = "PriceRulePriority_P", tableremark = "价格规则优先级所有分支机构同一排", localtablename = "PriceRulePriority_P" });
            list.Add(new PosDataModel() { tablename = "PriceRulePriority_S", tableremark = "价格规则本分支机构数据", localtablename = "PriceRulePriority_S" });

            // These three barcode tables are synced under their server names, since each local
            // name is the same as its server name.
            list.Add(new PosDataModel() { tablename = "PType_EntryCode", tableremark = "条码信息", localtablename = "PType_EntryCode" });
            list.Add(new PosDataModel() { tablename = "PType_Units_EntryCode_Ext", tableremark = "商品多单位多条码", localtablename = "PType_Units_EntryCode_Ext" });
            list.Add(new PosDataModel() { tablename = "PType_EntryCode_Ext", tableremark = "商品多条码", localtablename = "PType_EntryCode_Ext" });
            list.Add(new PosDataModel() { tablename = "GoodsStocks", tableremark = "商品库存成本", localtablename = "GoodsStocks" });

            // Last entry; the list order here is the order callers receive.
            list.Add(new PosDataModel() { tablename = "POSPayType", tableremark = "结算方式", localtablename = "POSPayType" });
            return list;
        }
    }
}
