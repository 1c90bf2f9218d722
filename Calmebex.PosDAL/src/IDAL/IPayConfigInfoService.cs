/*
 * Reads and writes stored payment settings. It keeps one row per PayType, separate writers for the
 * WeChat, Alipay and AllInPay keys, a bulk delete that returns a count, and the Alipay interface
 * type.
 */
using Calmebex.Enums;
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IPayConfigInfoService
    {
        DataRow GetPayConfigInfo(PayType payType);
        void WriteWxInfo(string key);
        void WriteAliPayInfo(string appid, string pid);
        void WriteAllInPayInfo(string appid, string pid, string keyWord);
        /// <summary>
        /// This overload adds encryption mode, the key pair and terminal fields to the shorter
        /// AllInPay writer.
        /// </summary>
        void WriteAllInPayInfo(string appid, string pid, string keyWord,string EncryMode, string PrivateKey, string PublicKey, string DJTD, string OrgId, string PosNo, string TUSN);
        int DeletePayConfig();
        void WriteAlipayType(string type);
        //从本地库中获取支付宝接口类型
        string GetAlipayType();
    }
}
