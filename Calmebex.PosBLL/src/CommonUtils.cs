/*
 * Gathers static POS business operations, most of which pass straight through to a data-access
 * service held in one shared static field. Password change and check, the server POS version
 * lookup and the POS termination check work differently. Each of these builds a JsonData payload,
 * posts it to a path under MasterFormManager.ServiceUrl and interprets the returned string.
 * Password change falls back to the local data service when the web reply is empty. First-login
 * state is kept in a static property that CheckFisrtTime refreshes.
 */
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.PosDAL;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using LitJson;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using System.Text.RegularExpressions;
namespace Calmebex.PosBLL
{
    public static class CommonUtils
    {
        #region 密码重置、修改密码
        /// <summary>
        /// Created once, when the class is first used, from whatever
        /// AbstractDALFactory.ChooseFactory returns. Every method below that reads or writes
        /// through the local data layer shares this one instance.
        /// </summary>
        private static Calmebex.PosDAL.IDAL.ICommonUtilsService UtilsService = Calmebex.PosDAL.DALFactory.AbstractDALFactory<Calmebex.PosDAL.IDAL.ICommonUtilsService>.ChooseFactory();
        /// <summary>
        /// 修改密码和密码重置
        /// </summary>
        /// <param name="UserCode">用户编号</param>
        /// <param name="NewPWord">修改密码和密码重置（所传的新密码，0为初始状态）</param>
        /// <returns></returns>
        public static string ModifyPassWord(string UserCode, string database, string NewPWord)
        {
            // The keys UserCode, database and NewPassWord are the names the web method receives.
            // NewPWord is sent as given, not passed through GetMd5 as CheckPassWord does with its
            // password.
            JsonData parameterData = new JsonData();
            parameterData["UserCode"] = UserCode;
            parameterData["database"] = database;
            parameterData["NewPassWord"] = NewPWord;
            string Parameter = parameterData.ToJson();
            string result = Calmebex.AppUtils.InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/ModifyPassWord", Parameter);
            // Double quotes are stripped from the reply before testing it. A reply that is empty
            // after stripping, such as "" becoming empty, sends the change to the local data
            // service instead, and that call takes no database argument.
            if (result.Replace("\"", "")=="")//异常时调用局域网的
            {
                 return UtilsService.ModifyPassWord(UserCode, NewPWord);
            }
            else 
            {
                   // Any non-empty reply is returned without its quotes, e.g. "ok" in quotes comes
                   // back as ok.
                   return  result.Replace("\"", "");
            }
        }

        /// <summary>
        /// 验证传进来密码是否正确
        /// </summary>
        /// <param name="UserCode">用户编号</param>
        /// <param name="LocalPassWord">本地密码</param>
        /// <returns></returns>
        public static bool CheckPassWord(string UserCode,string database, string LocalPassWord)
        {
            JsonData parameterData = new JsonData();
            parameterData["UserCode"] = UserCode;
            parameterData["database"] = database;
            // The server receives the output of AppUtil.GetMd5, not the plain password.
            parameterData["LocalPassWord"] = AppUtils.AppUtil.GetMd5(LocalPassWord);
            string Parameter = parameterData.ToJson();
            string result = Calmebex.AppUtils.InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosLoginService.ajax/CheckPassWord", Parameter);
            bool passed;
            // Only a reply that parses as true after quote removal passes, e.g. "true" in quotes
            // gives true. An empty reply, false or any unparsable text gives false.
            return bool.TryParse(result.Replace("\"", ""), out passed) && passed;
        }
        #endregion 密码重置、修改密码

        #region 取本位货币
        /// <summary>
        /// Returns the data service's base-currency row as is; null or empty results are whatever
        /// that service gives.
        /// </summary>
        public static DataRow GetBaseCurrencyInfo()
        {
            return UtilsService.GetBaseCurrencyInfo();
        }
        #endregion

        #region 获取流水号最大值

        public static int GetBillCodeSeed()
        {
            PosFlowNoConfigModel model = new PosFlowNoConfigModel();
            // The model read from PosFlowNoConfig replaces the one just constructed, and only its
            // Prefix is adjusted before the query.
            model = PosFlowNoConfig.GetPosFlowNoConfig();

            // When a split sign is configured, it is removed from the prefix, e.g. prefix A-01
            // with sign - becomes A01. Without a sign, the prefix is used unchanged.
            if (!string.IsNullOrEmpty(PosFlowNoConfig.SplitSign))
            {
                model.Prefix = PosFlowNoConfig.GetPrefix().Replace(PosFlowNoConfig.SplitSign, "");
            }
            else
            {
                model.Prefix = PosFlowNoConfig.GetPrefix();
            }


            // IsDiy is passed alongside the adjusted model, and the seed returned is the data
            // service's result.
            return UtilsService.GetBillCodeSeed(PosFlowNoConfig.IsDiy, model);

        }

        public static int GetOtherBillCodeSeed(string BillType)
        {
              return  UtilsService.GetOtherBillCodeSeed(BillType);
        }
        /// <summary>
        /// Increment defaults to 1. BillType and Increment go to the data service, and its count is
        /// returned unchanged.
        /// </summary>
        public static int UpdateOtherBillCodeSeed(string BillType, int Increment = 1)
        {
             return  UtilsService.UpdateOtherBillCodeSeed(BillType,Increment);
        }
        #endregion 获取流水号最大值

        #region 结转现金头寸
        public static void CarryOverCashTotal()
        {
            UtilsService.CarryOverCashTotal();
        }


        #endregion 结转现金头寸

