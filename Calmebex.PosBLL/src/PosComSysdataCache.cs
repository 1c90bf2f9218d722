/*
 * Keeps POS-wide settings in a CacheUtils cache. On a load, GetData combines the single settings
 * row from PosComSysdataManager with an upload configuration deserialized from a local file. The
 * static properties read that cached object and substitute fixed defaults when a numeric setting
 * is null. InvalidateCache clears the cache so the next read loads it again, and file
 * deserialization goes through a binder that limits which types the stream may name.
 */
using System;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL;
using Calmebex.PosModel;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
namespace Calmebex.PosBLL
{
    public static class PosComSysdataCache
    {
        /// <summary>
        /// Only used as the label in the error log, and the same text is passed to CacheUtils
        /// separately.
        /// </summary>
        private static string key = "PosComSysdata";

        /// <summary>
        /// CacheUtils calls GetData to fill the cache, and when that happens is decided inside
        /// CacheUtils.
        /// </summary>
        private static CacheUtils<PosLocalConfigItemsMD> utils
            = new CacheUtils<PosLocalConfigItemsMD>(GetData, "PosComSysdata");

        /// <summary>
        /// Never returns null: on any error it logs and returns an object whose missing parts are
        /// filled with default models.
        /// </summary>
        private static PosLocalConfigItemsMD GetData()
        {
            PosLocalConfigItemsMD posLocalConfig = new PosLocalConfigItemsMD();
            try
            {
                PosComSysSataMD posComSysData = new PosComSysSataMD();
                DataTable posComSysdataTable = PosComSysdataManager.GetPosComSysdata();
                // A table with zero rows or with more than one row is ignored, and the model keeps
                // its defaults.
                if (posComSysdataTable != null && posComSysdataTable.Rows.Count == 1)
                {
                    posComSysdataTable.Rows[0].ConvertProperties(posComSysData);
                }
                posLocalConfig.PosComSysSataMD = posComSysData;
                // If an earlier step throws, this line is skipped and the catch block supplies a
                // fresh DataUpLoadConfigModel.
                posLocalConfig.DataUpLoadConfig = ReaderDataUpLoadConfig();
            }
            catch (Exception exp)
            {
                Log.ErrorFormat("读取{0}缓存失败。原因如下：{1}", key, exp);
                // Each part is replaced only when still null, so a settings model set before the
                // failure is kept.
                if (posLocalConfig.PosComSysSataMD == null)
                {
                    posLocalConfig.PosComSysSataMD = new PosComSysSataMD();
                }
                if (posLocalConfig.DataUpLoadConfig == null)
                {
                    posLocalConfig.DataUpLoadConfig = new DataUpLoadConfigModel();
                }
            }

            return posLocalConfig;
        }

        private static DataUpLoadConfigModel ReaderDataUpLoadConfig()
        {
            DataUpLoadConfigModel dataUploadConfig;
            // The path is relative, so it resolves against the process's current directory. A
            // missing file gives a default model, not an error.
            if (!File.Exists("Data/DataUpLoadConfig"))
            {
                dataUploadConfig = new DataUpLoadConfigModel();
            }
            else
            {
                using (FileStream fs = new FileStream("Data/DataUpLoadConfig", FileMode.Open))
                {
                    IFormatter b = new BinaryFormatter();
                    // The binder is asked about each type name in the stream. A rejected name
                    // throws SerializationException, which GetData catches and logs.
                    b.Binder = new DataUpLoadConfigBinder();
                    dataUploadConfig = (DataUpLoadConfigModel)b.Deserialize(fs);
                }
            }
            return dataUploadConfig;
        }

        /// <summary>
        /// 只允许反序列化上传配置所需的类型
        /// </summary>
        private sealed class DataUpLoadConfigBinder : SerializationBinder
        {
            /// <summary>
            /// Example: System.Int32 from the core library passes as a primitive, while a core
            /// collection type is rejected. Any type that resolves inside the model assembly is
            /// accepted.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = null;
                System.Reflection.Assembly modelAssembly = typeof(DataUpLoadConfigModel).Assembly;
                System.Reflection.Assembly coreAssembly = typeof(string).Assembly;
                // Assembly names are compared by exact full name, which includes version and
                // public key token, so a stream naming another build of the assembly is rejected.
                if (assemblyName == modelAssembly.FullName)
                {
                    type = modelAssembly.GetType(typeName, false);
                }
                else if (assemblyName == coreAssembly.FullName)
                {
                    Type coreType = coreAssembly.GetType(typeName, false);
                    if (coreType != null && (coreType.IsPrimitive || coreType.IsEnum || coreType == typeof(string)
                        || coreType == typeof(decimal) || coreType == typeof(DateTime)))
                    {
                        type = coreType;
                    }
                }
                if (type == null)
                {
                    throw new SerializationException("不允许的类型：" + typeName);
                }
                return type;
            }
        }

        internal static PosLocalConfigItemsMD Data
        {
            get
            {
                return utils.Data;
            }

        }

        public static void InvalidateCache()
        {
            utils.InvalidateAllCache();
        }

        public static bool ForceInOutMoney
        {
            // The flag is stored as an int, and only 1 counts as true; null or any other value
            // reads as false.
            get { return Data.PosComSysSataMD.ForceInOutMoney == 1; }
        }
        public static int MAXHangBillCount
        {
            // Null settings fall back to fixed values: 20 held bills, prompt money 100, 15 days
            // and transfer allowed (1).
            get { return Data.PosComSysSataMD.MAXHangBillCount ?? 20; }
        }
        public static decimal PromptMoney
        { get { return Data.PosComSysSataMD.PromptMoney ?? 100; } }
        public static int PromptDelayDays
        { get { return Data.PosComSysSataMD.PromptDelayDays ?? 15; } }
        public static int AllowTransferGoods
        { get { return Data.PosComSysSataMD.AllowTransferGoods ?? 1; } }

        /// <summary>
        /// 上传条件1满足
        /// </summary>
        public static bool AutoUpdate
        { get { return Data.DataUpLoadConfig.AutoUpdate; } }

        /// <summary>
        /// 过账后的等待上传时间
        /// </summary>
        public static int WaitMinutes
        { get { return Data.DataUpLoadConfig.WaitMinutes; } }
        /// <summary>
        /// 满张提示
        /// </summary>
        public static bool Prompt
        {
            get
            {
                return Data.DataUpLoadConfig.prompt;
            }
        }

        /// <summary>
        /// 是否记录挂单日志
        /// </summary>
        public static bool IfLogBill
        { get { return Data.PosComSysSataMD.IfLogBill == 1; } }

        /// <summary>
        /// 是否记录上交款日志
        /// </summary>
        public static bool IfLogCash { get { return Data.PosComSysSataMD.IfLogCash == 1; } }

        /// <summary>
        /// 隐藏营业汇总金额
        /// </summary>
        public static bool HideDayBalanceTotal
        {
            get { return Data.PosComSysSataMD.HideDayBalanceTotal == 1; }
        }
    }

    class PosLocalConfigItemsMD
    {
        internal PosComSysSataMD PosComSysSataMD { get; set; }
        internal DataUpLoadConfigModel DataUpLoadConfig { get; set; }
    }
}
