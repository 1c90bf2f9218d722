/*
 * Caches the system option table as a name-to-value dictionary and exposes each option as a typed
 * property. Most flags compare the stored text with "1", so a missing key reads as false, while
 * some properties supply their own defaults. Lookups go through two private GetData<T> overloads
 * that log exceptions and fall back to default(T) or a given value. costway queries the service
 * directly when the cached dictionary has no usable costing value, and alipaysigntype is held in a
 * plain field outside the cache.
 */
using System;
using System.Collections.Generic;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosBLL
{
    public static class SysDataCache
    {
        private static ISysdataService sysdataService = AbstractDALFactory<ISysdataService>.ChooseFactory();

        /// <summary>
        /// 缓存财务选项信息
        /// </summary>
        private static CacheUtils<IDictionary<string, object>> utils = new CacheUtils<IDictionary<string, object>>(GetData, "SysData");

        /// <summary>
        /// Also serves as the cache's loader. Calling it directly queries the service again and
        /// bypasses the cache.
        /// </summary>
        public static IDictionary<string, object> GetData()
        {
            return sysdataService.GetData().DataTableToDictionary();
        }

        /// <summary>
        /// 缓存数据
        /// </summary>
        private static IDictionary<string, object> Data
        {
            get { return utils.Data; }
            
        }

        public static void InvalidateCache()
        {
            utils.InvalidateCache();
        }

        public static bool IsFreeItem
        {
            get { return GetData<string>("isfreeitem") == "1"; }
        }

        public static bool UserElectronWeigh
        {
            get { return GetData<string>("userelectronweigh") == "1"; }
        }

        public static bool IsTopPolicy
        {
            get { return GetData<string>("istoppolicy") == "1"; }
        }

        public static bool IsDownPolicy
        {
            get { return GetData<string>("isdownpolicy") == "1"; }
        }

        public static bool IsCombinePrice
        {
            get { return GetData<string>("iscombineprice") == "1"; }
        }

        public static bool IsUnifiedPriority
        {
            get { return GetData<string>("isunifiedpriority") == "1"; }
        }

        public static bool IsUseBCP
        {
            // Passing "0" as the default means a missing key or a lookup error both yield "0", so
            // the flag reads false.
            get { return GetData<string>("isusebcp","0") == "1"; }
        }
        
        public static bool mngserial
        {
            get { return GetData<string>("mngserial", "0") == "1"; }
        }
        public static bool serialrelation
        {
            get { return GetData<string>("serialrelation","0") == "1"; }
        }

        public static bool ifusegoodsnumber
        {
            get { return GetData<string>("ifusegoodsnumber", "0") == "1"; }
        }

        /// <summary>
        /// 是否使用有效期监控
        /// </summary>
        public static bool ifusevaliddate
        {
            get { return GetData<string>("ifusevaliddate") == "1"; }
        }

        /// <summary>
        /// 是否使用批号监控
        /// </summary>
        public static bool ifuseproducedate
        {
            get { return GetData<string>("ifuseproducedate") == "1"; }
        }

        /// <summary>
        /// 是否过期入库时提示禁止销售
        /// </summary>
        public static bool invalidgoodsforbidsale
        {
            get { return GetData<string>("invalidgoodsforbidsale") == "1"; }
        }

        /// <summary>
        /// 是否在不需审核情况下强制收货
        /// </summary>
        public static bool ForceAcceptAllot
        {
            get { return GetData<string>("forceacceptallot") == "1"; }
        }
        public static bool DoubleUnit
        {
            get { return GetData<string>("doubleunit") == "1"; }
        }

        public static bool newcardneedpassword
        {
            get { return GetData<string>("newcardneedpassword") == "1"; }
        }

        public static bool CalcMunitPrePriceByBaseWhenNone
        {
            get { return GetData<string>("calcmunitprepricebybasewhennone") == "1"; }
        }

        public static bool VipCardDoNotInput
        {
            get
            {
                // A missing or empty value reads as true. Otherwise only "0" gives true, so "1"
                // gives false.
                string val = GetData<string>("vipcarddonotinput");
                if (string.IsNullOrEmpty(val))
                    return true;
                else
                    return GetData<string>("vipcarddonotinput") == "0";
            }
        }

        public static bool usecouponbillbackall
        {
            get
            {
                return GetData<string>("usecouponbillbackall") == "1";
            }
        }
        public static int SaleSeniorPrice 
        { get 
            {
                // A missing value gives 1, and the neighbouring properties default to 3 and 8.
                // Non-numeric text makes Convert.ToInt32 throw to the caller.
                string val = GetData<string>("saleseniorprice");
                if (string.IsNullOrEmpty(val))
                    return 1;
                else
                    return Convert.ToInt32(val);
            } 
        }
        public static int SaleVipPrice
        {
            get
            {
                string val = GetData<string>("salevipprice");
                if (string.IsNullOrEmpty(val))
                    return 3;
                else
                    return Convert.ToInt32(val);
            }
        }
        public static int SalePrePrice
        {
            get
            {
                string val = GetData<string>("salepreprice");
                if (string.IsNullOrEmpty(val))
                    return 8;
                else
                    return Convert.ToInt32(val);
            }
        }

        /// <summary>
        /// Not backed by the cache: it starts null and holds whatever a caller last assigned.
        /// </summary>
        private static string _alipaysigntype;
        public static string alipaysigntype
        {
            get { return _alipaysigntype; }
            set { _alipaysigntype = value; }
        }

        //成本算法
        public static Enums.CostWay costway
        {
            get
            {
                // 从配置中读取
                string val = GetData<string>("costing");
                if (string.IsNullOrEmpty(val))
                {
                    // 若配置中无此项就从数据库查询
                    System.Data.DataTable dt = sysdataService.GetData();
                    bool ifhavecosting = false;
                    // Every row is scanned, so if several rows are named costing, the last one
                    // wins.
                    foreach (System.Data.DataRow row in dt.Rows)
                    {
                        if (row["subname"] != null && row["subname"].ToString() == "costing")
                        {
                            // A DBNull value becomes an empty string here, and Enum.Parse then
                            // throws ArgumentException.
                            val = (row["subvalue"] ?? string.Empty).ToString();
                            ifhavecosting = true;
                        }
                    }
                    if (!ifhavecosting)
                    {
                        throw new Exception("成本算法失效请重新同步数据！");
                    }
                }
                // Enum.Parse accepts either a member name or its numeric value written as text.
                return (Enums.CostWay)Enum.Parse(typeof(Enums.CostWay), val);
            }
        }

        /// <summary>
        /// The cast fails when the stored value is not a T, for example a boxed int read as string.
        /// That InvalidCastException is caught and logged, and default(T) is returned, which is
        /// null for string.
        /// </summary>
        private static T GetData<T>(string key)
        {
            object data;
            try
            {
                if (Data.TryGetValue(key, out data))
                {
                    return (T)data;
                }
            }
            catch (Exception exp)
            {
                Log.ErrorFormat("SysData系统数据异常:{0}", exp);
            }
            return default(T);
        }

        /// <summary>
        /// Same lookup, but returns defaultvalue both when the key is missing and when an exception
        /// is caught.
        /// </summary>
        private static T GetData<T>(string key, T defaultvalue)
        {
            try
            {
                object data;
                if (Data.TryGetValue(key, out data))
                {
                    return (T)data;
                }
            }
            catch (Exception exp)
            {
                Log.ErrorFormat("SysData系统数据异常:{0}", exp);
            }
            return defaultvalue;
        }

        /// <summary>
        /// 是否启用促销平台标志1启用
        /// </summary>
        public static bool usepostrans
        {
            get { return GetData<string>("usepostrans") == "1"; }
        }

        public static bool Postransautodraft
        {
            get { return GetData<string>("postransautodraft") == "1"; }
        }

    }
}