        #region 头寸是否已输入

        /// <summary>
        /// 头寸是否已输入
        /// </summary>
        /// <returns></returns>
        public static bool IsHasCashFlow()
        {
            return UtilsService.IsHasCashFlow();
        }

        #endregion 头寸是否已输入

        #region 头寸是否需要输入

        /// <summary>
        /// 头寸是否需要输入
        /// </summary>
        /// <returns></returns>
        public static bool IsNeedInMoney()
        {
            // The current user's EID from UserInfo is passed, so the answer depends on who is
            // logged in.
            return UtilsService.IsNeedInMoney(UserInfo.EID);
        }

        #endregion 头寸是否需要输入

        #region 取所有数据库

        public static DataTable GetAllDataBase()
        {
            return UtilsService.GetAllDataBase();
        }

        #endregion 取所有数据库

        #region 询问

        public static bool IsWebHostSep()
        {
            return UtilsService.IsWebHostSep();
        }

        #endregion 询问


        #region 备份数据库
        public static bool SaveBackUpFile(Dictionary<string, string> data)
        {
            return UtilsService.SaveBackUpFile(data);
        }
        #endregion

        #region 恢复数据库
        public static bool RestoreDataBase(Dictionary<string, string> data)
        {
            return UtilsService.RestoreDataBase(data);
        }
        #endregion

        #region 杀掉数据库进程

        public static void DelSqlProcess(string databaseName)
        {
            UtilsService.DelSqlProcess(databaseName);
        }

        #endregion

        #region 第一次登,没有设置门店信息
        /// <summary>
        /// Holds the result of the last CheckFisrtTime call. It stays false until that method runs
        /// or the property is set directly.
        /// </summary>
        public static bool IsFirstTime { get; set; }
        public static bool CheckFisrtTime()
        {
            // Refreshed from the data service on every call, so readers of IsFirstTime see the
            // same answer this call returns.
            IsFirstTime = UtilsService.CheckFisrtTime();
            return IsFirstTime;
        }
        #endregion



        #region 系统设置数据保存到数据库(Z端录入信息)
        public static bool SavePosZTInfo(PosZTInfoModel info)
        {
            return UtilsService.SavePosZTInfo(info);
        }
        #endregion

        #region 保存会员配置信息

        public static bool SaveVipCardConfigInfo(PosModel.VipCardConfigModel config)
        {
            return UtilsService.SaveVipCardConfigInfo(config);
        }

        #endregion

        #region 取会员配置信息

        public static PosModel.VipCardConfigModel GetVipCardConfigInfo()
        {
            return UtilsService.GetVipCardConfigInfo();
        }

        #endregion

        #region 获取服务器端POS版本
        public static JsonData GetVersionFromServerDB()
        {
            try
            {
                JsonData data = new JsonData();
                data["database"] = MasterFormManager.DataBase;
                // Posts the current database to CheckPosVersion with a Timeout of 30000. Any
                // exception in the request or in parsing is caught below and turns into null.
                HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams { Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/CheckPosVersion", MasterFormManager.ServiceUrl), MethodParams = data, Timeout = 30000 });
                // A failed request, a literal null reply and an empty array [] all give null.
                if (!result.Status)
                {
                    return null;
                }
                else if (result.Value != "null")
                {
                    Log.Info("CheckPosVersion" + result.Value);
                    if (result.Value != "[]")
                    {
                        // Every [ and ] is removed before parsing, so a one-element array such as
                        // [{...}] is read as its single object.
                        JsonData Value = JsonMapper.ToObject(Regex.Replace(result.Value, @"[\[\]]", ""));
                        return Value;
                    }
                    return null;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }


        }
          #endregion

        /// <summary>
        /// 检查pos狗（pos是否被终止）
        /// </summary>
        /// <returns></returns>
        public static bool PosDogValidate()
        {
            JsonData orderdata = new JsonData();

            // The payload identifies this POS by id, database and the MAC address from
            // ComputerInfo.
            orderdata["posid"] = MasterFormManager.PosId;
            orderdata["database"] = MasterFormManager.DataBase;
            orderdata["macaddress"] = ComputerInfo.GetMacAddress();


            // The Timeout here is 600000, far longer than the 30000 used by the version check.
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams { Address = string.Format("{0}{1}", MasterFormManager.ServiceUrl, "GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/PosDogValidate"), MethodParams = orderdata, Timeout = 600000 });
            // A reply is converted with Convert.ToBoolean, which throws on text other than true or
            // false. A failed request returns true, so an unreachable server gives the same result
            // as a passing check.
            if (result.Status)
            {
                return Convert.ToBoolean(result.Value);
            }
            else return true;

        }

        #region 保存电子秤配置信息

        public static bool SaveElecScaleConfigInfo(ElecScaleConfigModel config)
        {
            return UtilsService.SaveElecScaleConfigInfo(config);
        }

        #endregion

        #region 取电子秤配置信息

        public static ElecScaleConfigModel GetElecScaleConfigInfo()
        {
            return UtilsService.GetElecScaleConfigInfo();
        }

        #endregion

        #region 获取scan配置

        public static int GetBarcodeInputType()
        {
            return UtilsService.GetBarcodeInputType();
        }

        #endregion

        #region 保存scan配置

        /// <summary>
        /// Counterpart of GetBarcodeInputType; the int is stored by the data service as given.
        /// </summary>
        public static bool SaveBarcodeInputType(int value)
        {
            return UtilsService.SaveBarcodeInputType(value);
        }

        #endregion

    }

}
