/*
 * Stores third-party payment settings during data download and reads them back at payment time.
 * Most writes pass straight to the IPayConfigInfoService created by the factory. The key pair
 * alone is written as two text files next to the executable. GetAllInPayConfigInfo turns the
 * stored settings row into a PayConfigInfo object.
 */
using System;
using System.Data;
using System.IO;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 第三方支付（支付宝、微信、通联）设置：数据下载时写入本地，支付时读取
    /// </summary>
    public static class PayConfigInfoManager
    {
        private static IPayConfigInfoService service = AbstractDALFactory<IPayConfigInfoService>.ChooseFactory();

        /// <summary>
        /// 删除全部支付设置
        /// </summary>
        public static int DeleteAll()
        {
            return service.DeletePayConfig();
        }

        /// <summary>
        /// 支付宝密钥：写入程序目录 AlipayKey 下的 rsa_public_key.txt、rsa_private_key.txt（与服务器下载的密钥文件同名）
        /// </summary>
        public static void WriteAliPayKey(string publicKey, string privateKey)
        {
            // Uses the application base directory, not the current directory that PerInterface
            // relies on.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlipayKey");
            // Creates the folder on the first write and does nothing if it already exists.
            Directory.CreateDirectory(path);
            // Each file is overwritten, and a null key leaves an empty file.
            File.WriteAllText(Path.Combine(path, "rsa_public_key.txt"), publicKey ?? "");
            File.WriteAllText(Path.Combine(path, "rsa_private_key.txt"), privateKey ?? "");
        }

        public static void WriteAliPayInfo(string appid, string pid)
        {
            service.WriteAliPayInfo(appid, pid);
        }

        /// <summary>
        /// 支付宝接口类型
        /// </summary>
        public static void WriteAlipayType(string type)
        {
            service.WriteAlipayType(type);
        }

        /// <summary>
        /// 微信支付公众号
        /// </summary>
        public static void WriteWxPayInfo(string key)
        {
            service.WriteWxInfo(key);
        }

        /// <summary>
        /// 通联支付
        /// </summary>
        public static void WriteAllInPayInfo(string appid, string pid, string keyWord, string EncryMode, string PrivateKey, string PublicKey, string DJTD, string OrgId, string PosNo, string TUSN)
        {
            service.WriteAllInPayInfo(appid, pid, keyWord, EncryMode, PrivateKey, PublicKey, DJTD, OrgId, PosNo, TUSN);
        }

        /// <summary>
        /// 通联支付设置，没有时为 null
        /// </summary>
        public static PayConfigInfo GetAllInPayConfigInfo()
        {
            DataRow row = service.GetPayConfigInfo(PayType.AllInPay);
            // No stored row means no settings of this type, and the caller gets null.
            if (row == null) return null;
            PayConfigInfo info = new PayConfigInfo();
            // ConvertProperties fills the new object from the row before it is returned.
            row.ConvertProperties(info);
            return info;
        }
    }
}
