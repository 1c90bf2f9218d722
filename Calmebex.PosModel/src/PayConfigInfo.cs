/*
 * Holds third-party payment settings: identifiers and key text as plain strings and DJTD as an
 * int. Nothing here checks that the fields a given mode needs are filled.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 第三方支付设置（PayConfigInfo）
    /// </summary>
    public class PayConfigInfo
    {
        public string appid { get; set; }
        public string pid { get; set; }
        public string keyword { get; set; }
        public string encrymode { get; set; }
        public string privatekey { get; set; }
        public string publickey { get; set; }

        /// <summary>
        /// 对接系统
        /// </summary>
        public int DJTD { get; set; }

        public string orgid { get; set; }
        public string posno { get; set; }
        public string TUSN { get; set; }
    }
}
