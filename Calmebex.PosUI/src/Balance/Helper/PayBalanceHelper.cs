/*
 * Wraps two card payment gateways behind static methods. For AllInPay, each operation builds its
 * own fields, then AllInPayPost adds the common fields, signs them and posts them as a form.
 * AllInPayResult maps the JSON reply to 1 for success, 2 for pending, or 0 for failure. The Alipay
 * methods build a business JSON string and delegate to AliBarcodePay. Later queries and cancels
 * use the order number remembered in static state, so these methods share process-wide state.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using AliPay;
using Calmebex.AppUtils.Logging;
using Calmebex.PosBLL;
using Calmebex.PosUI_Touch.AllInPay;
using Newtonsoft.Json.Linq;

namespace Calmebex.PosUI.Balance.Helper
{
    /// <summary>
    /// 电子支付：易支付（通联统一下单接口：刷卡支付、查询、撤销、退款）和支付宝条码支付。
    /// 易支付网关的地址取程序设置 AllInPayApiUrl（Pos_Touch.exe.config 的 appSettings），不用 AppConstants.API_URL。
    /// 返回 1 成功，2 处理中（需要轮询），其他为失败。
    /// </summary>
    public static class PayBalanceHelper
    {
        /// <summary>
        /// 最近一笔交易的商户订单号（易支付为请求流水号 reqsn，支付宝为 out_trade_no）
        /// </summary>
        public static string out_trade_no = string.Empty;

        /// <summary>
        /// 最近一笔支付宝支付的商户订单号，取消时撤销它
        /// </summary>
        private static string alipay_out_trade_no = string.Empty;

        #region 易支付
        /// <summary>
        /// 刷卡（扫顾客付款码）支付
        /// </summary>
        /// <param name="money">收款金额（元）</param>
        /// <param name="payCode">顾客付款码</param>
        public static int AllInPay(string money, string payCode, out string reqsn, out string trxid, out string trxamt)
        {
            // Each operation gets a new request number. Pay and refund also publish it in
            // out_trade_no, so callers can read it afterwards.
            reqsn = NewReqsn();
            trxid = string.Empty;
            // The gateway takes amounts in fen. ToFen turns "12.34" into "1234".
            trxamt = ToFen(money);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields["trxamt"] = trxamt;
            fields["reqsn"] = reqsn;
            fields["authcode"] = payCode;
            fields["body"] = PosConfigInfo.FullName + "收款";
            out_trade_no = reqsn;
            // trxid is filled in only when the reply includes one. On failure it stays empty.
            return AllInPayResult(AllInPayPost("scanqrpay", fields), ref trxid);
        }

        /// <summary>
        /// 查询交易状态
        /// </summary>
        public static int AllInPayLoopQuery(string reqsn, string trxid, string paycode)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields["reqsn"] = reqsn;
            fields["trxid"] = trxid;
            out_trade_no = reqsn;
            return AllInPayResult(AllInPayPost("query", fields), ref trxid);
        }

        /// <summary>
        /// 撤销当天的交易（已付的款退回顾客）
        /// </summary>
        public static int AllInPayCancel(string reqsn, string trxid, string trxamt)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields["trxamt"] = trxamt;
            // A cancel is its own request with a new number. The original transaction is
            // referenced through oldreqsn and oldtrxid.
            fields["reqsn"] = NewReqsn();
            fields["oldreqsn"] = reqsn;
            fields["oldtrxid"] = trxid;
            string newTrxid = string.Empty;
            // The cancel's own transaction ID is received into a local variable and not handed
            // back.
            return AllInPayResult(AllInPayPost("cancel", fields), ref newTrxid);
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="money">退款金额（元）</param>
        /// <param name="oldReqsn">原交易的商户订单号</param>
        public static int AllInPayRefund(string money, string oldReqsn, out string reqsn, out string trxid)
        {
            reqsn = NewReqsn();
            trxid = string.Empty;
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields["trxamt"] = ToFen(money);
            fields["reqsn"] = reqsn;
            // The refund refers to the original trade only by its request number, with no original
            // trxid.
            fields["oldreqsn"] = oldReqsn;
            out_trade_no = reqsn;
            return AllInPayResult(AllInPayPost("refund", fields), ref trxid);
        }

        /// <summary>
        /// 交易状态：0000 成功，2000/2008 处理中，其他失败
        /// </summary>
        private static int AllInPayResult(JObject result, ref string trxid)
        {
            // A null reply, from a missing URL or a failed request, counts as failure the same way
            // as a retcode other than SUCCESS.
            if (result == null || (string)result["retcode"] != "SUCCESS")
                return 0;
            if (!string.IsNullOrEmpty((string)result["trxid"]))
                trxid = (string)result["trxid"];
            string status = (string)result["trxstatus"];
            if (status == "0000") return 1;
            if (status == "2000" || status == "2008") return 2;
            Log.Info(string.Format("易支付交易失败：{0} {1}", status, result["errmsg"]));
            return 0;
        }

        /// <summary>
        /// 发送一个请求：加上商户号、应用号、版本、随机串，按字段名排序加 key=appkey 做 MD5 签名
        /// </summary>
        private static JObject AllInPayPost(string call, Dictionary<string, string> fields)
        {
            // Read on every call, so a config change takes effect on the next request. With no
            // URL, nothing is sent and the result is failure.
            string url = ConfigurationManager.AppSettings["AllInPayApiUrl"];
            if (string.IsNullOrEmpty(url))
            {
                Log.Error("没有设置易支付网关地址（AllInPayApiUrl）");
                return null;
            }
            CalmebexPayData data = new CalmebexPayData();
            data.SetValue("cusid", AppConstants.CUSID);
            data.SetValue("appid", AppConstants.APPID);
            data.SetValue("version", AppConstants.APIVERSION);
            data.SetValue("randomstr", DateTime.Now.Ticks.ToString());
            data.SetValue("signtype", "MD5");
            // Operation fields are set after the common ones, so they would replace a common field
            // with the same key.
            foreach (KeyValuePair<string, string> field in fields)
                data.SetValue(field.Key, field.Value);
            // Round-trips through JSON to get every value set so far. Sorting with ordinal
            // comparison puts names in byte order, so upper-case names come before lower-case
            // ones.
            SortedDictionary<string, string> sorted = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (JProperty p in JObject.Parse(data.ToJson()).Properties())
                sorted[p.Name] = (string)p.Value;
            // The sign is added after signing, so the body carries it. The key itself is added
            // only to the sorted copy and is never sent.
            data.SetValue("sign", Sign(sorted, AppConstants.APPKEY));

            StringBuilder body = new StringBuilder();
            foreach (JProperty p in JObject.Parse(data.ToJson()).Properties())
                body.AppendFormat("{0}{1}={2}", body.Length == 0 ? "" : "&", p.Name, Uri.EscapeDataString((string)p.Value ?? ""));
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.TrimEnd('/') + "/" + call);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // A timeout or any web exception is logged and returns null, which AllInPayResult
                // treats as failure.
                request.Timeout = 30000;
                byte[] bytes = Encoding.UTF8.GetBytes(body.ToString());
                using (Stream s = request.GetRequestStream())
                    s.Write(bytes, 0, bytes.Length);
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return JObject.Parse(reader.ReadToEnd());
            }
            catch (Exception ex)
            {
                Log.Error("易支付请求失败：" + call, ex);
                return null;
            }
        }

        private static string Sign(SortedDictionary<string, string> fields, string appkey)
        {
            // The key takes part in the sorted string under the name "key", placed by its
            // alphabetical position.
            fields["key"] = appkey ?? string.Empty;
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> field in fields)
            {
                // Empty values and any existing sign field are left out of the signed string.
                // Example: fields a=1, b="", c=3 with the key added give "a=1&c=3&key=…".
                if (string.IsNullOrEmpty(field.Value) || field.Key == "sign") continue;
                text.AppendFormat("{0}{1}={2}", text.Length == 0 ? "" : "&", field.Key, field.Value);
            }
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hex = new StringBuilder();
                // Produces the MD5 digest as upper-case hex, two characters per byte.
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString())))
                    hex.Append(b.ToString("X2"));
                return hex.ToString();
            }
        }

        private static string NewReqsn()
        {
            // The user code followed by a millisecond timestamp.
            return PosConfigInfo.UserCode + DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        private static string ToFen(string money)
        {
            decimal yuan;
            // A string that cannot be parsed becomes 0. Math.Round on decimal rounds halves to
            // even, so 0.125 becomes 12.
            decimal.TryParse(money, NumberStyles.Number, CultureInfo.InvariantCulture, out yuan);
            return ((long)Math.Round(yuan * 100, 0)).ToString();
        }
        #endregion

        #region 支付宝
        /// <summary>
        /// 条码支付（扫顾客付款码）：返回网关代码 10000 成功、10003 等待顾客输密码、40004 失败，其他为异常
        /// </summary>
        public static string AlipayPay(decimal money, string authCode, out string title, out string description)
        {
            // Stored in both fields. The Alipay-only one survives later AllInPay calls, which
            // QueryPayOrderStatus and CancelPayOrder rely on.
            alipay_out_trade_no = out_trade_no = PosConfigInfo.UserCode + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            // The JSON is built by string formatting, and the amount always has two decimals with
            // a dot, for example 12.50.
            string biz = string.Format("{{\"out_trade_no\":\"{0}\",\"scene\":\"bar_code\",\"auth_code\":\"{1}\",\"total_amount\":\"{2}\",\"subject\":\"{3}\",\"terminal_id\":\"{4}\"}}",
                out_trade_no, authCode, money.ToString("0.00", CultureInfo.InvariantCulture), PosConfigInfo.CompanyName + "收款", PosConfigInfo.UserCode);
            string solution, failcode;
            return AliBarcodePay.Pay(biz, out title, out description, out solution, out failcode);
        }

        /// <summary>
        /// 查询支付宝订单状态：TRADE_SUCCESS/TRADE_FINISHED 为已付
        /// </summary>
        public static string AlipayQuery()
        {
            // Queries the last Alipay order from AlipayPay. Before any payment, the order number
            // is empty.
            return AliBarcodePay.QueryPayOrderStatus(alipay_out_trade_no, "");
        }

        /// <summary>
        /// 撤销最近一笔支付宝支付
        /// </summary>
        public static void AlipayCancel()
        {
            // Does nothing if there is no remembered order. After an attempt, the order is
            // forgotten whatever the result, so a second call does nothing.
            if (string.IsNullOrEmpty(alipay_out_trade_no)) return;
            string retry;
            string result = AliBarcodePay.CancelPayOrder(alipay_out_trade_no, out retry);
            Log.InfoFormat("撤销支付宝订单{0}：{1}", alipay_out_trade_no, result);
            alipay_out_trade_no = string.Empty;
        }
        #endregion
    }
}
