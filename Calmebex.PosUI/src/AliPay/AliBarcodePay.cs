/*
 * Runs Alipay barcode payments for the point-of-sale through the Aop.Api SDK: it pays, queries,
 * polls and cancels trades, and turns response codes into short status strings and Chinese result
 * texts for the cashier. Every request goes through one shared static client. The detailed Pay
 * overload rebuilds that client from Config before each payment, and all later queries and cancels
 * use whichever instance is current. A payment that comes back with the waiting code "10003" is
 * meant to be followed by LoopQuery, which polls and then cancels if the trade never settles.
 * Cancel starts a separate retry thread when Alipay asks for a retry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Aop.Api;

using Calmebex.AppUtils.Logging;

namespace AliPay
{
    class AliBarcodePay
    {
        /// <summary>
        /// Shared by every method in the class and built once from Config when the type is first
        /// used. It is not per-call: after the detailed Pay overload replaces it, queries, cancels
        /// and any running cancel-retry thread all use the new instance.
        /// </summary>
        private static IAopClient client = new DefaultAopClient(Config.serverUrl, Config.appId, Config.merchant_private_key, "json", Config.version, Config.sign_type, Config.alipay_public_key, Config.charset);
        /// <summary>
        /// 统一收单线下交易查询 
        /// 该接口提供所有支付宝支付订单的查询，商户可以通过该接口主动查询订单状态，完成下一步的业务逻辑。
        /// 需要调用查询接口的情况： 
        /// 当商户后台、网络、服务器等出现异常，商户系统最终未接收到支付通知；
        /// 调用支付接口后，返回系统错误或未知交易状态情况；
        /// 调用alipay.trade.pay，返回INPROCESS的状态；
        /// 调用alipay.trade.cancel之前，需确认支付状态；
        /// 
        /// </summary>
        /// <param name="biz_content">查询请求的业务参数</param>
        /// <returns></returns>
        public static Aop.Api.Response.AlipayTradeQueryResponse Query(string biz_content)
        {
            // Sends the caller's biz_content unchanged and returns the raw SDK response, which may
            // be null. It does not read Code or TradeStatus; callers must do that.
            Aop.Api.Request.AlipayTradeQueryRequest request = new Aop.Api.Request.AlipayTradeQueryRequest();
            request.BizContent = biz_content;

            Dictionary<string, string> parameter = request.GetParameters();
            Aop.Api.Response.AlipayTradeQueryResponse response = null;

            // Uses the shared client as it stands now, which is the one the most recent detailed
            // Pay call built.
            response = client.Execute(request);
            return response;
        }

        /// <summary>
        /// 统一收单交易支付接口（可实现输入密码或手持扫描枪两种方式支付）
        /// </summary>
        /// <param name="biz_content">支付请求的业务参数</param>
        /// <param name="result_title">输出参数，返回交易结果标题</param>
        /// <param name="result_description">输出参数，返回交易结果描述</param>
        /// <param name="result_solution">输出参数，返回交易结果解决方案</param>
        /// <param name="result_failcode">输出参数，返回失败码</param>
        /// <returns></returns>
        public static string Pay(string biz_content, out string result_title, out string result_description, out string result_solution, out string result_failcode)
        {
            //最原始是传入了client对象, 但是新的架构, 为支持一个商户后台对应多个不同支付宝账户的收银请求, 需要每次请求都实例化AopClient
            client = new DefaultAopClient(Config.serverUrl, Config.appId, Config.merchant_private_key, "json", Config.version, Config.sign_type, Config.alipay_public_key, Config.charset);
            // The shared client has just been rebuilt from Config, so this payment and any later
            // query or cancel use the current settings. The two log lines bracket the network call
            // with timestamps, so the log shows how long the pay request took.
            Log.Error("支付宝内部点1：" + DateTime.Now.ToString());
            // On code "40004" this out value already holds the SubCode rather than the Code, which
            // is what getPayFailInfo expects.
            string returncode = Pay(biz_content, out result_failcode);
            Log.Error("支付宝内部点2：" + DateTime.Now.ToString());
            //处理扫码枪返回结果
            if (string.Compare(returncode, "10000", false) == 0)
            {
                // Code "10000" is treated as a finished payment, so no solution text is given.
                result_title = "支付成功";
                result_description = "支付宝支付成功！";
                result_solution = "";
            }
            else if (string.Compare(returncode, "10003", false) == 0)//等待超时 需要轮询 做查询
            {
                result_title = "支付订单创建成功";
                result_description = "支付订单创建成功，但支付还在处理中。";
                result_solution = "请等待或撤销支付订单";
            }
            else if (string.Compare(returncode, "40004", false) == 0)
            {
                // The SubCode is matched against known failure reasons; an unknown or null SubCode
                // gets the generic "支付订单创建失败" texts.
                getPayFailInfo(result_failcode, out result_title, out result_description, out result_solution);
            }
            else
            {
                // Reached for "00000" (no response) and any code not handled above. The raw code
                // is still returned so the caller can tell these cases apart.
                result_title = "支付异常";
                result_description = "发生未知错误，支付失败。";
                result_solution = "请确保网络正常，订单数据正常后重试。";
            }
            return returncode;
        }
        /// <summary>
        /// Sends the pay request on the shared client without rebuilding it, and returns the
        /// response Code. result_failcode holds the Code on "10000" or "10003", the SubCode on any
        /// other code, and null when there is no response.
        /// </summary>
        public static string Pay(string biz_content, out string result_failcode)
        {
            Aop.Api.Request.AlipayTradePayRequest request = new Aop.Api.Request.AlipayTradePayRequest();
            request.BizContent = biz_content;

            ////请求参数可查阅【电脑网站支付的API文档-alipay.trade.pay-请求参数】章节

            Dictionary<string, string> parameter = request.GetParameters();
            Aop.Api.Response.AlipayTradePayResponse response = new Aop.Api.Response.AlipayTradePayResponse();


            // A null response here means the client-side call failed, so there is no Code to read.
            response = client.Execute(request);//客户端出错时response为Null Web端先创建订单  扫码枪调用
            // On success or on "10003" this out value keeps the Code itself; the check below
            // overwrites it with the SubCode for any other code.
            result_failcode = response != null ? response.Code : null;

            if (response == null)
            {
                // The value "00000" is returned in place of a Code when there is no response, so
                // callers never get null back.
                return "00000";
            }
            // Only outcomes other than success and waiting carry a useful SubCode, so only these
            // replace the fail code. For example, Code "40004" with SubCode "ACQ.PAYMENT_FAIL"
            // returns "40004" and sets result_failcode to "ACQ.PAYMENT_FAIL".
            if (string.Compare(response.Code, "10000", false) != 0 && string.Compare(response.Code, "10003", false) != 0)
            {
                result_failcode = response.SubCode;
            }


            return response.Code;
        }

        /// <summary>
        /// 查询支付订单状态
        /// </summary>
        /// <param name="out_trade_no"></param>
        /// <param name="trade_no">如果传此参数值，优先用此参数值，不传，则用传入的out_trade_no</param>
        /// <returns></returns>
        public static string QueryPayOrderStatus(string out_trade_no, string trade_no)
        {
            // trade_no wins when it is given. For example, trade_no null and out_trade_no "A1"
            // give {"out_trade_no":"A1"}, and a null out_trade_no gives an empty value rather than
            // the text null.
            string biz_content = string.Empty;
            if (string.IsNullOrEmpty(trade_no))
                biz_content = "{\"out_trade_no\":\"" + (out_trade_no ?? "") + "\"}";
            else
                biz_content = "{\"trade_no\":\"" + trade_no + "\"}";
            Aop.Api.Request.AlipayTradeQueryRequest request = new Aop.Api.Request.AlipayTradeQueryRequest();
            request.BizContent = biz_content;

            Dictionary<string, string> parameter = request.GetParameters();
            Aop.Api.Response.AlipayTradeQueryResponse response = null;

            // Uses the shared client without rebuilding it.
            response = client.Execute(request);

            // The return value mixes three kinds of string: a TradeStatus on success, a SubCode on
            // "40004", and "00000" on no response or any other code. Callers have to tell these
            // apart by their text.
            if (response == null)
            {
                return "00000";
            }
            // On success the result is the trade state (for example "TRADE_SUCCESS"), not the code
            // "10000".
            if (string.Compare(response.Code, "10000", false) == 0)//支付成功
            {
                return response.TradeStatus;
            }
            else if (string.Compare(response.Code, "40004", false) == 0)
            {
                // On "40004" the SubCode is the useful part, for example a code saying the trade
                // does not exist.
                return response.SubCode;
            }
            else
                return "00000";

        }

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="out_trade_no"></param>
        /// <param name="RetryFlag">是否需要重试</param>
        /// <returns></returns>
        public static string CancelPayOrder(string out_trade_no, out string RetryFlag)
        {
            // The trade is always chosen by out_trade_no here; a null number becomes an empty
            // string.
            string biz_content = "{\"out_trade_no\":\"" + (out_trade_no ?? "") + "\"}";

            Aop.Api.Request.AlipayTradeCancelRequest request = new Aop.Api.Request.AlipayTradeCancelRequest();
            request.BizContent = biz_content;

            // Unlike Cancel, this method never starts the background retry; it reports the retry
            // flag back to the caller instead.
            Aop.Api.Response.AlipayTradeCancelResponse response = client.Execute(request);
            // "N" is set before the null check, so the out value is always assigned, even when no
            // response arrives.
            RetryFlag = "N";
            if (response == null)
            {
                return "00000";
            }
            // This copies the server's flag as is, so it can be null if Alipay sent none.
            RetryFlag = response.RetryFlag;
            if (response.Code == "10000")
            {
                // The Action field tells how the cancel was carried out. "close" and "refund" get
                // their own results; any other or empty action becomes plain "SUCCESS".
                if (string.Compare(response.Action, "close", false) == 0)
                    return "SUCCESS_CLOSE";
                else if (string.Compare(response.Action, "refund", false) == 0)
                    return "SUCCESS_REFUND";
                else
                    return "SUCCESS";
            }
            else if (response.Code == "40004")
            {
                // The SubCode and the retry flag are joined with an underscore. For example,
                // ACQ.SYSTEM_ERROR with flag Y gives "ACQ.SYSTEM_ERROR_Y".
                return response.SubCode + "_" + response.RetryFlag;
            }
            else
                return "00000";

        }

        /// <summary>
        /// Fills the three texts for a failed payment from the SubCode, using an exact,
        /// case-sensitive match.
        /// </summary>
        private static void getPayFailInfo(string subcode, out string result_title, out string result_description, out string result_solution)
        {
            // Each case below appends its own reason to this prefix. For example,
            // "ACQ.TOTAL_FEE_EXCEED" gives the title "支付失败-订单总金额超过限额".
            result_title = "支付失败-";
            // A null subcode matches no case label and goes to the default branch.
            switch (subcode)
            {
                case "ACQ.SYSTEM_ERROR":
                    result_title += "接口返回错误";
                    result_description = "系统超时。";
                    result_solution = "请立即调用查询订单 API，查询当前订单的状态，并根据订单状态决定下一步的操作。";
                    break;
                case "ACQ.INVALID_PARAMETER":
                    result_title += "参数无效";
                    result_description = "请求参数未按指引进行编写。";
                    result_solution = "检查请求参数，修改后重新发起请求。";
                    break;
                case "ACQ.ACCESS_FORBIDDEN":
                    result_title += "无权限使用接口";
                    result_description = "未签约条码支付或者合同已到期。";
                    result_solution = "联系支付宝小二签约条码支付。";
                    break;
                case "ACQ.EXIST_FORBIDDEN_WORD":
                    result_title += "订单信息中包含违禁词";
                    result_description = "订单信息中(标题，商品名称，描述等)包含了违禁词。";
                    result_solution = "修改订单信息后，重新发起请求。";
                    break;
                case "ACQ.PARTNER_ERROR":
                    result_title += "应用APP_ID填写错误";
                    result_description = "应用APP_ID填写错误或者对应的APP_ID状态无效。";
                    result_solution = "联系支付宝小二，确认APP_ID的状态。";
                    break;
                case "ACQ.TOTAL_FEE_EXCEED":
                    result_title += "订单总金额超过限额";
                    result_description = "输入的订单总金额超过限额。";
                    result_solution = "修改订单金额再发起请求。";
                    break;
                case "ACQ.PAYMENT_AUTH_CODE_INVALID":
                    result_title += "支付授权码无效";
                    result_description = "未录入正确的二维码";
                    result_solution = "";
                    break;
                case "ACQ.CONTEXT_INCONSISTENT":
                    result_title += "交易信息被篡改";
                    result_description = "该笔交易已存在，但是交易信息匹配不上。";
                    result_solution = "更换商家订单号后，重新发起请求。";
                    break;
                case "ACQ.TRADE_HAS_SUCCESS":
                    result_title += "交易已被支付";
                    result_description = "该笔交易已存在，并且已经支付成功。";
                    result_solution = "确认该笔交易信息是否为当前买家的，如果是则认为交易付款成功，如果不是则更换商家订单号后，重新发起请求。";
                    break;
                case "ACQ.TRADE_HAS_CLOSE":
                    result_title += "交易已经关闭";
                    result_description = "该笔交易已存在，并且该交易已经关闭。";
                    result_solution = "更换商家订单号后，重新发起请求。";
                    break;
                case "ACQ.BUYER_BALANCE_NOT_ENOUGH":
                    result_title += "买家余额不足";
                    result_description = "买家余额不足。";
                    result_solution = "买家绑定新的银行卡或者支付宝余额有钱后再发起支付。";
                    break;
                case "ACQ.BUYER_BANKCARD_BALANCE_NOT_ENOUGH":
                    result_title += "用户银行卡余额不足";
                    result_description = "用户指定扣款的银行卡中没有钱。";
                    result_solution = "建议买家更换支付宝进行支付或者更换其它付款方式。";
                    break;
                case "ACQ.ERROR_BALANCE_PAYMENT_DISABLE":
                    result_title += "余额支付功能关闭";
                    result_description = "用户关闭了余额支付功能。";
                    result_solution = "用户打开余额支付开关后，再重新进行支付。";
                    break;
                case "ACQ.BUYER_SELLER_EQUAL":
                    result_title += "买卖家不能相同";
                    result_description = "交易的买卖家为同一个人。";
                    result_solution = "更换买家重新付款。";
                    break;
                case "ACQ.TRADE_BUYER_NOT_MATCH":
                    result_title += "交易买家不匹配";
                    result_description = "该笔交易已存在，但是交易不属于当前付款的买家。";
                    result_solution = "更换商家订单号后，重新发起请求。";
                    break;
                case "ACQ.BUYER_ENABLE_STATUS_FORBID":
                    result_title += "买家状态非法";
                    result_description = "买家的状态不合法，不能进行交易。";
                    result_solution = "用户联系支付宝小二，确认买家状态为什么非法。";
                    break;
                case "ACQ.PULL_MOBILE_CASHIER_FAIL":
                    result_title += "唤起移动收银台失败";
                    result_description = "需要唤起用户手机上的收银台进行付款确认，但是唤起时失败。";
                    result_solution = "用户刷新条码后，重新扫码发起请求。";
                    break;
                case "ACQ.MOBILE_PAYMENT_SWITCH_OFF":
                    result_title += "用户的无线支付开关关闭";
                    result_description = "用户关闭了无线支付开关。";
                    result_solution = "用户在PC上打开无线支付开关后，再重新发起支付。";
                    break;
                case "ACQ.PAYMENT_FAIL":
                    result_title += "支付失败";
                    result_description = "支付系统支付过程中失败。";
                    result_solution = "用户刷新条码后，重新发起请求，如果重试一次后仍未成功，更换其它方式付款。";
                    break;
                case "ACQ.BUYER_PAYMENT_AMOUNT_DAY_LIMIT_ERROR":
                    result_title += "买家付款日限额超限";
                    result_description = "当前买家(用户)当日支付宝付款额度已用完。";
                    result_solution = "更换买家进行支付。";
                    break;
                case "ACQ.BEYOND_PAY_RESTRICTION":
                    result_title += "商户收款额度超限";
                    result_description = "商户收款额度超限。";
                    result_solution = "联系支付宝小二提高限额。";
                    break;
                case "ACQ.BEYOND_PER_RECEIPT_RESTRICTION":
                    result_title += "商户收款金额超过月限额";
                    result_description = "商户收款金额超过月限额。";
                    result_solution = "联系支付宝小二提高限额。";
                    break;
                case "ACQ.BUYER_PAYMENT_AMOUNT_MONTH_LIMIT_ERROR":
                    result_title += "买家付款月额度超限";
                    result_description = "买家本月付款额度已超限。";
                    result_solution = "让买家更换账号后，重新付款或者更换其它付款方式。";
                    break;
                case "ACQ.SELLER_BEEN_BLOCKED":
                    result_title += "商家账号异常";
                    result_description = "商家账号被冻结。";
                    result_solution = "联系支付宝小二，解冻账号。";
                    break;
                case "ACQ.ERROR_BUYER_CERTIFY_LEVEL_LIMIT":
                    result_title += "买家未通过人行认证";
                    result_description = "当前买家(用户)未通过人行认证。";
                    result_solution = "让用户联系支付宝小二并更换其它付款方式。";
                    break;
                case "ACQ.PAYMENT_REQUEST_HAS_RISK":
                    result_title += "支付有风险";
                    result_description = "当前支付行为，支付宝认为有风险。";
                    result_solution = "更换其它付款方式。";
                    break;
                case "ACQ.NO_PAYMENT_INSTUMENTS_AVAILABLE":
                    result_title += "没用可用的支付具";
                    result_description = "用户当前没有任何可以用于付款的渠道。";
                    result_solution = "更换其它付款方式。";
                    break;
                case "USER_FACE_PAYMENT_SWITCH_OFF":
                    result_title += "用户关闭了当面付";
                    result_description = "用户当面付付款开关关闭。";
                    result_solution = "让用户在手机上打开当面付付款开关。";
                    break;
                // Any SubCode not listed above lands here, with generic texts telling the cashier
                // to check the network and order data and try again.
                default:
                    result_title += "支付订单创建失败";
                    result_description = "发生未知错误，支付订单创建失败。";
                    result_solution = "请确保网络正常，订单数据正常后重试。";
                    break;
            }
        }
        //老的代码
        public static Aop.Api.Response.AlipayTradePayResponse Pay_old(string biz_content)
        {
            // Sends the pay request on the shared client and returns the raw response, possibly
            // null. It does not map codes or fill result texts.
            Aop.Api.Request.AlipayTradePayRequest request = new Aop.Api.Request.AlipayTradePayRequest();
            request.BizContent = biz_content;
            ////请求参数可查阅【电脑网站支付的API文档-alipay.trade.pay-请求参数】章节

            Dictionary<string, string> parameter = request.GetParameters();
            Aop.Api.Response.AlipayTradePayResponse response = new Aop.Api.Response.AlipayTradePayResponse();

            response = client.Execute(request);//客户端出错时response为Null Web端先创建订单  扫码枪调用
            return response;
        }
        /// <summary>
        /// 轮询查询订单状态  
        /// </summary>
        /// <param name="biz_content">查询请求的业务参数</param>
        /// <returns></returns>
        public static Aop.Api.Response.AlipayTradeQueryResponse LoopQuery(string biz_content)
        {
            // Queries once at once and then up to six more times, five seconds apart. That blocks
            // the calling thread for about 30 seconds plus the request time before it gives up and
            // cancels.
            Aop.Api.Request.AlipayTradeQueryRequest request = new Aop.Api.Request.AlipayTradeQueryRequest();
            request.BizContent = biz_content;
            Dictionary<string, string> parameter = request.GetParameters();
            Aop.Api.Response.AlipayTradeQueryResponse response = null;
            //5秒查询一次，共6次，超过次数后调取trade.cancel 接口


            response = client.Execute(request);
            // The trade counts as settled only when the code is "10000" and the status is one of
            // three final states. TRADE_CLOSED counts as final, so a closed trade also stops
            // polling without a cancel.
            if (response != null && string.Compare(response.Code, "10000", false) == 0)
            {
                if (response.TradeStatus == "TRADE_FINISHED" || response.TradeStatus == "TRADE_SUCCESS" || response.TradeStatus == "TRADE_CLOSED")//"支付成功";
                    return response;
            }
            // The loop runs from 1 to 6, so at most seven queries are made in all, counting the
            // first one above.
            for (int i = 1; i <= 6; i++)
            {
                // The sleep comes before each re-query, so the first retry happens five seconds
                // after the first query.
                Thread.Sleep(5 * 1000);
                response = client.Execute(request);
                if (response != null && string.Compare(response.Code, "10000", false) == 0)
                {
                    if (response.TradeStatus == "TRADE_FINISHED" || response.TradeStatus == "TRADE_SUCCESS" || response.TradeStatus == "TRADE_CLOSED")//"支付成功";
                        return response;
                }
            }
            // The cancel uses OutTradeNo from the last query response, even when the query itself
            // was by trade_no. With no last response it reuses the query's own biz_content.
            if (response != null)
            {
                // The JSON is built from the OutTradeNo that Alipay echoed back in the last
                // response.
                StringBuilder sb = new StringBuilder();
                sb.Append("{\"out_trade_no\":\"" + response.OutTradeNo + "\"}");
                biz_content = sb.ToString();
            }
            //调用取消订单接口
            Cancel(biz_content);
            // On timeout this returns the last response after the cancel request has been sent. It
            // may be null, or carry a status that is not final, so callers must check TradeStatus
            // rather than assume the trade was paid.
            return response;


        }
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="biz_content">撤销请求的业务参数</param>
        public static Aop.Api.Response.AlipayTradeCancelResponse Cancel(string biz_content)
        {
            // Sends one cancel request and returns its response without waiting for any retries.
            Aop.Api.Request.AlipayTradeCancelRequest request = new Aop.Api.Request.AlipayTradeCancelRequest();
            request.BizContent = biz_content;
            Aop.Api.Response.AlipayTradeCancelResponse response = client.Execute(request);
            if (null != response)
            {
                // Only a "40004" business failure that Alipay marks as retryable starts the retry
                // thread. Null responses and other codes are just returned.
                if (response.Code == "40004" && response.RetryFlag == "Y")
                {
                    // The thread is not marked as background, so it keeps the process alive until
                    // its retries end.
                    ParameterizedThreadStart pts = new ParameterizedThreadStart(cancelOrderRetry);
                    Thread th = new Thread(pts);
                    object o = biz_content;
                    // The same biz_content is passed to the thread, so every retry cancels the
                    // same trade.
                    th.Start(o);
                }
            }
            // The caller gets the first, failed response, even though retries may later succeed in
            // the background.
            return response;
        }
        /// <summary>
        /// 取消订单重试接口  重试机制
        /// </summary>
        /// <param name="o"></param>
        public static void cancelOrderRetry(object o)
        {
            // Ten attempts spaced five seconds apart, so retrying lasts up to about 50 seconds,
            // plus request times.
            int times = 10;
            int sleepSecond = 5;
            for (int i = 0; i < times; i++)
            {
                // Each attempt waits first, so the first retry comes five seconds after the failed
                // cancel that started this thread.
                Thread.Sleep(sleepSecond * 1000);
                Aop.Api.Request.AlipayTradeCancelRequest request = new Aop.Api.Request.AlipayTradeCancelRequest();
                request.BizContent = o.ToString();
                // Reads the shared client on every attempt, so a Pay call made in between moves
                // later attempts onto the newly built client.
                Aop.Api.Response.AlipayTradeCancelResponse response = client.Execute(request);
                if (null != response)
                {
                    // A "40004" answer with RetryFlag "N" means Alipay will not accept further
                    // retries, so the thread stops.
                    if (response.Code == "40004")
                    {
                        if (response.RetryFlag == "N")
                        {
                            return;
                        }
                    }
                    // A successful cancel ends the loop. Null responses and any other code go on
                    // to the next attempt, until all ten are used, and then the thread ends
                    // without reporting anything.
                    if (response.Code == "10000")
                    {
                        return;
                    }

                }
            }
        }

    }
}
