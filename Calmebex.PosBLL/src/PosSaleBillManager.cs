/*
 * Handles POS sale bills from save to upload. It rounds and checks a bill's money, saves it
 * through the IPosSaleBillService data layer, then updates coupons and member-card balances on the
 * server, deleting the local bill if either update fails. Saving a finished bill can start a
 * background thread that uploads unsent bills in pages of 50 under a shared lock, gated by
 * AllowUpLoad and network state. The other methods query stock over HTTP, send member notices and
 * logs, or wrap the data layer's report queries and reshape their DataTables. Every server call
 * posts LitJson parameters, including MasterFormManager.DataBase, to an address built on
 * MasterFormManager.ServiceUrl.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Calmebex.PosModel;
using Calmebex.AppUtils;
using LitJson;
using Calmebex.Enums;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.AppUtils.Logging;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 销售小票管理类
    /// </summary>
    public class PosSaleBillManager
    {
        /// <summary>
        /// Plain string carrier for one member-money log record. It is passed as the single object
        /// argument to AddLogToServer on a new thread, so every value is formatted as text before
        /// the thread starts.
        /// </summary>
        private class LogEntity
        {
            private string _VipCardCode;
            public string VipCardCode
            {
                get { return _VipCardCode; }
                set { _VipCardCode = value; }
            }
            private string _vipmoney;
            public string vipmoney
            {
                get { return _vipmoney; }
                set { _vipmoney = value; }
            }
            private string _database;
            public string database
            {
                get { return _database; }
                set { _database = value; }
            }
            private string _PosName;
            public string PosName
            {
                get { return _PosName; }
                set { _PosName = value; }
            }
            private string _DanjuId;
            public string DanjuId
            {
                get { return _DanjuId; }
                set { _DanjuId = value; }
            }
            private string _BillData;
            public string BillData
            {
                get { return _BillData; }
                set { _BillData = value; }
            }
            private string _TotalMoney;
            public string TotalMoney
            {
                get { return _TotalMoney; }
                set { _TotalMoney = value; }
            }
        }

        /// <summary>
        /// Data-layer service chosen once by the factory in the static constructor and shared by
        /// every static method here. All local bill reads, writes, deletes and code checks go
        /// through it.
        /// </summary>
        private static IPosSaleBillService SaleBillService;

        /// <summary>
        /// Runs once before the class is first used. SaleBillService is therefore set before any
        /// method can call it, and uploads start enabled until a caller sets AllowUpLoad to false.
        /// </summary>
        static PosSaleBillManager()
        {
            SaleBillService = Calmebex.PosDAL.DALFactory.AbstractDALFactory<IPosSaleBillService>.ChooseFactory();
            AllowUpLoad = true;
        }

        /// <summary>
        /// Posts one bill as a JSON object of the form {"bill": ...} to the SaveBill endpoint
        /// directly under ServiceUrl and reads the reply as a boolean.
        /// </summary>
        private static bool ServiceSaveBill(BillIndex bill)
        {
            string JOSN_bill = LitJson.JsonMapper.ToJson(bill);
            // string.Format treats braces as placeholders, so the literal opening and closing
            // braces are passed in as arguments. A bill serialized as {...} becomes
            // {"bill":{...}}.
            JOSN_bill = string.Format("{0}\"bill\":{1}{2}", "{", JOSN_bill, "}");

            string result = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosBillSaveService.ajax/SaveBill", JOSN_bill);

            // The reply arrives as a JSON string, so quotes are stripped first: "true" with its
            // quotes becomes true. Any other text makes Convert.ToBoolean throw, and this method
            // does not catch it.
            return Convert.ToBoolean(result.Replace("\"", ""));
        }
        //更新vip会员当月消费总额
        public static string UpdateVipTotal(string vip, string money)
        {
            // An empty string means success. A failed connection returns one message, and a reply
            // that parses as false returns another and is also logged with the card and amount. A
            // non-boolean reply throws to the caller.
            LitJson.JsonData param = new LitJson.JsonData();
            param["database"] = MasterFormManager.DataBase;
            param["vipcardcode"] = vip;
            param["vipmoneytotal"] = money;
            HttpRequestResult<string, string> result = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(
                new ServiceRequestParams
                {
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/UpdateVipTotal",
                        MasterFormManager.ServiceUrl),
                    MethodParams = param
                });
            if (result.Status == false)
            {
                return "连接服务器失败！";
            }
            else if (!Convert.ToBoolean(result.Value))
            {
                Calmebex.AppUtils.Logging.Log.Debug("更新会员消费总额失败:vipCar:" + vip + " money:" + money);
                return "更新会员消费总额失败";
            }
            return "";
        }

        /// <summary>
        /// Posts the bill's VipBeforeMoney/VipCurrentMoney and BeforeCent/CurrentCent pairs, stored
        /// and received totals, card id and store, stock and POS names to the SMS endpoint. Nothing
        /// is returned, so a failed send never blocks the caller and is only logged.
        /// </summary>
        public static void AutoSendSMS(VipSmsInfo bill)
        {
            LitJson.JsonData param = new LitJson.JsonData();
            // The "0.##" format keeps at most two decimals and drops trailing zeros: 12.50 is sent
            // as "12.5" and 3.00 as "3". The VipBeforeMoney and VipCurrentMoney fields use the
            // default ToString and keep their scale.
            param["SaveInCzMoney"] = bill.SaveInCzMoney.ToString("0.##");
            param["BeforeCent"] = bill.BeforeCent;
            param["CurrentCent"] = bill.CurrentCent;
            param["VipBeforeMoney"] = bill.VipBeforeMoney.ToString();
            param["VipCurrentMoney"] = bill.VipCurrentMoney.ToString();
            param["TotalInMoney"] = bill.TotalInMoney.ToString("0.##");
            param["database"] = MasterFormManager.DataBase;
            param["vipcardid"] = bill.VipCardID;
            param["sFullName"] = PosConfigInfo.SFullName;
            param["kFullName"] = PosConfigInfo.KFullName;
            param["posFullName"] = PosConfigInfo.FullName;
            HttpRequestResult<string, string> result = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(
                new ServiceRequestParams
                {
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/SendVipConsumSMS",
                        MasterFormManager.ServiceUrl),
                    MethodParams = param,
                    Timeout = 30 * 1000
                });
            // The request's Status is not checked. A null Value converts to false and is logged.
            // Non-boolean text, including an empty string, makes Convert.ToBoolean throw, and the
            // catch logs the same message.
            try
            {
                if (!Convert.ToBoolean(result.Value))
                    Log.Debug("发送会员消费信息失败");
            }
            catch
            {
                Log.Debug("发送会员消费信息失败");
            }
        }

        /// <summary>
        /// 获取小票数量
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="now"></param>
        /// <returns></returns>
        public static DataTable GetBillNumbers(DateTime startTime, DateTime now)
        {
            // Passes straight to the data layer with no rounding or reshaping; the table comes
            // back as the data layer built it.
            return SaleBillService.GetBillNumbers(startTime, now);
        }

        /// <summary>
        /// 获取小票详细中所有商品的ID,并去重
        /// </summary>
        /// <returns></returns>
        public static DataTable GetBillStocks(DateTime date)
        {
            return SaleBillService.GetBillStocks(date);
        }

        /// <summary>
        /// 保存小票
        /// </summary>
        /// <param name="type">1挂单2小票</param>
        /// <param name="data">HashTable 参数集合</param>
        /// <returns></returns>
        public static string SaveBill(int type, IDictionary<string, object> data, BalanceContext context = null)
        {
            // The type argument is written to Draft unchanged. SaveBill(BillIndex) later compares
            // that value with 0 and CheckPreMoney compares it with 1, and these tests decide the
            // money check, coupon, card and upload work.
            data["Draft"] = type;
            // The multi-account setting is read from PosConfigInfo at save time and passed to
            // DataAssembly.AssemblyBillPro with the rest of the dictionary.
            data["IsMulAccountPay"] = PosConfigInfo.enablemultipleaccounts;
            BillIndex bill = DataAssembly.AssemblyBillPro(0, data, context);
            // A null bill skips all rounding and goes straight to SaveBill(BillIndex). There
            // CheckPreMoney reads bill.Draft, and the catch turns the resulting exception into a
            // "保存小票失败:" message.
            if (bill == null)
                return SaveBill(bill);
            // Each header money and quantity value goes through the matching DigitUtils rounding
            // before the save. The totals compared in CheckPreMoney and stored locally therefore
            // use the configured precision, and GetBills applies the same set on read.
            bill.TotalQty = DigitUtils.ToQty(bill.TotalQty);
            bill.TotalMoney = DigitUtils.ToTotal(bill.TotalMoney);
            bill.TotalInMoney = DigitUtils.ToTotal(bill.TotalInMoney);
            bill.VipBeforeMoney = DigitUtils.ToTotal(bill.VipBeforeMoney);
            bill.CashMoney = DigitUtils.ToTotal(bill.CashMoney);
            bill.ChangeMoney = DigitUtils.ToTotal(bill.ChangeMoney);
            bill.PreferenceMoney = DigitUtils.ToTotal(bill.PreferenceMoney);
            bill.PreMoney = DigitUtils.ToTotal(bill.PreMoney);
            bill.VipCurrentMoney = DigitUtils.ToTotal(bill.VipCurrentMoney);
            foreach (BillDetail detail in bill.details)
            {
                // Detail lines are rounded by kind: quantities with ToQty, prices with ToPrice,
                // discount and tax with their own rules, and line totals with ToTotal.
                detail.BackQty = DigitUtils.ToQty(detail.BackQty);
                detail.Qty = DigitUtils.ToQty(detail.Qty);
                detail.Discount = DigitUtils.ToDiscount(detail.Discount);
                detail.Price = DigitUtils.ToPrice(detail.Price);
                detail.RetailPrice = DigitUtils.ToPrice(detail.RetailPrice);
                detail.RetailTotal = DigitUtils.ToTotal(detail.RetailTotal);
                detail.Tax = DigitUtils.ToTax(detail.Tax);
                detail.Total = DigitUtils.ToTotal(detail.Total);
            }
            foreach (BillAccout account in bill.accounts)
            {
                // Account amounts are rounded with ToTotal like the header totals, so the account
                // sum checked in CheckPreMoney is on the same scale as CashMoney and TotalInMoney.
                account.ATotal = DigitUtils.ToTotal(account.ATotal);
            }
            return SaveBill(bill);
        }

        /// <summary>
        /// 查询商品可用量
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public static decimal? QueryGoodsCount(BillDetail detail)
        {
            // The server is asked only when online. A non-zero SystemNetWorkStatus or a false
            // IsNetWorking returns null. Null also stands for a failed request or any exception
            // below, while 0 means no usable match was found.
            if (NetWork.SystemNetWorkStatus != 0 || !NetWork.IsNetWorking)
            {
                return null;
            }

            LitJson.JsonData param = new LitJson.JsonData();
            param["database"] = MasterFormManager.DataBase;

            // Search parameters go as a nested JSON string under "parms": the item's full name as
            // keyword, the configured KID and the POS ID.
            Dictionary<string, string> GoodsInfo = new Dictionary<string, string>();
            GoodsInfo.Add("pkeyword", detail.FullName);
            GoodsInfo.Add("ktypeid", PosConfigInfo.KID.ToString());
            GoodsInfo.Add("posid", PosConfigInfo.ID.ToString());

            param["parms"] = LitJson.JsonMapper.ToJson(GoodsInfo);

            HttpRequestResult<string, string> result = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(
                new ServiceRequestParams
                {
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosStockQueryDataService.ajax/GetGoodsStocksList",
                        MasterFormManager.ServiceUrl),
                    MethodParams = param,
                    Timeout = 30 * 1000
                });
            if (result.Status == false)
            {
                return null;
            }
            try
            {
                // A null iscombined is rewritten to 0 in the raw text before mapping, so LitJson
                // fills that field with 0 instead of meeting a JSON null.
                List<GoodsStockInfo> goods = LitJson.JsonMapper.ToObject<List<GoodsStockInfo>>(result.Value.Replace("\"iscombined\":null", "\"iscombined\":0"));
                foreach (GoodsStockInfo info in goods)
                {
                    // The keyword search can return several items, so only an exact FullName match
                    // counts. The first match normally decides the result. The loop goes on to a
                    // later match only when the second query returns neither Qty nor Exception.
                    if (info.pfullname == detail.FullName)
                    {
                        // A match with both customitemid and customitemfrom set, while
                        // SysDataCache.IsFreeItem is on, needs a second query. That query sends
                        // the detail's itemid, iscombined flag, the operator and the stock query
                        // range. Any other match returns its listed qty.
                        if (!string.IsNullOrEmpty(info.customitemid) && !string.IsNullOrEmpty(info.customitemfrom) && SysDataCache.IsFreeItem)
                        {
                            // Convert.ToInt32 throws on a non-numeric itemid, which ends in the
                            // catch and a null result.
                            int itemid = Convert.ToInt32(detail.itemid);

                            LitJson.JsonData param1 = new LitJson.JsonData();
                            param1["database"] = MasterFormManager.DataBase;

                            param1["ptypeid"] = info.ptypeid;
                            param1["ktypeid"] = PosConfigInfo.KID;
                            param1["itemid"] = itemid;
                            param1["iscombined"] = detail.iscombined;
                            param1["etypeid"] = UserInfo.EtypeID;
                            // The range enum is sent as its integer value in text form, the same
                            // way QueryGoodsStockByDetail sends it.
                            param1["stockqueryrang"] = ((int)PosConfigInfo.stockqueryrange).ToString();
                            HttpRequestResult<string, string> result1 = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(
                                new ServiceRequestParams
                                {
                                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosStockQueryDataService.ajax/GetGoodsStockQtyWithCustItem",
                                        MasterFormManager.ServiceUrl),
                                    MethodParams = param1,
                                    Timeout = 30 * 1000
                                });

                            if (result1.Status == false)
                            {
                                return null;
                            }
                            // The reply is a JSON object. A Qty key gives the stock, and an
                            // Exception key returns null. With neither key the loop moves on to
                            // the next matching item.
                            Dictionary<string, object> dict = LitJson.JsonMapper.ToObject<Dictionary<string, object>>(result1.Value);
                            if (dict.ContainsKey("Qty"))
                            {
                                return Convert.ToDecimal(dict["Qty"]);
                            }
                            else if (dict.ContainsKey("Exception"))
                            {
                                return null;
                            }
                        }
                        else
                            return info.qty;
                    }
                }
                // Reached when no item name matches, or when no match produced a result. Returning
                // 0 tells the caller there is no stock rather than an unknown amount.
                return new decimal(0);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up stock for one detail line by its UserCode instead of its name and uses only the
        /// first item returned. Like QueryGoodsCount, it returns null when offline, on a failed
        /// request or on any exception, and 0 when nothing usable comes back.
        /// </summary>
        public static decimal? QueryGoodsStockByDetail(BillDetail detail)
        {
            if (NetWork.SystemNetWorkStatus != 0 || !NetWork.IsNetWorking)
            {
                return null;
            }

            LitJson.JsonData param = new LitJson.JsonData();
            param["database"] = MasterFormManager.DataBase;

            Dictionary<string, string> GoodsInfo = new Dictionary<string, string>();
            GoodsInfo.Add("usercodes", detail.UserCode);
            GoodsInfo.Add("kid", PosConfigInfo.KID.ToString());
            GoodsInfo.Add("etypeid", UserInfo.EtypeID);
            // The operator's EtypeID and the query range go in the first request here.
            // QueryGoodsCount sends them only in its second request.
            GoodsInfo.Add("stockqueryrang", ((int)PosConfigInfo.stockqueryrange).ToString());
            param["parms"] = LitJson.JsonMapper.ToJson(GoodsInfo);

            HttpRequestResult<string, string> result = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(
                new ServiceRequestParams
                {
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosStockQueryDataService.ajax/GetGoodsStocksListByUserCodes",
                        MasterFormManager.ServiceUrl),
                    MethodParams = param,
                    Timeout = 30 * 1000
                });
            if (result.Status == false)
            {
                return null;
            }
            try
            {
                List<GoodsStockInfo> goods = LitJson.JsonMapper.ToObject<List<GoodsStockInfo>>(result.Value);
                if (goods != null && goods.Count > 0)
                {
                    GoodsStockInfo info = goods[0];
                    // The second query is needed for custom items under IsFreeItem. It is also
                    // needed whenever the detail carries a producedate, validdate or goodsnumber,
                    // and those three values are then sent along with it.
                    if ((!string.IsNullOrEmpty(info.customitemid) && !string.IsNullOrEmpty(info.customitemfrom) && SysDataCache.IsFreeItem)
                        || !string.IsNullOrEmpty(detail.producedate) || !string.IsNullOrEmpty(detail.validdate)
                        || !string.IsNullOrEmpty(detail.goodsnumber))
                    {
                        int itemid = Convert.ToInt32(detail.itemid);

                        LitJson.JsonData param1 = new LitJson.JsonData();
                        param1["database"] = MasterFormManager.DataBase;

                        param1["ptypeid"] = info.ptypeid;
                        param1["ktypeid"] = PosConfigInfo.KID;
                        param1["itemid"] = itemid;
                        param1["iscombined"] = detail.iscombined;
                        param1["producedate"] = detail.producedate;
                        param1["validdate"] = detail.validdate;
                        param1["goodsnumber"] = detail.goodsnumber;
                        param1["etypeid"] = UserInfo.EtypeID;

                        param1["stockqueryrang"] = ((int)PosConfigInfo.stockqueryrange).ToString();

                        HttpRequestResult<string, string> result1 = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(
                            new ServiceRequestParams
                            {
                                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosStockQueryDataService.ajax/GetGoodsStockQtyWithCustItem",
                                    MasterFormManager.ServiceUrl),
                                MethodParams = param1,
                                Timeout = 30 * 1000
                            });

                        if (result1.Status == false)
                        {
                            return null;
                        }
                        // Same reply handling as QueryGoodsCount. A reply with neither Qty nor
                        // Exception falls through to return 0, since there is no loop to continue.
                        Dictionary<string, object> dict = LitJson.JsonMapper.ToObject<Dictionary<string, object>>(result1.Value);
                        if (dict.ContainsKey("Qty"))
                        {
                            return Convert.ToDecimal(dict["Qty"]);
                        }
                        else if (dict.ContainsKey("Exception"))
                        {
                            return null;
                        }
                    }
                    else
                        return info.qty;
                }
                // Also reached when the list is null or empty.
                return new decimal(0);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 保存小票
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        public static string SaveBill(BillIndex bill, bool IsOutMoney = false)
        {
            // Everything up to the code-seed update runs inside one try. Any exception from the
            // data layer or the HTTP calls becomes a "保存小票失败:" message instead of propagating. Any
            // return other than "保存成功！" means the save failed.
            try
            {
                // The money check runs first, so a bill whose totals don't balance never reaches
                // the database or the flow-number logic.
                string JudgePreMoney = CheckPreMoney(bill);
                if (!string.IsNullOrEmpty(JudgePreMoney))
                    return JudgePreMoney;

                // The fresh model is replaced at once by the stored flow-number config. Its Prefix
                // is then rebuilt from GetPrefix with any SplitSign removed, so CheckBillCode and
                // SetBillCodeSeed see the prefix without the separator.
                PosFlowNoConfigModel flowModel = new PosFlowNoConfigModel();
                flowModel = PosFlowNoConfig.GetPosFlowNoConfig();
                if (!string.IsNullOrEmpty(PosFlowNoConfig.SplitSign))
                {
                    flowModel.Prefix = PosFlowNoConfig.GetPrefix().Replace(PosFlowNoConfig.SplitSign, "");
                }
                else
                {
                    flowModel.Prefix = PosFlowNoConfig.GetPrefix();
                }
                // BillTime is always the moment of saving, overwriting any earlier value, and
                // BillDate is derived from it.
                bill.BillTime = DateTime.Now;

                //绑定营业日
                bool warn;
                // GetBuisnessDate maps the clock time to a business day. When it sets warn, the
                // save stops here before anything is written.
                bill.BillDate = Calmebex.PosBLL.PosMonthEndConfigManager.GetBuisnessDate(bill.BillTime, out warn);
                if (warn)
                {
                    return "系统启用了结账时间，但结账时间未设置或已过期，请到ERP平台进行设置！";
                }

                //验证code
                bool check = bill.PosBillNumberID == 0;
                if (check)
                {
                    // Each rejected code is replaced by a new GetPosFlowNo code and checked again.
                    // There is no retry limit, so the loop ends only when the data layer accepts a
                    // code.
                    while (!SaleBillService.CheckBillCode(bill, flowModel))
                    {
                        bill.BillCode = PosFlowNoConfig.GetPosFlowNo();
                    }
                }
                // The local save comes before any server change, so a later failure can be undone
                // by deleting the bill by its PosBillNumberID.
                if (!SaleBillService.Save(bill, flowModel))
                {
                    return "保存小票失败！";
                }
                // Only Draft 0 bills touch coupons and member cards; other drafts are saved
                // locally and go no further. A Backoff bill passes true as isBackBill.
                if (bill.Draft == 0)
                {
                    string updateCouponResult = UpdateCouponCodeInfo(bill, (bill.BillType == (int)BillType.Backoff ? true : false));
                    if (!string.IsNullOrEmpty(updateCouponResult))
                    {
                        // The coupon update failed, so the freshly saved local bill is deleted.
                        // Nothing else has been changed on the server at this point.
                        SaleBillService.DeleteBill(bill.PosBillNumberID);
                        return "保存小票失败,修改优惠券信息失败！";
                    }
                }
                if (bill.Draft == 0)
                {
                    // Card balances are updated after coupons so a failure here can undo both. The
                    // coupon call is repeated with the opposite isBackBill, and the local bill is
                    // deleted. The result of that reversing coupon call is not checked.
                    string updVipCardResult = UpdateVipCardAccountInfo(bill);
                    if (!string.IsNullOrEmpty(updVipCardResult))//扣除会员卡金额失败事务回滚
                    {
                        UpdateCouponCodeInfo(bill, (bill.BillType == (int)BillType.Backoff ? false : true));
                        SaleBillService.DeleteBill(bill.PosBillNumberID);
                        return "保存小票失败,VIP卡扣款失败！";
                    }
                }
                // The seed advances only after every earlier step succeeded, so a failed save does
                // not move the flow number on.
                if (check)
                    SaleBillService.SetBillCodeSeed(flowModel);
            }
            catch (Exception ex)
            {
                return "保存小票失败:" + ex.Message;
            }
            // For a Draft 0 bill with PassType 1, a new thread runs UploadData after the try. The
            // save returns without waiting for the network, and the upload's outcome never reaches
            // this caller.
            switch (bill.Draft)
            {
                case 0:
                    //传上服务器
                    if (PosConfigInfo.PassType == 1)
                    {
                        Thread thread = new Thread(UploadData);
                        thread.Start();
                    }
                    //传上服务器end
                    break;
            }

            return "保存成功！";
        }

        /// <summary>
        /// 检查预收款金额和账户金额是否一致
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        private static string CheckPreMoney(BillIndex bill)
        {
            // Bills with Draft 1 and bills of any type other than Retail skip both checks and pass
            // with an empty string.
            if (bill.Draft == 1)
                return string.Empty;

            if (bill.BillType != (int)BillType.Retail)
                return string.Empty;

            // First rule: TotalInMoney must equal CashMoney minus ChangeMoney plus PreMoney minus
            // SaveInCzMoney. For example, TotalInMoney 98, CashMoney 100, ChangeMoney 3, PreMoney
            // 1 and SaveInCzMoney 0 give 100 - 3 + 1 - 0 = 98, which passes.
            if (bill.TotalInMoney != bill.CashMoney - bill.ChangeMoney + bill.PreMoney - bill.SaveInCzMoney)//销售-会员存款 == 实收金额-找零金额+抹零金额
            {
                return string.Format("保存小票失败，销售{0} 收款{1} 找零{2} 抹零{3}存入储值卡{4}", bill.TotalInMoney, bill.CashMoney, bill.ChangeMoney, bill.PreMoney, bill.SaveInCzMoney);
            }
            decimal atotal = 0;
            decimal cashMoney = 0;
            // Second rule: sum the payment accounts, skipping 预收款 entries and keeping 现金 apart.
            // The cash part is reduced by ChangeMoney and SaveInCzMoney before it is added to the
            // rest.
            bill.accounts.ForEach(m =>
            {
                if (m.Paystyle == EnumDescription.GetFieldText(PayStyle.预收款))
                    return;
                if (bill.BillType == (int)BillType.Retail && m.Paystyle == EnumDescription.GetFieldText(PayStyle.现金))
                    cashMoney += m.ATotal;
                else
                    atotal += m.ATotal;
            });
            // Continuing the example with one 现金 account of 100: atotal = 0 + 100 - 3 - 0 = 97.
            // That equals CashMoney - ChangeMoney - SaveInCzMoney (97) and TotalInMoney - PreMoney
            // (97), so an empty string is returned.
            atotal += cashMoney - bill.ChangeMoney - bill.SaveInCzMoney;
            // Both equalities must hold. A mismatch in either returns a message listing the
            // account sum and the bill's amounts.
            if (atotal != bill.CashMoney - bill.ChangeMoney - bill.SaveInCzMoney || atotal != bill.TotalInMoney - bill.PreMoney)
            {
                return string.Format("保存小票失败，多账户{0} 收款{1} 找零{2} 抹零{3}存入储值卡{4}", atotal, bill.CashMoney, bill.ChangeMoney, bill.PreMoney, bill.SaveInCzMoney);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Switch read by UploadData under its lock. Setting it to false makes later upload runs
        /// return at once, but a run already past the check carries on.
        /// </summary>
        public static bool AllowUpLoad { get; set; }
        /// <summary>
        /// Serializes UploadData runs. SaveBill starts a new thread for each finished bill, so
        /// several may wait here, and each recounts pending bills once it gets the lock.
        /// </summary>
        private static readonly object UploadLock = new object();
        /// <summary>
        /// 上传本地数据库中没有上传的数据到ERP
        /// </summary>
        private static void UploadData()
        {
            lock (UploadLock)
            {
            if (!AllowUpLoad)
                return;
            // A run needs uploads enabled and SystemNetWorkStatus 0. The pending count then comes
            // from one of two queries, picked by PassType, and a count of zero ends the run before
            // any paging.
            if (NetWork.SystemNetWorkStatus != 0)
                return;

            // Bills are fetched and sent in pages of at most 50.
            int pagesize = 50;
            int needUpLoadCount = 0;
            if (PosConfigInfo.PassType == 0)
                needUpLoadCount = PosBillUpLoadManager.GetNeedUpdateCount();
            else
                needUpLoadCount = PosBillUpLoadManager.GetReleaseMacNeedUpdateCount();
            if (needUpLoadCount == 0)
                return;
            // Each pass fetches a page from the local store. The loop ends on the first failed
            // upload or check, an empty page or an exception, and bills not yet marked stay for a
            // later run.
            while (true)
            {
                try
                {
                    List<BillIndex> bills = PosBillUpLoadManager.GetPosBill(pagesize);
                    if (bills != null && bills.Count > 0)
                    {
                        string PosBillNumberIDs = "";
                        string BillCodes = "";
                        string BillGuids = "";
                        string posid = "";
                        List<BillIndex> newBills = new List<BillIndex>();
                        foreach (BillIndex bill in bills)
                        {
                            string posbillnumberid = "";
                            string billGuid = "";
                            posbillnumberid = bill.POSID.ToString();
                            billGuid = "'" + bill.Guid + "'";
                            // Each bill is first checked with the server by its POSID and quoted
                            // Guid. A non-empty answer means the bill is only marked through
                            // UpdateBillState and not sent again. An empty answer adds the bill to
                            // this batch.
                            string changeState = ValidateUploadBill(posbillnumberid, billGuid);
                            if (!string.IsNullOrEmpty(changeState))
                            {
                                Log.Debug(string.Format("历史未上传数据，本次只修改状态：SELECT UpLoadBillnumberID as billnumberid from possalebillindexall with(nolock) where guid in ({0}) and posid= {1} AND UpLoadBillnumberID = {2}", billGuid, posbillnumberid, bill.PosBillNumberID.ToString()));
                                PosBillUpLoadManager.UpdateBillState(bill.PosBillNumberID.ToString());
                            }
                            else
                            {
                                Log.Debug(string.Format("新增单据开始：SELECT UpLoadBillnumberID as billnumberid from possalebillindexall with(nolock) where guid in ({0}) and posid= {1} AND UpLoadBillnumberID = {2}", billGuid, posbillnumberid, bill.PosBillNumberID.ToString()));
                                // IDs, codes and quoted guids are joined with trailing commas,
                                // which are trimmed after the loop. Guids g1 and g2 give
                                // 'g1','g2'.
                                PosBillNumberIDs = PosBillNumberIDs + bill.PosBillNumberID.ToString() + ",";

                                BillCodes = BillCodes + bill.BillCode + ",";

                                BillGuids = BillGuids + "'" + bill.Guid + "',";

                                // posid keeps the POSID of the last bill added and is used for the
                                // whole batch check after the upload.
                                posid = bill.POSID.ToString();
                                newBills.Add(bill);
                            }

                        }

                        // If every bill on the page was only re-marked, nothing is sent and the
                        // loop fetches another page. This test must come before the trims below,
                        // because Remove(-1) on an empty string throws.
                        if (newBills.Count == 0)
                            continue;
                        PosBillNumberIDs = PosBillNumberIDs.Remove(PosBillNumberIDs.Length - 1);
                        BillCodes = BillCodes.Remove(BillCodes.Length - 1);
                        BillGuids = BillGuids.Remove(BillGuids.Length - 1);
                        Log.Debug("准备上传单据billcodes：" + BillCodes);

                        //在此时转换新的结构,上传jsonstring
                        string billstring = LitJson.JsonMapper.ToJson(newBills);

                        LitJson.JsonData param = new LitJson.JsonData();
                        param["billstring"] = billstring;
                        param["database"] = MasterFormManager.DataBase;
                        HttpRequestResult<string, string> result = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(
                            new ServiceRequestParams
                            {
                                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/SaveBill",
                                    MasterFormManager.ServiceUrl),
                                MethodParams = param,
                                Timeout = 30 * 1000
                            });

                        // An empty reply counts as false. A true reply is confirmed by asking the
                        // server about the batch guids. That answer, with quotes stripped, is the
                        // id list passed to UpdateBillState.
                        if (Convert.ToBoolean(result.Value == "" ? "false" : result.Value))
                        {
                            string posbillnumberids = ValidateUploadBill(posid, BillGuids);
                            if (string.IsNullOrEmpty(posbillnumberids))
                            {
                                Log.Error("上传单据回写验证错误");
                                // An empty confirmation stops the run and leaves the whole page
                                // unmarked locally.
                                break;
                            }
                            PosBillUpLoadManager.UpdateBillState(posbillnumberids);
                            Log.Debug("成功上传单据billcodes：" + BillCodes);
                            Log.InfoFormat("数据上传  单据数:{0} 流水号：{1}", bills.Count, BillCodes);
                        }
                        else
                        {
                            Log.Debug("上传失败单据billcodes：" + BillCodes);
                            Log.Debug("上传数据时ERP发生异常 返回状态不为成功");
                            break;
                        }
                    }
                    else
                    {
                        // When no page is left, the server is asked to combine bills and the run
                        // ends.
                        CombineBill();
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including a non-boolean reply, is logged and ends the run.
                    // Leaving the lock block releases UploadLock for the next waiting thread.
                    Log.Debug(ex.Message);
                    Log.Error("上传单据错误");
                    break;
                }
            }
            }
        }

        /// <summary>
        /// Sends the POS id and a comma-separated list of quoted guids to the server. It returns
        /// the reply with every double quote removed, or an empty string when the reply is null or
        /// empty. Both checks in UploadData treat empty as nothing found.
        /// </summary>
        private static string ValidateUploadBill(string posid, string guids)
        {
            LitJson.JsonData param = new LitJson.JsonData();
            param["posid"] = posid;
            param["guids"] = guids;
            param["database"] = MasterFormManager.DataBase;

            HttpRequestResult<string, string> result = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(
                new ServiceRequestParams
                {
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/ValidateUploadBill",
                        MasterFormManager.ServiceUrl),
                    MethodParams = param,
                    Timeout = 30 * 1000
                });
            // The reply is written at error level on every call, not only when something fails.
            Log.Error(string.Format("ValidateUploadBill返回结果：{0}", result.Value));
            if (!string.IsNullOrEmpty(result.Value))
            {
                return result.Value.ToString().Replace("\"", "");
            }
            return "";
        }

        /// <summary>
        /// 上传寄存数据
        /// </summary>
        public static void UpLoadDepositBill(out string msg)
        {
            // Manual upload of deposit bills that always sets msg: offline, nothing pending,
            // success, a server refusal and an exception each give their own text.
            if (!((NetWork.SystemNetWorkStatus == 0)))
            {
                msg = "单机状态下不能上传小票";
                return;
            }

            int pagesize = 50;
            int needUpLoadCount = 0;
            needUpLoadCount = PosBillUpLoadManager.GetReleaseDepositBillNeedUpdateCount();

            if (needUpLoadCount == 0)
            {
                msg = "所有寄存单据已经上传，没有需要上传的寄存单据";
                return;
            }
            // The final break after the try ends the loop after one pass whatever happened. Each
            // call therefore sends at most one page of up to 50 bills and reports on that page
            // only.
            while (true)
            {
                try
                {
                    List<DepositBillIndex> bills = PosBillUpLoadManager.GetDepositBill(pagesize);
                    if (bills != null && bills.Count > 0)
                    {
                        string DepositBillIds = "";
                        string BillCodes = "";

                        foreach (DepositBillIndex bill in bills)
                        {
                            DepositBillIds = DepositBillIds + bill.DepositBillID.ToString() + ",";
                            BillCodes = BillCodes + bill.BillCode + ",";
                        }

                        // The page holds at least one bill here, so each joined string has a
                        // trailing comma to remove.
                        DepositBillIds = DepositBillIds.Remove(DepositBillIds.Length - 1);
                        BillCodes = BillCodes.Remove(BillCodes.Length - 1);
                        Log.Debug("准备上传寄存单据billcodes：" + BillCodes);

                        //在此时转换新的结构,上传jsonstring
                        string billstring = LitJson.JsonMapper.ToJson(bills);

                        LitJson.JsonData param = new LitJson.JsonData();
                        param["billstring"] = billstring;
                        param["database"] = MasterFormManager.DataBase;
                        HttpRequestResult<string, string> result = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(
                            new ServiceRequestParams
                            {
                                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/SavDepositBill",
                                    MasterFormManager.ServiceUrl),
                                MethodParams = param,
                                Timeout = 30 * 1000
                            });

                        // An empty reply counts as false. On a true reply the sent ids go straight
                        // to UpdateDepositBillState, with no second server check as in UploadData.
                        if (Convert.ToBoolean(result.Value == "" ? "false" : result.Value))
                        {
                            PosBillUpLoadManager.UpdateDepositBillState(DepositBillIds);
                            Log.Debug("成功上传寄存单据billcodes：" + BillCodes);
                            Log.InfoFormat("寄存数据上传  单据数:{0} 流水号：{1}", bills.Count, BillCodes);
                            msg = "上传成功";
                            break;
                        }
                        else
                        {
                            Log.Debug("上传失败寄存单据billcodes：" + BillCodes);
                            Log.Debug("上传寄存数据时ERP发生异常 返回状态不为成功");
                            msg = "上传寄存数据时ERP发生异常 返回状态不为成功";
                        }
                    }
                    else
                    {
                        msg = "上传失败，没有需要上传的寄存单据";
                        break;
                    }
                }
                catch (Exception ex)
                {
                    Log.Debug(ex.Message);
                    msg = "上传失败：" + ex.Message;
                }
                break;
            }
        }

        /// <summary>
        /// 合单操作
        /// </summary>
        public static void CombineBill()
        {
            // Posts only the database name to the combine endpoint. The reply is not read, so
            // callers get no sign of failure.
            LitJson.JsonData param = new LitJson.JsonData();
            param["database"] = MasterFormManager.DataBase;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(
                    new ServiceRequestParams
                    {
                        Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/BeingCombineBill",
                            MasterFormManager.ServiceUrl),
                        MethodParams = param
                    });
        }
        /// <summary>
        /// 更新vip卡余额
        /// </summary>
        /// <param name="account"></param>
        ///<param name="VipCardCode">会员卡</param>
        /// <returns></returns>
        private static string UpdateVipCardInfo(BillAccout account, string VipCardCode, BillIndex bill)
        {
            //判断vip卡
            if (VipCardCode == null
                || VipCardCode.Trim() == ""
                || VipCardCode.Trim() == string.Empty)
            {
                // A null, empty or whitespace card code means no member card. The method then
                // returns an empty string without contacting the server.
                return "";
            }
            //更新服务器上的数据
            LitJson.JsonData param = new LitJson.JsonData();
            param["VipCardCode"] = VipCardCode;
            // For a Retail bill the account amount is sent as is, and for a Backoff bill it is
            // negated: an ATotal of 20 is sent as -20. A null account sends "0". Other bill types
            // send neither vipmoney nor totalmoney.
            if (bill.BillType == (int)BillType.Retail)
            {

                param["vipmoney"] = (account == null ? "0" : account.ATotal + "");
                param["totalmoney"] = bill.TotalInMoney.ToString();
            }
            if (bill.BillType == (int)BillType.Backoff)
            {
                param["vipmoney"] = (account == null ? "0" : -account.ATotal + "");
                param["totalmoney"] = bill.TotalInMoney.ToString();
            }
            param["database"] = MasterFormManager.DataBase;
            param["posname"] = PosConfigInfo.FullName;
            // danjuId here is the bill code, while the log record below uses the account's
            // BillNumberId.
            param["danjuId"] = bill.BillCode.ToString();
            param["posid"] = PosConfigInfo.ID; //pos机编号
            HttpRequestResult<string, string> result = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(
                new ServiceRequestParams
                {
                    MethodParams = param,
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/UpdateVipCardInfo",
                        MasterFormManager.ServiceUrl)
                });
            if (!result.Status)
            {
                return "连接服务器失败！";
            }
            else if (!Convert.ToBoolean(result.Value))
            {
                return "会员卡无效或余额不足";
            }

            // After a true reply, a log record is built and sent from a separate thread, so this
            // method returns without waiting. The record's vipmoney is the account amount before
            // any negation.
            LogEntity entity = new LogEntity();
            entity.database = MasterFormManager.DataBase;
            entity.vipmoney = account == null ? "0" : account.ATotal + "";
            entity.VipCardCode = VipCardCode;
            entity.PosName = PosConfigInfo.FullName;
            entity.DanjuId = account == null ? "0" : account.BillNumberId + "";
            entity.BillData = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            entity.TotalMoney = bill.TotalInMoney + "";
            Thread thread = new Thread(new ParameterizedThreadStart(AddLogToServer));
            thread.Start(entity);
            return "";
        }

        /// <summary>
        /// 更新vip卡余额
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        private static string UpdateVipCardAccountInfo(BillIndex bill)
        {
            // Collects every account paid with the configured VIPMoneyID type into one list and
            // sends it in a single request. An empty list means no card is involved, and the
            // method returns success without a call.
            IList<BillAccout> list = new List<BillAccout>();
            BillAccout vipAccount = new BillAccout();
            foreach (BillAccout account in bill.accounts)
            {
                // temp is the same object as the bill's account entry; BillAccout must be a
                // reference type, since SaveBill(int) assigns through its foreach variable. The
                // negation and TotalMoney below therefore change the bill's own accounts too.
                BillAccout temp = account;
                if (temp.ATypeID == PosConfigInfo.VIPMoneyID)
                {
                    // For a Backoff bill the amount is negated: an ATotal of 20 is sent as -20.
                    if (bill.BillType == (int)BillType.Backoff)
                        temp.ATotal = temp.ATotal * -1; //金额取反
                    temp.TotalMoney = 0;

                    // Only the account whose VipCardID matches the bill's card carries the bill's
                    // TotalInMoney; other card accounts send TotalMoney 0.
                    if (temp.VipCardID == bill.VipCardID)
                    {
                        temp.TotalMoney = bill.TotalInMoney;
                        vipAccount = temp;
                    }
                    list.Add(temp);
                }
            }
            // If the bill has a member card but no card-money account for it, a zero-amount entry
            // for that card is added so the bill's total still reaches the server. Card 7 paid
            // fully in cash yields one entry with VipCardID 7, ATotal 0 and TotalMoney equal to
            // TotalInMoney.
            if (vipAccount.VipCardID <= 0 && bill.VipCardID > 0)
            {
                vipAccount.VipCardID = bill.VipCardID;
                vipAccount.VipCardCode = bill.VipCardCode;
                vipAccount.ATotal = 0;
                vipAccount.TotalMoney = bill.TotalInMoney;
                list.Add(vipAccount);
            }
            if (list.Count == 0)
                return "";

            LitJson.JsonData param = new LitJson.JsonData();

            try
            {
                string input = LitJson.JsonMapper.ToJson(list);

                param["vipcardaccountjson"] = input;
                param["posid"] = PosConfigInfo.ID;
                param["database"] = MasterFormManager.DataBase;

                HttpRequestResult<string, string> result = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(
                                new ServiceRequestParams
                                {
                                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/UpdateVipCardInfo",
                                        MasterFormManager.ServiceUrl),
                                    MethodParams = param,
                                    Timeout = 30 * 1000
                                });
                // An empty reply counts as false. A true reply starts one AddLogToServer thread
                // per entry. Any other reply returns the message that makes SaveBill reverse the
                // coupon change and delete the bill.
                if (Convert.ToBoolean(result.Value == "" ? "false" : result.Value))
                {
                    foreach (BillAccout account in list)
                    {
                        BillAccout item = account;
                        LogEntity entity = new LogEntity();
                        entity.database = MasterFormManager.DataBase;
                        entity.vipmoney = item.ATotal + "";
                        entity.VipCardCode = item.VipCardCode;
                        entity.PosName = PosConfigInfo.FullName;
                        entity.DanjuId = item.BillNumberId + "";
                        entity.BillData = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        entity.TotalMoney = item.TotalMoney + "";

                        Thread thread = new Thread(new ParameterizedThreadStart(AddLogToServer));
                        thread.Start(entity);
                    }
                    return "";
                }
                else
                {
                    return "会员卡无效或余额不足";
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including a non-boolean reply, return their message, which SaveBill
                // also treats as failure and rolls back.
                return ex.Message;
            }
        }

        /// <summary>
        /// 更新优惠券信息
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="isBackBill"></param>
        /// <returns></returns>
        private static string UpdateCouponCodeInfo(BillIndex bill, bool isBackBill)
        {
            // A bill with no coupon code needs no server call and succeeds with an empty string.
            // For such bills the reversing call in SaveBill does nothing.
            if (string.IsNullOrEmpty(bill.CouponCode) || bill.CouponCode.Trim() == "")
                return "";

            LitJson.JsonData param = new LitJson.JsonData();
            param["CouponCodes"] = bill.CouponCode;
            // SaveBill passes the opposite isBackBill value to undo an earlier call for the same
            // coupon codes.
            param["isBackBill"] = isBackBill;
            param["database"] = MasterFormManager.DataBase;
            HttpRequestResult<string, string> result = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(
                new ServiceRequestParams
                {
                    MethodParams = param,
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/UpdateCouponCodeInfo",
                        MasterFormManager.ServiceUrl)
                });
            // An empty string is success. A failed connection or a false reply each return a
            // message. A non-boolean reply throws to SaveBill's catch.
            if (result.Status == false)
            {
                return "连接服务器失败！";
            }
            else if (!Convert.ToBoolean(result.Value))
            {
                return "更新优惠券状态信息失败";
            }
            return "";
        }


        /// <summary>
        /// Thread entry point for one LogEntity. It posts the record to the money-log endpoint and
        /// writes to the local log only on failure, since nothing waits for its result.
        /// </summary>
        public static void AddLogToServer(object obj)
        {
            // obj is cast with as, so an argument that is not a LogEntity gives null. The first
            // property read then throws into the catch, which logs the stack trace.
            LogEntity item = obj as LogEntity;
            try
            {
                LitJson.JsonData param = new LitJson.JsonData();
                param["VipCardCode"] = item.VipCardCode;
                param["vipmoney"] = item.vipmoney;
                param["database"] = MasterFormManager.DataBase;
                param["PosName"] = item.PosName;
                param["DanjuId"] = item.DanjuId;
                param["BillData"] = item.BillData;
                param["TotalMoney"] = item.TotalMoney;
                HttpRequestResult<string, string> result = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(
                    new ServiceRequestParams
                    {
                        MethodParams = param,
                        Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/AddPosVipMoneyLog", MasterFormManager.ServiceUrl)
                    });
                // A failed connection is logged, and the value check still runs. If that check
                // throws, the catch logs the stack trace.
                if (result.Status == false)
                {
                    Log.Debug("连接服务器失败:GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/AddPosVipMoneyLog");
                }
                if (!Convert.ToBoolean(result.Value))
                {
                    Log.Debug("GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/AddPosVipMoneyLog:会员卡无效或余额不足" + item.VipCardCode);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.StackTrace);
            }
        }
        /// <summary>
        /// 获取小票列表
        /// </summary>
        /// <param name="draft">0小票1挂单</param>
        /// <returns></returns>
        public static IList<BillIndex> GetBills(int draft)
        {
            // Reads bills with the given draft value from the local store. Every amount is rounded
            // in place with the same DigitUtils rules used when saving, so the bills come back at
            // the configured precision.
            IList<BillIndex> bills = SaleBillService.GetBills(draft);
            foreach (BillIndex bill in bills)
            {
                bill.TotalQty = DigitUtils.ToQty(bill.TotalQty);
                bill.TotalMoney = DigitUtils.ToTotal(bill.TotalMoney);
                bill.TotalInMoney = DigitUtils.ToTotal(bill.TotalInMoney);
                bill.VipBeforeMoney = DigitUtils.ToTotal(bill.VipBeforeMoney);
                bill.CashMoney = DigitUtils.ToTotal(bill.CashMoney);
                bill.ChangeMoney = DigitUtils.ToTotal(bill.ChangeMoney);
                bill.PreferenceMoney = DigitUtils.ToTotal(bill.PreferenceMoney);
                bill.PreMoney = DigitUtils.ToTotal(bill.PreMoney);
                bill.VipCurrentMoney = DigitUtils.ToTotal(bill.VipCurrentMoney);
                foreach (BillDetail detail in bill.details)
                {
                    detail.BackQty = DigitUtils.ToQty(detail.BackQty);
                    detail.Qty = DigitUtils.ToQty(detail.Qty);
                    detail.Discount = DigitUtils.ToDiscount(detail.Discount);
                    detail.Price = DigitUtils.ToPrice(detail.Price);
                    detail.RetailPrice = DigitUtils.ToPrice(detail.RetailPrice);
                    detail.RetailTotal = DigitUtils.ToTotal(detail.RetailTotal);
                    detail.Tax = DigitUtils.ToTax(detail.Tax);
                    detail.Total = DigitUtils.ToTotal(detail.Total);
                }
                foreach (BillAccout account in bill.accounts)
                {
                    account.ATotal = DigitUtils.ToTotal(account.ATotal);
                }
            }
            return bills;
        }
        /// <summary>
        /// 删除小票、切删除小票详细
        /// </summary>
        /// <param name="posBillNumberID"></param>
        /// <returns></returns>
        public static bool DeleteBill(int posBillNumberID)
        {
            // Deletes the bill through the data layer; SaveBill uses the same call to undo a local
            // save.
            return SaleBillService.DeleteBill(posBillNumberID);
        }

        /// <summary>
        /// 按小类统计销售
        /// </summary>
        /// <param name="startTime">统计开始时间</param>
        /// <param name="now">统计结束时间</param>
        /// <returns></returns>
        public static List<DataTable> GetBillClassItems(DateTime startTime, DateTime now)
        {
            return SaleBillService.GetBillClassItems(startTime, now);
        }
        /// <summary>
        /// 取最大小票日期
        /// </summary>
        /// <param name="excludeNow">是否排除今天</param>
        /// <returns></returns>
        public static DateTime GetMaxBillDate(DateTime excludeNow)
        {
            // The result is cached under CacheKey.MaxBillDate. When the factory runs, it queries
            // the data layer and stores the value with the 43200 argument. excludeNow reaches the
            // query only through this factory.
            CacheKey key = CacheKey.MaxBillDate;
            DateTime defaultValue = DateTime.MinValue;
            CacheValueField cacheValueField = CacheList.GetCache(key, DateTime.Now,
                () => {
                    CacheValueField cache = new CacheValueField();
                    cache.Value = SaleBillService.GetMaxBillDate(excludeNow);
                    CacheList.AddCache(key, 43200, (DateTime)cache.Value);
                    return cache;
                });
            // The cached value is cast back to DateTime, so whatever the factory stores must be a
            // DateTime.
            return (DateTime)cacheValueField.Value;
        }
        /// <summary>
        /// 小票明细统计
        /// </summary>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="eid">仓库权限</param>
        /// <param name="saleeid">营业员权限</param>
        /// <returns></returns>
        public static DataTable GetBillDetails(DateTime startDate, DateTime endDate, int eid, int saleeid, bool byBillTime = false)
        {
            // A null table from the data layer is returned as null. Otherwise four string columns
            // are added, filled row by row, and then swapped in for the original columns of the
            // same names.
            DataTable dataTable = SaleBillService.GetBillDetails(startDate, endDate, eid, saleeid, byBillTime);
            if (dataTable == null)
                return null;
            // New string columns are used because a column's DataType cannot be changed once the
            // table holds rows. Callers still find Coupon, cashmoneytotal and totalinmoney under
            // their old names, now as text, plus the new isuploadtext.
            DataColumn col = new DataColumn();
            col.ColumnName = "isuploadtext";
            col.DataType = typeof(string);
            dataTable.Columns.Add(col);

            DataColumn couponCol = new DataColumn();
            couponCol.ColumnName = "CouponText";
            couponCol.DataType = typeof(string);
            dataTable.Columns.Add(couponCol);

            DataColumn cashMoneyTotalCol = new DataColumn();
            cashMoneyTotalCol.ColumnName = "CashMoneyTotalText";
            cashMoneyTotalCol.DataType = typeof(string);
            dataTable.Columns.Add(cashMoneyTotalCol);

            DataColumn totalInMoneyCol = new DataColumn();
            totalInMoneyCol.ColumnName = "TotalInMoneyText";
            totalInMoneyCol.DataType = typeof(string);
            dataTable.Columns.Add(totalInMoneyCol);

            foreach (DataRow dr in dataTable.Rows)
            {
                // Rows typed 退货 show payment amounts as negatives: cashmoneytotal 25.5 becomes
                // -25.5 after ToTotal. totalinmoney is not negated. vipcode, alipay, wxpay and the
                // other payment columns are negated in their own columns.
                if (dr["salebilltype"].ToString() == "退货")
                {
                    dr["CashMoneyTotalText"] = -DigitUtils.ToTotal(dr["cashmoneytotal"]);//退货取负
                    dr["vipcode"] = -DigitUtils.ToTotal(dr["vipcode"]);//退货取负
                    dr["alipay"] = -DigitUtils.ToTotal(dr["alipay"]);//退货取负
                    dr["wxpay"] = -DigitUtils.ToTotal(dr["wxpay"]);//退货取负
                    dr["jfpay"] = -DigitUtils.ToTotal(dr["jfpay"]);//退货取负
                    dr["dealbtype"] = -DigitUtils.ToTotal(dr["dealbtype"]);//退货取负
                    dr["Bank"] = -DigitUtils.ToTotal(dr["Bank"]);
                    dr["AllInPay"] = -DigitUtils.ToTotal(dr["AllInPay"]);
                    dr["CouponText"] = -DigitUtils.ToTotal(dr["Coupon"]);
                    dr["TotalInMoneyText"] = DigitUtils.ToTotal(dr["totalinmoney"]);
                    dr["CustomPay1Money"] = -DigitUtils.ToTotal(dr["CustomPay1Money"]);//退货取负
                    dr["CustomPay2Money"] = -DigitUtils.ToTotal(dr["CustomPay2Money"]);//退货取负
                }
                else
                {
                    dr["CashMoneyTotalText"] = DigitUtils.ToTotal(dr["cashmoneytotal"]);
                    dr["TotalInMoneyText"] = DigitUtils.ToTotal(dr["totalinmoney"]);
                    dr["CouponText"] = DigitUtils.ToTotal(dr["Coupon"]);
                }
                // An isupload of 1 shows as 已上传 and any other number as 未上传. A DBNull value makes
                // Convert.ToInt32 throw.
                dr["isuploadtext"] = Convert.ToInt32(dr["isupload"]) == 1 ? "已上传" : "未上传";
            }
            // The originals are removed before the renames so the new names don't collide with
            // existing columns.
            dataTable.Columns.Remove("Coupon");
            dataTable.Columns.Remove("cashmoneytotal");
            dataTable.Columns.Remove("totalinmoney");
            dataTable.Columns["CouponText"].ColumnName = "Coupon";
            dataTable.Columns["CashMoneyTotalText"].ColumnName = "cashmoneytotal";
            dataTable.Columns["TotalInMoneyText"].ColumnName = "totalinmoney";
            return dataTable;
        }
        /// <summary>
        /// 按商品统计销售
        /// </summary>
        /// <param name="startdate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="usercode">商品编码</param>
        /// <param name="fullname">商品全称</param>
        /// <param name="eid">仓库权限</param>
        /// <param name="saleeid">营业员权限</param>
        /// <returns></returns>
        public static DataTable GetPtypeSaleDetails(DateTime startdate, DateTime endDate, string usercode, string fullname, int eid, int saleeid, bool byBillTime = false)
        {
            DataTable dataTable = SaleBillService.GetPtypeSaleDetails(startdate, endDate, usercode, fullname, eid, saleeid, byBillTime);
            if (dataTable == null)
                return null;

            // Each row's price, discount, quantity and total are rounded and written back as
            // strings. If one conversion throws, the rest of that row is left as it was and the
            // loop moves to the next row.
            foreach (DataRow row in dataTable.Rows)
            {
                try
                {
                    //处理需要保留小数位的值
                    row["retailprice"] = DigitUtils.ToPrice(row["retailprice"]).ToString();
                    row["discount"] = DigitUtils.ToDiscount(row["discount"]).ToString();
                    row["price"] = DigitUtils.ToPrice(row["price"]).ToString();
                    row["qty"] = DigitUtils.ToQty(row["qty"]).ToString();
                    row["ptypetotal"] = DigitUtils.ToTotal(row["ptypetotal"]).ToString();
                }
                catch
                {
                }
            }

            return dataTable;
        }

        /// <summary>
        /// 挂单数量
        /// </summary>
        /// <returns></returns>
        public static string GetHangBillCount()
        {
            // The count comes back from the data layer as text.
            return SaleBillService.GetHangBillCount();
        }
        /// <summary>
        /// 商品是否已停用
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public static bool IsGoodStop(string pid)
        {
            // Returns the data layer's stop flag for this item id as is.
            return SaleBillService.IsGoodStop(pid);
        }
        public static bool IsGoodsExists(string pid)
        {
            // Whether the data layer finds an item with this id; stop status is checked separately
            // by IsGoodStop.
            return SaleBillService.IsGoodsExists(pid);
        }
    }
}
