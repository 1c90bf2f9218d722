/*
 * Holds process-wide static settings for UI controls, grids, buttons, printing, logging and client
 * caches. The static constructor reads them from app settings when the type is first used, and
 * static properties can change them afterwards. Many setters write to a private field and also to
 * the shared ClientSettings hash, so the two copies stay in step. A client cache key must be
 * registered with RegisterClientCacheProvider before InvalidateClientCache accepts it. Each
 * invalidation raises that key's counter in ClientCacheVersions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using System.Data;
using System.Web;
using Galbenia.Data.Configuration;
using Galbenia.Web.Script.Serialization;
using Galbenia.Utility;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// The private constructor blocks instances, so all state here is static and shared by every
    /// caller in the process.
    /// </summary>
    public sealed class Settings
    {
        ///<summary>
        /// 客户端网络请求超时时间 (毫秒). 0=使用系统默认值
        ///</summary>
        private static int defaultWebRequestTimeout = 0;

        /// <summary>
        /// 小数精度(精度是不带小数点的整数总位数)
        /// </summary>
        private static int decimalPrecision = 14;

        /// <summary>
        /// 小数位数
        /// </summary>
        private static int decimalScale = 4;

        /// <summary>
        /// 整数位数
        /// </summary>
        private static int decimalIntDigits = 0;

        private static HAlign gridColumnDefaultHeaderAlign = HAlign.Left;

        /// <summary>
        /// Holds the string that HtmlTextWriter.HAlignToString gives for the header alignment. Only
        /// the GridColumnDefaultHeaderAlign setter fills it, so it stays null until that setter
        /// runs.
        /// </summary>
        private static string gridColumnDefaultHeaderAlignCache = null;

        private static string gridRowNoColumnCaption = "行号";

        private static string okButtonText = "确定";
        private static string closeButtonText = "关闭";
        private static string cancelButtonText = "取消";
        private static bool buttonAutoWidth = false;

        /// <summary>
        /// Mirrored setters write their values here under the keys they use. The defaults assigned
        /// to the fields above never appear here on their own, so a key exists only after its
        /// setter runs. readonly fixes only the reference; the contents keep changing.
        /// </summary>
        internal static readonly IHashObject ClientSettings = new HashObject();

        private static string gotoPageButtonText = null;

        /// <summary>
        /// CPrint组件最低支持版本号
        /// </summary>
        private static string requiredCPrintVersion = null;

        /// <summary>
        /// CPrint组件使用的数据文件夹名
        /// </summary>
        private static string cPrintDataDirName = null;

        /// <summary>
        /// 执行客户端打印程序时是否不使用IE打开系统默认网页
        /// </summary>
        private static bool cPrintExecuteNotUseIEDialog = false;

        private static string editFilterChars = null;
        private static object defaultSelectorValue = null;
        private static int maxMDIPageCount = 20;

        private static bool gridPagerDefaultShowRefreshButton = false;

        // 栏位是否默认可调整宽度
        private static bool gridDefaultAllowResize = false;
        private static bool gridDefaultAllowCopy = false;
        private static bool gridDefaultAutoPagerPageSize = false;

        private static string logModuleConnectionString = null;
        private static bool dbPagerDataSourceDefaultUseMemorySort = false;

        private static string clientWidthContextName = null;
        private static string clientHeightContextName = null;

        private static IReportInit reportInit;
        private static IDbHelperCreator dbHelperCreator;

        /// <summary>
        /// Guards the lazy creation of both cache dictionaries and every insert into
        /// clientCacheProviders.
        /// </summary>
        private static object registerLock = new object();
        /// <summary>
        /// Both dictionaries stay null until the first provider is registered.
        /// </summary>
        private static IDictionary<string, IClientCacheProvider> clientCacheProviders;
        private static IDictionary<string, int> clientCacheVersions;

        /// <summary>
        /// Set only in the static constructor and fixed after type initialization.
        /// </summary>
        internal static readonly bool DisableErrorAlert;

        static Settings()
        {
            DisableErrorAlert = Configuration.AppSettings.GetBool("Galbenia.DisableErrorAlert");

            // This local hides the field. Only a positive value goes through the property, so only
            // then does ClientSettings get the key. For example, 30000 sets the field and
            // ClientSettings["defaultWebRequestTimeout"] to 30000, while 0 or a negative value
            // leaves the field at 0 and writes no key.
            int defaultWebRequestTimeout = Configuration.AppSettings.GetInt("Galbenia.DefaultWebRequestTimeout");
            if (defaultWebRequestTimeout > 0)
            {
                DefaultWebRequestTimeout = defaultWebRequestTimeout;
            }

            bool value;
            // GetConfig returns false for a missing key, so UseGalbeniaReport keeps its default of
            // false; a present key always overrides it.
            if (GetConfig("Galbenia.UseGalbeniaReport", out value))
            {
                UseGalbeniaReport = value;
            }

            // The value goes through the property so ClientSettings is updated too. A key present
            // with any text other than "true" still writes false there.
            if (GetConfig("Galbenia.CPrintExecuteNotUseIEDialog", out value))
            {
                CPrintExecuteNotUseIEDialog = value;
            }

            // Both hash keys are written only when the key is present and equal to "true".
            // Otherwise neither antiHijack nor antiHijackHint exists in ClientSettings.
            if (GetConfig("Galbenia.AntiHijack", out value) && value)
            {
                ClientSettings["antiHijack"] = true;

                // 劫机警告
                ClientSettings["antiHijackHint"] = Configuration.AppSettings.GetString("Galbenia.AntiHijackHint");
            }

            // Runs once, after all the configuration reads above.
            Script.UI.CorrelativeActionConfig.Register();
        }

        /// <summary>
        /// The return value says whether the key held a non-empty value; value says whether that
        /// text is "true", ignoring case. For example, "TRUE" returns true with value true, "1"
        /// returns true with value false, and a missing or empty key returns false with value
        /// false.
        /// </summary>
        private static bool GetConfig(string key, out bool value)
        {
            value = false;
            string config = Configuration.AppSettings.GetString(key);
            if (!string.IsNullOrEmpty(config))
            {
                value = string.Equals(config, "true", StringComparison.OrdinalIgnoreCase);
                return true;
            }
            return false;
        }

        private Settings()
        {
        }

        /// <summary>
        /// A value of 0 means the system default is used. The setter also copies the value into
        /// ClientSettings.
        /// </summary>
        public static int DefaultWebRequestTimeout
        {
            get { return defaultWebRequestTimeout; }
            set 
            {
                defaultWebRequestTimeout = value;
                ClientSettings["defaultWebRequestTimeout"] = value;
            }
        }

        public static IReportInit ReportInit
        {
            get { return Settings.reportInit; }
            set { Settings.reportInit = value; }
        }

        public static IDbHelperCreator DbHelperCreator
        {
            get { return Settings.dbHelperCreator; }
            set { Settings.dbHelperCreator = value; }
        }

        public static int DecimalPrecision
        {
            get { return Settings.decimalPrecision; }
            set { Settings.decimalPrecision = value; }
        }

        public static int DecimalScale
        {
            get { return Settings.decimalScale; }
            set { Settings.decimalScale = value; }
        }

        public static int DecimalIntDigits
        {
            get { return Settings.decimalIntDigits; }
            set { Settings.decimalIntDigits = value; }
        }

        /// <summary>
        /// An explicit DecimalIntDigits above zero wins. Otherwise the result is precision minus
        /// scale, clamped at zero. With the defaults 14 and 4 it gives 10; with precision 4 and
        /// scale 6 it gives 0.
        /// </summary>
        internal static int MaxIntLength
        {
            get
            {
                if (decimalIntDigits > 0)
                {
                    return decimalIntDigits;
                }

                int n = DecimalPrecision - DecimalScale;
                return n > 0 ? n : 0;
            }
        }

        public static string GridRowNoColumnCaption
        {
            get { return Settings.gridRowNoColumnCaption; }
            set { Settings.gridRowNoColumnCaption = value; }
        }

        /// <summary>
        /// The setter converts the alignment to text once, so code reading
        /// GridColumnDefaultHeaderAlignCache does not repeat the conversion.
        /// </summary>
        public static HAlign GridColumnDefaultHeaderAlign
        {
            get { return Settings.gridColumnDefaultHeaderAlign; }
            set 
            {
                Settings.gridColumnDefaultHeaderAlign = value;
                Settings.gridColumnDefaultHeaderAlignCache = HtmlTextWriter.HAlignToString(value);
            }
        }

        internal static string GridColumnDefaultHeaderAlignCache
        {
            get { return gridColumnDefaultHeaderAlignCache; }
        }

        public static bool GridPagerDefaultShowRefreshButton
        {
            get { return gridPagerDefaultShowRefreshButton; }
            set 
            {
                gridPagerDefaultShowRefreshButton = value; 
                ClientSettings["gridPagerDefaultShowRefreshButton"] = value;
            }
        }

        public static bool GridDefaultAllowCopy
        {
            get { return Settings.gridDefaultAllowCopy; }
            set
            {
                Settings.gridDefaultAllowCopy = value;
                ClientSettings["gridDefaultAllowCopy"] = value;
            }
        }

        public static bool GridDefaultAllowResize
        {
            get { return Settings.gridDefaultAllowResize; }
            set
            {
                Settings.gridDefaultAllowResize = value;
                ClientSettings["gridDefaultAllowResize"] = value;
            }
        }

        /// <summary>
        /// Unlike the grid settings around it, this value is kept server-side only and is not
        /// written to ClientSettings.
        /// </summary>
        public static bool GridDefaultAutoPagerPageSize
        {
            get { return Settings.gridDefaultAutoPagerPageSize; }
            set
            {
                Settings.gridDefaultAutoPagerPageSize = value;
            }
        }

        /// <summary>
        /// The button auto-width flag and the three button texts below are kept only in fields,
        /// with no ClientSettings copy.
        /// </summary>
        public static bool ButtonAutoWidth
        {
            get { return Settings.buttonAutoWidth; }
            set { Settings.buttonAutoWidth = value; }
        }

        public static string OkButtonText
        {
            get { return okButtonText; }
            set { okButtonText = value; }
        }

        public static string CloseButtonText
        {
            get { return closeButtonText; }
            set { closeButtonText = value; }
        }

        public static string CancelButtonText
        {
            get { return cancelButtonText; }
            set { cancelButtonText = value; }
        }

        public static string EditFilterChars
        {
            get { return editFilterChars; }
            set
            {
                editFilterChars = value;
                ClientSettings["editFilterChars"] = value;
            }
        }

        /// <summary>
        /// The object is stored as given, in the hash first and then in the field.
        /// </summary>
        public static object DefaultSelectorValue
        {
            get { return defaultSelectorValue; }
            set 
            { 
                Settings.ClientSettings["defaultSelectorValue"] = value;
                Settings.defaultSelectorValue = value;
            }
        }

        public static string GotoPageButtonText
        {
            get { return Settings.gotoPageButtonText; }
            set 
            {
                gotoPageButtonText = value;
                ClientSettings["gotoPageButtonText"] = value;
            }
        }

        public static string RequiredCPrintVersion
        {
            get { return Settings.requiredCPrintVersion; }
            set 
            {
                Settings.requiredCPrintVersion = value;
                ClientSettings["requiredCPrintVersion"] = value;
            }
        }

        public static string CPrintDataDirName
        {
            get { return Settings.cPrintDataDirName; }
            set 
            {
                Settings.cPrintDataDirName = value;
                // The CPrint keys use the property's own casing rather than the camelCase keys
                // used elsewhere.
                ClientSettings["CPrintDataDirName"] = value;
            }
        }

        public static bool CPrintExecuteNotUseIEDialog
        {
            get { return Settings.cPrintExecuteNotUseIEDialog; }
            set 
            {
                Settings.cPrintExecuteNotUseIEDialog = value;
                ClientSettings["CPrintExecuteNotUseIEDialog"] = value;
            }
        }

        /// <summary>
        /// The default of 20 reaches ClientSettings only after this setter has been called.
        /// </summary>
        public static int MaxMDIPageCount
        {
            get { return maxMDIPageCount; }
            set 
            {
                ClientSettings["maxMDIPageCount"] = value;
                maxMDIPageCount = value; 
            }
        }

        public static string LogModuleConnectionString
        {
            get { return Settings.logModuleConnectionString; }
            set { Settings.logModuleConnectionString = value; }
        }

        public static bool DbPagerDataSourceDefaultUseMemorySort
        {
            get { return Settings.dbPagerDataSourceDefaultUseMemorySort; }
            set { Settings.dbPagerDataSourceDefaultUseMemorySort = value; }
        }

        public static string ClientWidthContextName
        {
            get { return Settings.clientWidthContextName; }
            set { Settings.clientWidthContextName = value; }
        }

        public static string ClientHeightContextName
        {
            get { return Settings.clientHeightContextName; }
            set { Settings.clientHeightContextName = value; }
        }

        /// <summary>
        /// A null or empty key throws ArgumentNullException, and a null provider throws too.
        /// Registering a key twice throws InvalidOperationException, naming the type already
        /// registered. Registration adds no version entry.
        /// </summary>
        public static void RegisterClientCacheProvider(string cacheKey, IClientCacheProvider provider)
        {
            if (string.IsNullOrEmpty(cacheKey))
            {
                throw new ArgumentNullException("cacheKey");
            }
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }
            IClientCacheProvider existingProvider;

            // Both dictionaries are created together under the lock. The duplicate check and the
            // insert happen in the same critical section, so two registrations cannot both pass
            // the check.
            lock (registerLock)
            {
                if (clientCacheProviders == null)
                {
                    clientCacheProviders = new Dictionary<string, IClientCacheProvider>();
                    clientCacheVersions = new Dictionary<string, int>();
                }

                if (clientCacheProviders.TryGetValue(cacheKey, out existingProvider))
                {
                    throw new InvalidOperationException(
                        string.Format("客户端缓存 {0} 已被注册为 {1}", cacheKey, existingProvider.GetType().FullName)
                    );
                }

                clientCacheProviders[cacheKey] = provider;
            }
        }

        /// <summary>
        /// Throws a plain Exception when no provider was ever registered or the key is unknown.
        /// Each call raises the key's version: the first call stores 1, and later calls store 2, 3
        /// and so on.
        /// </summary>
        public static void InvalidateClientCache(string cacheKey)
        {
            if (clientCacheProviders == null || !clientCacheProviders.ContainsKey(cacheKey))
            {
                throw new Exception("客户端缓存 " + cacheKey + "未注册");
            }

            // This locks the versions dictionary itself, not registerLock.
            lock (clientCacheVersions)
            {
                int ver;
                if (!clientCacheVersions.TryGetValue(cacheKey, out ver))
                {
                    clientCacheVersions[cacheKey] = 1;
                }
                else
                {
                    clientCacheVersions[cacheKey] = ver + 1;
                }
            }
        }

        /// <summary>
        /// Returns the live dictionary, which is null before the first registration.
        /// </summary>
        internal static IDictionary<string, IClientCacheProvider> ClientCacheProviders
        {
            get { return clientCacheProviders; }
        }

        /// <summary>
        /// Returns the live dictionary. A registered key has no entry here until it has been
        /// invalidated at least once.
        /// </summary>
        internal static IDictionary<string, int> ClientCacheVersions
        {
            get { return clientCacheVersions; }
        }

        /// <summary>
        /// Set by the static constructor only when the Galbenia.UseGalbeniaReport key is present.
        /// </summary>
        public static bool UseGalbeniaReport { get; set; }

        // 用户配置文件会话变量名称
        public static string ProfileKeySessionVarName { get; set; }

        /// <summary>
        /// This auto-property and the two around it start as null or false and are never mirrored
        /// into ClientSettings.
        /// </summary>
        public static Galbenia.Web.ORM.ITableCacheProvider ORMTableCacheProvider { get; set; }

        public static bool DbPagerDataSourceRoundValueForSummary { get; set; }
    }
}
