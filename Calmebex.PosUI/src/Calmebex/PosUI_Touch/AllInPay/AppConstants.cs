/*
 * Static settings for the payment API, most of them taken from the shared config class.
 */
using System;


namespace Calmebex.PosUI_Touch.AllInPay
{
    public class AppConstants
    {

        /// <summary>
        /// These initializers run once, on first use of the class, so later config changes are not
        /// seen here unless these public fields are reassigned.
        /// </summary>
        public static String APPID = AllInPayConfig.appId;//应用id

        public static String CUSID = AllInPayConfig.pid; //商户代码

        public static String APPKEY = AllInPayConfig.appkey;//appkey
        public static String ENCRYMODE = AllInPayConfig.encrymode;


        public static String APIVERSION = "11";
        public static String API_URL = "https://vsp.allinpay.com/apiweb/unitorder";

        public static string PRIKEY = AllInPayConfig.privatekey;
        public static string PUBKEY = AllInPayConfig.publickey;

        public static string ORGID = AllInPayConfig.OrgID;

        public static string POSNO = AllInPayConfig.PosNo;
    }
}
