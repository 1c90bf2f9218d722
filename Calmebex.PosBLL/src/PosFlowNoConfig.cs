/*
 * Produces POS flow numbers from a per-terminal configuration. The configuration for the current
 * user code is loaded through a CacheUtils wrapper, and every public property reads that cached
 * copy. GetPosFlowNo reloads the configuration directly, stores the separator-free prefix on it
 * and asks the seed service for the next seed. It then joins the configured prefix with a
 * zero-padded seed, or, when IsDiy is not 1, falls back to user code, a yyMMdd date and a
 * six-digit seed. GetOtherBillFlowNo pads seeds for other bill types to a fixed width.
 */
namespace Calmebex.PosBLL
{
    using Calmebex.PosDAL.IDAL;
    using Calmebex.PosDAL;
    using Calmebex.PosDAL.DALFactory;
    using Calmebex.PosModel;
    using Calmebex.Enums;
    using System;
    using System.Collections.Generic;
    using Calmebex.PosDAL.Sqllit;
    using Calmebex.AppUtils;

    /// <summary>
    /// Pos机流水号配置
    /// </summary>
    public static class PosFlowNoConfig
    {
        private static IPosFlowNoConfigService posFlowNoConfigService = AbstractDALFactory<IPosFlowNoConfigService>.ChooseFactory();
        private static ICommonUtilsService commonUtils = AbstractDALFactory<ICommonUtilsService>.ChooseFactory();
        /// <summary>
        /// Loads through GetPosFlowNoConfig under the name "PosFlowNoConfig"; CacheUtils decides
        /// when it reloads.
        /// </summary>
        private static CacheUtils<PosFlowNoConfigModel> posFlowNoConfigUtils = new CacheUtils<PosFlowNoConfigModel>(new GetConfigData(GetPosFlowNoConfig), "PosFlowNoConfig");
        
        private static PosFlowNoConfigModel PosFlowNoConfigData
        {
            get
            {
                return posFlowNoConfigUtils.Data;
            }
        }

        /// <summary>
        /// Queries the service directly for the current user code on each call, bypassing the cache
        /// that the properties below read.
        /// </summary>
        public static PosFlowNoConfigModel GetPosFlowNoConfig()
        {
            return posFlowNoConfigService.GetFlowNoConfig(PosConfigInfo.UserCode);
        }


        public static int ID
        {
            get
            {
                return PosFlowNoConfigData.ID;
            }
        }

        public static string PosCode
        {
            get
            {
                return PosFlowNoConfigData.PosCode;
            }
        }

        public static int IsDiy
        {
            get
            {
                return PosFlowNoConfigData.IsDiy;
            }
        }

        public static int FlowNoLen
        {
            get
            {
                return PosFlowNoConfigData.FlowNoLen;
            }
        }

        public static int FlowNoStartVal
        {
            get
            {
                return PosFlowNoConfigData.FlowNoStartVal;
            }
        }
        public static string SplitSign
        {
            get
            {
                return PosFlowNoConfigData.SplitSign;
            }
        }

        public static List<PosFlowNoPrefix> PosFlowNoPrefixList
        {
            get
            {
                return PosFlowNoConfigData.PosFlowNoPrefixList;
            }
        }

        /// <summary>
        /// 获取流水号
        /// </summary>
        /// <param name="BillType"></param>
        /// <param name="format">格式</param>
        /// <returns>流水号</returns>
        public static string GetOtherBillFlowNo(string BillType, string format = "00000")
        {
            if (format == null) format = "00000";//流水占用长度
            string oldFlow = commonUtils.GetOtherBillCodeSeed(BillType).ToString();
            // Left-pads with the format characters and keeps the last format.Length characters,
            // e.g. seed 42 with "00000" gives "0000042", which yields "00042". A seed longer than
            // the format is kept whole.
            return ((format + oldFlow).Substring(Math.Min(oldFlow.Length, format.Length)));
        }
        
