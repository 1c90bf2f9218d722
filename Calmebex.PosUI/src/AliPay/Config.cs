/*
 * Exposes the Alipay settings as static members, and the data-backed ones are fetched anew on each
 * read. appId and sign_type call a freshly chosen IPayConfigInfoService, and the keys reread their
 * files every time. Missing settings come back as empty strings instead of null, so callers test
 * them with string.IsNullOrEmpty.
 */
using System.Configuration;
using System.Data;
using System.IO;
using Calmebex.Enums;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;

namespace AliPay
{
    /// <summary>
    /// 支付宝接口设置：应用号取数据下载时存的支付设置（paytype 1），密钥取程序目录 AlipayKey 下的密钥文件，
    /// 签名方式取本地存的支付宝接口类型；网关地址取程序设置 AlipayServerUrl（Pos_Touch.exe.config 的 appSettings）。
    /// </summary>
    public class Config
    {
        public static string serverUrl
        {
            get { return ConfigurationManager.AppSettings["AlipayServerUrl"] ?? string.Empty; }
        }

        public static string appId
        {
            get
            {
                DataRow row = Service.GetPayConfigInfo(PayType.Aliplay);
                // No pay-config row yields an empty appId, which BalanceForm treats as Alipay not
                // configured.
                return row == null ? string.Empty : row["appid"].ToString();
            }
        }

        public static string merchant_private_key
        {
            get { return KeyFile("rsa_private_key.txt"); }
        }

        public static string alipay_public_key
        {
            get { return KeyFile("rsa_public_key.txt"); }
        }

        public static string sign_type
        {
            get
            {
                string type = Service.GetAlipayType();
                // Falls back to RSA2 when no interface type is stored.
                return string.IsNullOrEmpty(type) ? "RSA2" : type;
            }
        }

        public static string version = "1.0";

        public static string charset = "utf-8";

        private static IPayConfigInfoService Service
        {
            get { return AbstractDALFactory<IPayConfigInfoService>.ChooseFactory(); }
        }

        private static string KeyFile(string name)
        {
            string file = Path.Combine(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "AlipayKey"), name);
            // An absent key file gives an empty string instead of an exception.
            return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
        }
    }
}
