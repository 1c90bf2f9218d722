/*
 * Pulls POS data from the server and writes it into the local store. DownLoadTable walks the given
 * table messages: GetTable posts each cache key to the PosGetTable service, ToDataTable picks a
 * model type by table name, and ToTb deserializes the JSON into a DataTable. That table is wrapped
 * in a SyncModel with field lists from the shared helper and handed to SyncModelManager. After the
 * loop a fixed sequence of single-purpose downloads runs, each posting a small JSON body built
 * from MasterFormManager.DataBase and PosId. All methods are static, and the only state they share
 * is the helper instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosModel;
using Calmebex.PosBLL;
using System.Diagnostics;
using Calmebex.AppUtils;
using LitJson;
using System.Threading;
using Newtonsoft.Json;
using Calmebex.AppUtils.Logging;
namespace Calmebex.PosDataDown
{
    public class PosDataDowload
    {
        /// <summary>
        /// Shared by every download; it gives the sync field list and the where-field list for a
        /// table name, and both lists end up in the SyncModel.
        /// </summary>
        private static DownLoadDataHelper helper = new DownLoadDataHelper();

        public int PageSize { get; set; }

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="listtablemsg"></param>
        public static void DownLoadTable(List<TableMsg> listtablemsg)
        {

            // Tables are handled one at a time, and each one is fetched and synced before the next
            // starts.
            listtablemsg.ForEach(msg =>
            {
                // GetTable runs outside the try below, so a failed request or bad JSON that throws
                // inside it ends the whole loop and skips the config downloads that follow.
                DataTable dt = GetTable(msg.CacheKey, msg.tableName);
                // A null table means the request failed, the name has no entry in ToDataTable, or
                // the JSON was null; the table is then skipped with no log entry.
                if (dt != null)
                {
                    try
                    {
                        // The rename happens after GetTable has already used "LoginUser" to pick
                        // the PosLoginUser model type, so it only changes the sync target and the
                        // helper lookups. It also changes the caller's TableMsg, which afterwards
                        // holds "PosLoginUser".
                        if (msg.tableName == "LoginUser")
                        {
                            msg.tableName = "Pos" + msg.tableName;
                        }
                        SyncModel syncmodel = new SyncModel()
                        {
                            Dt = dt,
                            TableName = msg.tableName,
                            SyncFields = helper.GetSyncFields(msg.tableName),
                            SyncWhereFields = helper.GetSyncWhereFields(msg.tableName)
                        };
                        SysncPosData(syncmodel);
                    }
                    catch (Exception)
                    {
                        // A sync failure for one table is written only to debug output, and the
                        // loop goes on with the next table.
                        Debug.WriteLine("报错的表：" + msg.tableName + "  表大小:" + msg.TableSize);
                    }

                }

            });

            // These run in this fixed order after all tables are done. All of them except
            // DownPosMonthEndConfig catch their own exceptions, and that method makes its service
            // call outside its try, so an exception there ends DownLoadTable.
            DownLoadElectronicScaleConfig();
            DowmPosConfig();
            DownPayConfig();
            DownStcoks();
            DownBTypes();
            DownPosMonthEndConfig();
            Debug.WriteLine("卧槽,下载完了");
            
        }
        /// <summary>
        /// 下载表格数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static DataTable GetTable(string key, string tableName)
        {
            JsonData postdata = new JsonData();
            // The "key" field is the same fixed string for every request; only "tablename"
            // changes, and it carries the message's cache key, not its table name.
            postdata["key"] = "11+PType_Units_Ext";
            postdata["tablename"] = key;

            HttpRequestResult<string, string> fileresult = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
            {
                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosDataDowLoadservice.ajax/PosGetTable", MasterFormManager.ServiceUrl),
                Timeout = 500000,
                MethodParams = postdata
            });
            // Any failed status gives null, and DownLoadTable reads that as "skip this table".
            if (fileresult.Status)
            {
                return ToDataTable(fileresult.Value, tableName);
            }
            else return null;
        }
        /// <summary>
        /// Maps a server table name to the model type used to deserialize it. Only the twelve names
        /// below are matched; any other name, for example "Employee", returns null without parsing,
        /// and DownLoadTable then skips that table.
        /// </summary>
        public static DataTable ToDataTable(string json, string tableName)
        {
            if (tableName == "Ptype") { return ToTb<DownModel.Ptype>(json); }
            else if (tableName == "Ac_Currency") { return ToTb<DownModel.Ac_Currency>(json); }
            else if (tableName == "Ac_Items") { return ToTb<DownModel.Ac_Items>(json); }
            else if (tableName == "PosFlowNoConfig") { return ToTb<PosModel.PosFlowNoConfig>(json); }
            else if (tableName == "PosFlowNoPrefix") { return ToTb<PosModel.PosFlowNoPrefix>(json); }
            else if (tableName == "LoginUser") { return ToTb<DownModel.PosLoginUser>(json); }
            else if (tableName == "DigitConfiguration") { return ToTb<DownModel.DigitConfiguration>(json); }
            else if (tableName == "PType_Units_Ext") { return ToTb<DownModel.PType_Units_Ext>(json); }
            else if (tableName == "Sysdata") { return ToTb<DownModel.Sysdata>(json); }
            else if (tableName == "Ptype_Price") { return ToTb<DownModel.Ptype_Price>(json); }
            else if (tableName == "Ptype_STypePrice") { return ToTb<DownModel.Ptype_STypePrice>(json); }
            else if (tableName == "PriceBillIndex") { return ToTb<DownModel.PriceBillIndex>(json); }
            else return null;
        }
        /// <summary>
        /// Deserializes a JSON array into a List of T and converts it to a DataTable. A JSON
        /// literal null gives a null list and so a null table. Malformed JSON throws from
        /// Newtonsoft and is not caught here.
        /// </summary>
        public static DataTable ToTb<T>(string json) where T : class,new()
        {
            List<T> list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<T>>(json);
            if (list != null)
            {
                DataTable dt = ModelConvertHelper<T>.ListToDataTable(list);
                return dt;
            }
            else return null;
        }
        /// <summary>
        /// Every sync in this class goes through this wrapper to SyncModelManager.
        /// </summary>
        private static void SysncPosData(SyncModel syncmodel)
        {
            SyncModelManager.SysncPosData(syncmodel);
        }
        /// <summary>
        /// Fetches this POS's configuration, applies it in memory through SetPosConfig, and then
        /// stores it as a one-row PosConfigInfo table. Because the in-memory update comes first, it
        /// stays in effect even if the local sync after it fails.
        /// </summary>
        private static void DowmPosConfig()
        {
            try
            {

                string _data = "{\"database\":\"" + MasterFormManager.DataBase + "\",\"PosID\":\"" + MasterFormManager.PosId.ToString() + "\"}";
                PosConfigInfoMD PosConfigInfo = JsonMapper.ToObject<PosConfigInfoMD>
                    (InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/GetPosCofigInfo", _data));
                Calmebex.PosBLL.PosConfigInfo.SetPosConfig(PosConfigInfo);

                List<PosConfigInfoMD> listPosConfigInfoMD = new List<PosConfigInfoMD>();
                listPosConfigInfoMD.Add(PosConfigInfo);
                // Wrapping the single object in a list lets the same list-to-table conversion and
                // sync path be used as for multi-row tables.
                DataTable dt = StringHelper.ConvertToDataTable(listPosConfigInfoMD);
                SyncModel syncmodel = AddSyncModel(dt, "PosConfigInfo", "");
                SysncPosData(syncmodel);
            }
            catch (Exception ee)
            {
                Log.Error("posconfig信息数据下载同步失败！");
                Log.Error(ee);
            }
        }
        /// <summary>
        /// Builds a SyncModel and fills in the field lists by table name. Names that contain
        /// "PosIsUpdateData" get no field lists. Any name containing "PriceRulePriority" uses that
        /// base name's lists; for example "PriceRulePriority_S" looks up "PriceRulePriority", while
        /// "Stock" looks up "Stock". Every caller in this class passes an empty updateTime.
        /// </summary>
        private static SyncModel AddSyncModel(DataTable dt, string tableName, string updateTime)
        {
            SyncModel syncmodel = new SyncModel();
            syncmodel.Dt = dt;
            syncmodel.TableName = tableName;
            syncmodel.UpdateTime = updateTime;
            if (tableName.IndexOf("PosIsUpdateData") < 0)
            {
                if (syncmodel.TableName.IndexOf("PriceRulePriority") >= 0)
                {
                    syncmodel.SyncFields = helper.GetSyncFields("PriceRulePriority");
                    syncmodel.SyncWhereFields = helper.GetSyncWhereFields("PriceRulePriority");
                }
                else
                {
                    syncmodel.SyncFields = helper.GetSyncFields(tableName);
                    syncmodel.SyncWhereFields = helper.GetSyncWhereFields(tableName);
                }
            }
            return syncmodel;
        }
        /// <summary>
        /// Reads the pay settings for this POS and writes keys only; nothing is synced to a local
        /// table. PayType "1" stores the public and private key pair, "2" stores the AppID, and any
        /// other type is ignored. Errors go only to the console.
        /// </summary>
        private static void DownPayConfig()
        {
            string _data;
            string result;
            try
            {
                _data = "{\"database\":\"" + MasterFormManager.DataBase + "\",\"id\":\"" + MasterFormManager.PosId + "\"}";
                result = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosPay.ajax/GetPosPayMsg", _data);
                List<PosPayEntity> li = JsonConvert.DeserializeObject<List<PosPayEntity>>(result);
                // A null deserialization result, such as a JSON null response, ends the method
                // quietly.
                if (li == null) return;
                li.ForEach(a =>
                {
                    if (a.PayType == "1")
                    {
                        PayConfigInfoManager.WriteAliPayKey(a.KeyWordPublic, a.KeyWord);
                    }
                    if (a.PayType == "2")
                    {
                        PayConfigInfoManager.WriteWxPayInfo(a.AppID);
                    }
                });
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Downloads the stock list for this POS and syncs it into the local Stock table.
        /// </summary>
        private static void DownStcoks()
        {
            try
            {
                string _data = "{\"database\":\"" + MasterFormManager.DataBase + "\",\"posid\":\"" + MasterFormManager.PosId + "\"}";
                List<Stock> stock = LitJson.JsonMapper.ToObject<List<Stock>>
                    (InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/GetStockWithPosStype", _data));
                // A null or empty list returns before any SyncModel is built, so no sync call is
                // made for Stock in that case.
                if (stock == null || stock.Count == 0) return;
                else
                {
                    DataTable dt = StringHelper.ConvertToDataTable(stock);
                    SyncModel syncmodel = AddSyncModel(dt, "Stock", "");
                    SysncPosData(syncmodel);
                }

            }
            catch (Exception ee)
            {
                Log.Error("仓库信息数据表下载同步失败！");
                Log.Error(ee);
            }
        }
        /// <summary>
        /// Same pattern as DownStcoks, for the BType list: an empty or null result skips the sync,
        /// and errors are logged.
        /// </summary>
        private static void DownBTypes()
        {
            try
            {
                string _data = "{\"database\":\"" + MasterFormManager.DataBase + "\",\"posid\":\"" + MasterFormManager.PosId + "\"}";
                List<BType> BTypes = LitJson.JsonMapper.ToObject<List<BType>>
                    (InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/GetBTypes", _data));
                if (BTypes == null || BTypes.Count == 0) return;
                else
                {
                    DataTable dt = StringHelper.ConvertToDataTable(BTypes);
                    SyncModel syncmodel = AddSyncModel(dt, "BType", "");
                    SysncPosData(syncmodel);
                }
            }
            catch (Exception ee)
            {
                Log.Error("客户信息数据表下载同步失败！");
                Log.Error(ee);
            }
        }
        /// <summary>
        /// Downloads the month-end settings. Its service call is outside the try, so a request
        /// exception goes up to DownLoadTable; only the parsing and syncing are caught.
        /// </summary>
        private static void DownPosMonthEndConfig()
        {
            string _data = "{\"database\":\"" + MasterFormManager.DataBase + "\",\"posid\":\"" + MasterFormManager.PosId + "\"}";
            string result = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/GetPosMonthEndConfiges", _data);
            // Responses shorter than two characters are ignored, because the Substring below needs
            // at least two characters to cut off.
            if (string.IsNullOrEmpty(result) || result.Length < 2) { return; }
            else
            {
                try
                {
                    // The response is treated as a quoted JSON string with escaped quotes. For a
                    // reply of "\"[{...}]\"", removing every backslash gives "[{...}]" still in
                    // its outer quotes, and the Substring then drops the first and last character
                    // to leave [{...}].
                    result = result.Replace("\\", "");
                    result = result.Substring(1, result.Length - 2);
                    List<PosMonthEndConfig> pmons = LitJson.JsonMapper.ToObject<List<PosMonthEndConfig>>(result);
                    // An empty or null list returns without a sync, the same as DownStcoks.
                    if (pmons == null || pmons.Count == 0) return;
                    DataTable dt = StringHelper.ConvertToDataTable(pmons);
                    SyncModel syncmodel = AddSyncModel(dt, "PosMonthEndConfig", "");
                    SysncPosData(syncmodel);
                }
                catch (Exception ee)
                {
                    Log.Error("结账日期数据同步失败！");
                    Log.Error(ee);
                }
            }
        }

        /// <summary>
        /// 下载电子秤配置
        /// </summary>
        private static void DownLoadElectronicScaleConfig()
        {
            // Unlike the stock and BType downloads, this one always syncs, even when nothing comes
            // back.
            try
            {
                string _data = "{\"database\":\"" + MasterFormManager.DataBase + "\",\"PosID\":\"" + MasterFormManager.PosId.ToString() + "\"}";
                string responseStr = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/GetElectronicScaleConfig", _data);
                var list = JsonMapper.ToObject<List<ElectronicScaleInterfaceConfigModel>>(responseStr);
                // If the conversion gives null, an empty DataTable is synced instead, so SyncModel
                // never carries a null table from here.
                DataTable table = StringHelper.ConvertToDataTable(list) ?? new DataTable();
                SyncModel syncmodel = AddSyncModel(table, "ElectronicScaleInterfaceConfig", "");
                SysncPosData(syncmodel);
            }
            catch (Exception ee)
            {
                Log.Error("电子秤配置信息数据下载同步失败！");
                Log.Error(ee);
            }
        }
    }
    /// <summary>
    /// Deserialization target for the GetPosPayMsg response. DownPayConfig reads only PayType,
    /// AppID, KeyWord and KeyWordPublic.
    /// </summary>
    class PosPayEntity
    {
        public string AppID { get; set; }
        public string PosID { get; set; }
        public string KeyWord { get; set; }
        public string KeyWordPublic { get; set; }
        public string FullName { get; set; }
        public string PayType { get; set; }
        public string StypeID { get; set; }
        public string Comment { get; set; }
    }
}