        /// <summary>
        /// 生成流水号组合
        /// </summary>
        /// <returns></returns>
        public static string GetPosFlowNo()
        {
            // The new model is replaced at once by a direct load, so the seed service receives
            // uncached settings, while SplitSign and IsDiy below come from the cached copy.
            PosFlowNoConfigModel NoConfig = new PosFlowNoConfigModel();
            NoConfig = PosFlowNoConfig.GetPosFlowNoConfig();
            // The prefix handed to the seed service has its separators removed, but the returned
            // number still uses GetPrefix with separators.
            if (!string.IsNullOrEmpty(SplitSign))
            {
                NoConfig.Prefix = GetPrefix().Replace(SplitSign, "");//去掉前缀中的所有分隔符
            }
            else
            {
                NoConfig.Prefix = GetPrefix();
            }
            string flowseed = commonUtils.GetBillCodeSeed(PosFlowNoConfig.IsDiy, NoConfig).ToString();//从流水种子服务类中获取流水
            if (PosFlowNoConfig.IsDiy == 1)
            {
                // Example: prefix "A-", FlowNoLen 6 and seed "42" give "A-000042".
                return GetPrefix() + GetFlowNoBySeed(flowseed);
            }
            else
            {
                // Left-pads the seed to six digits after the user code and the yyMMdd of the
                // current time, so seed "123" becomes "000123".
                return PosConfigInfo.UserCode + DateTime.Now.ToString("yyMMdd") + "000000".Substring(0, 6 - flowseed.Length) + flowseed;//默认值  不改变
            }
        }

        /// <summary>
        /// Joins the enabled prefix entries in list order, each followed by the cached SplitSign.
        /// Type 0 adds the user code, 1 the pycode, 2 the entry's own PrefixVal, 3 a date part and
        /// 4 the KUserCode. Disabled entries and other types add nothing, and an empty list yields
        /// an empty string.
        /// </summary>
        public static string GetPrefix()
        {
            string prefixGetValue = string.Empty;
            foreach (PosFlowNoPrefix prefix in PosFlowNoConfigData.PosFlowNoPrefixList)
            {
                if (prefix.IsEnabled == 1)//启用
                {
                    switch (prefix.PrefixType)
                    {
                        case 0:
                            prefixGetValue += PosConfigInfo.UserCode + PosFlowNoConfigData.SplitSign;
                            break;
                        case 1:
                            prefixGetValue += PosConfigInfo.pycode + PosFlowNoConfigData.SplitSign;
                            break;
                        case 2:
                            prefixGetValue += prefix.PrefixVal + PosFlowNoConfigData.SplitSign;
                            break;
                        case 3:
                            prefixGetValue += GetBillDateFormat(prefix.PrefixVal, PosFlowNoConfigData.SplitSign);
                            break;
                        case 4:
                            prefixGetValue += PosConfigInfo.KUserCode + PosFlowNoConfigData.SplitSign;
                            break;
                    }
                }
            }

            return prefixGetValue;
        }

        /// <summary>
        /// 通过流水种子获取流水Code
        /// </summary>
        /// <param name="seed">流水种子</param>
        /// <returns></returns>
        private static string GetFlowNoBySeed(string seed)
        {
            string tempZero = "";
            // Adds zeros until the seed fills FlowNoLen. A seed that is already that long or
            // longer gets no zeros and is kept whole.
            for (int i = 0; i < PosFlowNoConfigData.FlowNoLen - seed.Length; i++)
            {
                tempZero += "0";
            }
            return tempZero + seed;
        }

        /// <summary>
        /// Builds a date part from the current time with month and day padded to two digits, so
        /// March gives "03". Every part is followed by splitSign.
        /// </summary>
        private static string GetBillDateFormat(string prefixVal, string splitSign)
        {
            string tempYear = DateTime.Now.Year.ToString();
            string tempMonth = DateTime.Now.Month <= 9 ? "0" + DateTime.Now.Month.ToString() : DateTime.Now.Month.ToString();
            string tempDay = DateTime.Now.Day <= 9 ? "0" + DateTime.Now.Day.ToString() : DateTime.Now.Day.ToString();
            // "0" gives year, "1" year-month, "2" year-month-day, "3" month-year and "4"
            // month-day-year. Any other value falls back to year-month-day.
            switch (prefixVal)
            {
                case "0":
                    return tempYear + splitSign;
                case "1":
                    return tempYear + splitSign + tempMonth + splitSign;
                case "2":
                    return tempYear + splitSign + tempMonth + splitSign + tempDay + splitSign;
                case "3":
                    return tempMonth + splitSign + tempYear + splitSign;
                case "4":
                    return tempMonth + splitSign + tempDay + splitSign + tempYear + splitSign;
            }

            return tempYear + splitSign + tempMonth + splitSign + tempDay + splitSign;
        }
    }
}
