/*
 * Exposes the AllInPay payment settings as static read-only properties. Each property calls
 * PayConfigInfoManager.GetAllInPayConfigInfo on every read and returns string.Empty when no record
 * comes back. CheckConfigCompleted reads several of these properties to decide whether the fields
 * required by the chosen connection mode are filled in. Because of this, one check calls the
 * manager once per property it reads.
 */
using Calmebex.PosBLL;
using Calmebex.PosModel;

namespace Calmebex.PosUI_Touch.AllInPay
{
    class AllInPayConfig
    {
        #region 
        /// <summary>
        /// 商户号
        /// </summary>
        public static string appId
        {
            get
            {
                // Nothing is cached, so each read reflects whatever the manager returns at that
                // moment. A null field on an existing record is passed through as is, not turned
                // into string.Empty.
                PosModel.PayConfigInfo payConfigInfo
                    = PosBLL.PayConfigInfoManager.GetAllInPayConfigInfo();
                return payConfigInfo == null ? string.Empty : payConfigInfo.appid;

            }
        }
        /// <summary>
        /// 接入机构号
        /// </summary>
        public static string pid
        {
            get
            {
                PosModel.PayConfigInfo payConfigInfo
                    = PosBLL.PayConfigInfoManager.GetAllInPayConfigInfo();
                return payConfigInfo == null ? string.Empty : payConfigInfo.pid;

            }
        }
        /// <summary>
        /// appkey
        /// </summary>
        public static string appkey
        {
            get
            {
                PosModel.PayConfigInfo payConfigInfo
                    = PosBLL.PayConfigInfoManager.GetAllInPayConfigInfo();
                // The appkey value comes from the record's keyword field, not a field named
                // appkey.
                return payConfigInfo == null ? string.Empty : payConfigInfo.keyword;

            }
        }
        /// <summary>
        /// 加密方式
        /// </summary>
        public static string encrymode
        {
            get
            {
                PosModel.PayConfigInfo payConfigInfo
                    = PosBLL.PayConfigInfoManager.GetAllInPayConfigInfo();
                return payConfigInfo == null ? string.Empty : payConfigInfo.encrymode;

            }
        }
        /// <summary>
        /// 私钥
        /// </summary>
        public static string privatekey
        {
            get
            {
                PosModel.PayConfigInfo payConfigInfo
                    = PosBLL.PayConfigInfoManager.GetAllInPayConfigInfo();
                return payConfigInfo == null ? string.Empty : payConfigInfo.privatekey;

            }
        }
        /// <summary>
        /// 公钥
        /// </summary>
        public static string publickey
        {
            get
            {
                PosModel.PayConfigInfo payConfigInfo
                    = PosBLL.PayConfigInfoManager.GetAllInPayConfigInfo();
                return payConfigInfo == null ? string.Empty : payConfigInfo.publickey;

            }
        }


        /// <summary>
        /// 对接系统
        /// </summary>
        public static string DJTD
        {
            get
            {
                PosModel.PayConfigInfo payConfigInfo
                    = PosBLL.PayConfigInfoManager.GetAllInPayConfigInfo();
                // DJTD is turned into text so that CheckConfigCompleted can compare it with "1"
                // and "4".
                return payConfigInfo == null ? string.Empty : payConfigInfo.DJTD.ToString();

            }
        }
        /// <summary>
        /// 机构编号
        /// </summary>
        public static string OrgID
        {
            get
            {
                PosModel.PayConfigInfo payConfigInfo
                    = PosBLL.PayConfigInfoManager.GetAllInPayConfigInfo();
                return payConfigInfo == null ? string.Empty : payConfigInfo.orgid;

            }
        }
        public static string PosNo
        {
            get
            {
                PosModel.PayConfigInfo payConfigInfo
                    = PosBLL.PayConfigInfoManager.GetAllInPayConfigInfo();
                return payConfigInfo == null ? string.Empty : payConfigInfo.posno;

            }
        }
        public static string TUSN
        {
            get
            {
                PosModel.PayConfigInfo payConfigInfo
                    = PosBLL.PayConfigInfoManager.GetAllInPayConfigInfo();
                return payConfigInfo == null ? string.Empty : payConfigInfo.TUSN;

            }
        }
        #endregion
        static public void iniConfig()
        {
           


        }

        /// <summary>
        /// DJTD "1" or "4" requires only pid. Otherwise encrymode "0" or "1" requires appId, pid,
        /// privatekey and publickey, and any other encrymode requires appId, pid and appkey. For
        /// example, DJTD "2" with encrymode "1" and an empty privatekey returns false. With no
        /// stored record, DJTD and encrymode are both "", so the appkey branch runs and fails on
        /// the empty appId.
        /// </summary>
        public static bool CheckConfigCompleted()
        {
            //直连免输秘钥
            if (DJTD == "1" || DJTD == "4")
            {
                return !string.IsNullOrEmpty(pid);
            }
            else
            {
                //链接
                if (encrymode == "0" || encrymode == "1")
                {
                    return !string.IsNullOrEmpty(appId) && !string.IsNullOrEmpty(pid) && !string.IsNullOrEmpty(privatekey) && !string.IsNullOrEmpty(publickey);
                }
                else
                {
                    return !string.IsNullOrEmpty(appId) && !string.IsNullOrEmpty(pid) && !string.IsNullOrEmpty(appkey);
                }
            }
        }

    }
}
