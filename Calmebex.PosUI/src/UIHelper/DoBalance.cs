/*
 * Runs checkout for the retail form: it validates typed amounts, checks the bill's rows, saves the
 * finished sale or return, and loads member cards and their prices. Balance is the entry point. It
 * runs the pre-checks, then either saves a return directly or opens the balance dialog for a sale.
 * Single-tender keys (cash, bank card, stored value) go through DealData and SaveData, while mixed
 * tender arrives through DoAllBalance and SaveBalanceData. Every method reads and writes the
 * retail form held in the static Retail field, so NewDoBalance must run before anything else here.
 * Bill and member-card state is shared through the global RetailVar.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Calmebex.PosModel;
using Calmebex.PosBLL;
using Calmebex.PosDAL.IDAL;
using Calmebex.Enums;
using Calmebex.PosDAL;
using Calmebex.Peripheral;
using System.Text.RegularExpressions;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using ZalneVio.Controls;
using Calmebex.PosUI.Coupon;
using DALFactory = Calmebex.PosDAL.DALFactory;
using Calmebex.PosUI.Promo;
using Newtonsoft.Json.Linq;
using LitJson;
using Calmebex.MessageBoxForm;


namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 结算相关
    /// </summary>
    static class DoBalance
    {
        /// <summary>
        /// Main retail form set by NewDoBalance; every other method dereferences it, so calling
        /// them before NewDoBalance throws a NullReferenceException.
        /// </summary>
        private static RetailForm Retail;
        /// <summary>
        /// Bank-card dialog kept by DoBankBalance so that SaveData and SaveBalanceData can read its
        /// amount and close it once the bill is saved.
        /// </summary>
        private static BankBalaceForm Bank;
        /// <summary>
        /// Backing store for the public code property; nothing else in this class reads or writes
        /// it.
        /// </summary>
        private static string balanceCode;
        private static decimal MultBankPayMoney = 0;
        /// <summary>
        /// 传入主窗体
        /// </summary>
        /// <param name="retail"></param>
        public static void NewDoBalance(RetailForm retail)
        {
            Retail = retail;
        }

        /// <summary>
        /// 判断字符串是否为数字
        /// </summary>
        /// <param name="value">要判断的字符串</param>
        /// <returns></returns>
        public static bool IsNumeric(string value)
        {
            // Both parts are optional, so "", "." and "12." all match; DealData therefore rejects
            // empty and "." input before calling this.
            return Regex.IsMatch(value, @"^\d*[.]?\d*$");
        }


        /// <summary>
        /// 判断字符串是否为数字
        /// </summary>
        /// <param name="value">要判断的字符串</param>
        /// <returns></returns>
        public static bool IsNum(string value)
        {
            // Only ASCII digits pass; the empty string also matches because of the * quantifier.
            return Regex.IsMatch(value, @"^[0-9]*$");
        }
        /// <summary>
        /// 判断是否为权限允许的金额类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsTotalNumeric(string value)
        {
            int dlen = DigitUtils.TotalDigit;
            // With TotalDigit = 2, "12.3" and "12." pass but "12.345", "-5" and ".5" fail, because
            // at least one digit is required before the point.
            bool ishalf = Regex.IsMatch(value, @"^\d+(\.\d{0," + dlen + @"})?$") && IsHalf(value);
            return ishalf;
        }
        /// <summary>
        /// 判断是否为权限允许的金额类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsTotalNumericOrPostived(string value)
        {
            int dlen = DigitUtils.TotalDigit;
            // Same as IsTotalNumeric but allows one leading minus sign, so "-12.30" passes when
            // TotalDigit is 2.
            bool ishalf = Regex.IsMatch(value, @"^-?\d+(\.\d{0," + dlen + @"})?$") && IsHalf(value);
            return ishalf;
        }
        /// <summary>
        /// 获取允许的金额类型的数值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static decimal GetTotalNumberic(string value)
        {
            // The decimal limit here is a fixed 10 places rather than DigitUtils.TotalDigit, and
            // any input that fails the pattern or IsHalf becomes the rounded zero.
            bool ishalf = Regex.IsMatch(value, @"^\d+(\.\d{0,10})?$") && IsHalf(value);
            if (ishalf)
            {
                return DigitUtils.ToTotal(value);
            }
            return DigitUtils.ToTotal(0);
        }
        /// <summary>
        /// 判断数字合法性
        /// </summary>
        /// <param name="value">数字字符串</param>
        /// <param name="lenght">数字长度</param>
        /// <returns></returns>
        public static bool IsTotalNumeric(string value, int lenght)
        {
            // The integer part is limited to lenght digits and the fraction to two places, so with
            // lenght = 4, "1234.56" passes and "12345" fails.
            return Regex.IsMatch(value, @"^\d{1," + lenght + @"}(\.\d{0,2})?$") && IsHalf(value);
        }
        /// <summary>
        /// 判断价格的合法性
        /// </summary>
        /// <param name="value">价格值</param>
        /// <returns></returns>
        public static bool IsPriceNumeric(string value)
        {
            int dlen = DigitUtils.PriceDigit;
            // The fraction length follows the configured price precision; the integer part has no
            // length limit.
            return Regex.IsMatch(value, @"^\d+(\.\d{0," + dlen + @"})?$") && IsHalf(value);
        }
        /// <summary>
        /// 判断价格的合法性
        /// </summary>
        /// <param name="value"></param>
        /// <param name="lenght"></param>
        /// <returns></returns>
        public static bool IsPriceNumeric(string value, int lenght)
        {
            int dlen = DigitUtils.PriceDigit;
            // Combines an integer-part limit of lenght digits with the configured price precision
            // for the fraction.
            return Regex.IsMatch(value, @"^\d{1," + lenght + @"}(\.\d{0," + dlen + @"})?$") && IsHalf(value);
        }
        /// <summary>
        /// 判断数量的合法性
        /// </summary>
        /// <param name="value">数字字符串</param>
        /// <returns></returns>
        public static bool IsQtyNumeric(string value)
        {
            int dlen = DigitUtils.QtyDigit;
            // Quantities are limited to six integer digits, so "999999.5" can pass but "1000000"
            // fails, whatever QtyDigit is.
            return Regex.IsMatch(value, @"^\d{1,6}(\.\d{0," + dlen + @"})?$") && IsHalf(value);
        }
        /// <summary>
        /// 是否半角
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsHalf(string value)
        {
            // Compares character count with the byte count in Encoding.Default, so any character
            // that takes more than one byte there (for example a full-width digit under a
            // double-byte code page) makes the string fail.
            return value.Length == Encoding.Default.GetByteCount(value);
        }
        /// <summary>
        /// 是否小于等于100
        /// </summary>
        /// <param name="value"></param>
        public static bool IntlessThan100(string value)
        {
            // Accepts 1 to 99 only: "0", "05" and "100" all fail despite the method name.
            return Regex.IsMatch(value, @"^[1-9]\d?$");
        }
        /// <summary>
        /// 尝试促销
        /// </summary>
        private static void TryPromoWithBalance()
        {
            // Automatic promotion runs only when the feature is on, the bill is in Write state and
            // no promotion rule is already applied.
            if (!PosConfigInfo.autopromotions || RetailVar.RetailCurrState == RetailState.Promo || RetailVar.PromoRuleId > 0 || RetailVar.RetailCurrState != RetailState.Write)
                return;
            PromoForBillRun promomanager = new PromoForBillRun(Retail);
            promomanager.TryPromoWithBalance();
            // The grid is refreshed after the promotion pass so the totals that Balance reads next
            // come from the updated rows.
            Retail.DoChangeGrid();
        }

        /// <summary>
        /// Writes baseqty = qty × unitrate into each detail dictionary and returns the sum, for
        /// example qty 2 with unitrate 12 gives baseqty 24.
        /// </summary>
        private static void DealBaseQtyWhenPromo(IList<Dictionary<string, object>> details, out decimal totalbaseqty)
        {
            totalbaseqty = 0;
            if (details == null || details.Count == 0) return;
            foreach (var item in details)
            {
                decimal qty, unitrate;
                // A value that fails to parse leaves qty or unitrate at 0, so that row adds 0 to
                // the total instead of throwing; a missing key or null value still throws.
                decimal.TryParse(item["qty"].ToString(), out qty);
                decimal.TryParse(item["unitrate"].ToString(), out unitrate);

                // The product is rounded to the configured quantity precision before it is stored
                // and added to the total.
                decimal baseqty = DigitUtils.ToQty(qty * unitrate);
                item["baseqty"] = baseqty;
                totalbaseqty += baseqty;
            }
        }

        public static string code
        {
            get { return balanceCode; }
            set { balanceCode = value; }
        }

        /// <summary>
        /// 结算
        /// </summary>
        internal static void Balance()
        {
            // When the first pay style the operator has rights to comes back as ChuJing,
            // settlement is refused outright.
            if (BalanceHelper.GetFirstHasRightPayStyle() == PayStyle.ChuJing)
            {
                Retail.lblTip.Text = "没有任何结算权限，请确认后重试！";
                return;
            }

            //单机状态下不能进行会员卡上的结算
            if (NetWork.SystemNetWorkStatus == NetWorkStatus.Offline && RetailVar.VipCardId != -1)
            {
                //单机状态下不能进行
                Retail.lblTip.Text = string.Format("单机状态下无法对会员卡单据进行{0}处理！", RetailVar.RetailCurrState == RetailState.BuyBack ? "退货" : "结算");
                // Offline settlement is refused whenever a member card is on the bill; the message
                // says return or settle depending on the current state.
                return;
            }

            //先检查是否日结
            if (!DayBanalcesManager.MaxBillIsOfDay(DateTime.Now))
            {
                DayBanalcesManager daybll = new DayBanalcesManager();
                // If the newest bill is not from today, that bill's day must already be closed
                // before another bill can be settled.
                bool isend = daybll.IsEndofDay(PosSaleBillManager.GetMaxBillDate(DateTime.Now));
                if (!isend)
                {
                    Retail.lblTip.Text = string.Format("{0}没有日结，请先进行日结再操作！", PosSaleBillManager.GetMaxBillDate(DateTime.Now).ToString("yyyy-MM-dd"));
                    return;
                }
            }

            //结算
            if (RetailVar.RetailCurrState != RetailState.Balance && RetailVar.RetailCurrState != RetailState.Write && RetailVar.RetailCurrState != RetailState.BuyBack && RetailVar.RetailCurrState != RetailState.Promo)
            {
                // Only Balance, Write, BuyBack and Promo states may start settlement; any other
                // state just gets a tip.
                Retail.lblTip.Text = "当前状态下【结算】功能无效！";
                return;
            }
            Retail.txbInput.AppendBoolean = true;
            // The input box is cleared here, with AppendBoolean set first as everywhere else in
            // this class.
            Retail.txbInput.Text = "";
            // An empty grid, or one whose rows sum to nothing in IsEmptyTable, has nothing to
            // settle.
            if (Retail.dgvMain.Rows.Count == 0 || IsEmptyTable(Retail.dgvMain))
            {
                Retail.lblTip.Text = "没有可结算商品";
                return;
            }
            // CheckZeroPrice writes its own tip, so a failure here returns silently.
            if (!CheckZeroPrice()) return;

            if (PosConfigInfo.samegoodsumqty && (RetailVar.RetailCurrState == RetailState.Write || (RetailVar.RetailCurrState == RetailState.BuyBack && RetailVar.BuyBackType == BuyBackSteps.BuyBackForKC)))
            {
                // Rows of the same goods are merged only for sales in Write state or stock-based
                // returns, before promotion and totals are worked out.
                Calculator.Sum();
            }
            TryPromoWithBalance();
            // The three amounts are read only after the promotion attempt and grid refresh, so
            // they come from the refreshed labels.
            decimal totalInMoney = Convert.ToDecimal(Retail.TotalInMoney.Text);
            decimal PreMoney = Convert.ToDecimal(Retail.PreMoney);
            decimal PrefrenceMoney = Convert.ToDecimal(Retail.PreferenceMoney.Text);
            if (RetailVar.RetailCurrState != RetailState.BuyBack)
            {
                string errororder = "";
                // Row checks for serial numbers, batches and expiry run for sales only; returns
                // skip them.
                if (!JSCheck(out errororder))
                {
                    Retail.lblTip.Text = errororder;
                    return;
                }
            }


            //退货输入序列号
            if (!Retail.IsSerialBuyBack() && !CheckValidPrice())
            {
                if (RetailVar.RetailCurrState != RetailState.Promo)
                    RetailVar.SetRetailCurrState(RetailState.Write);
                return;
            }

            // When serial goods must carry serials at settlement, each serial row needs exactly
            // |Qty| serials separated by 'я', for example Qty −2 with "AяB" passes and "A" blocks.
            if (SysDataCache.mngserial && PosConfigInfo.serialptypejs == 1)
            {
                DataTable dt = StringHelper.GetDgvToTable(Retail.dgvMain);
                foreach (DataRow dr in dt.Rows)
                {
                    BillDetail bdetail = new BillDetail();
                    StringHelper.ConvertFields(dr, bdetail);
                    if (bdetail.ifserial == 1 && (string.IsNullOrEmpty(bdetail.serial) || Math.Abs(bdetail.Qty) != bdetail.serial.Split(new char[] { 'я' }).Length))
                    {
                        ExtMessageBox.Show(string.Format("商品 {0} 序列号个数与销售数量不一致，不允许结算，请确认后再试！", bdetail.FullName), "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            if (RetailVar.RetailCurrState == RetailState.BuyBack)
            {
                // Return branch: the amount is refunded as cash through a callback given to the
                // return dialog, then the bill is saved without a payment dialog.
                EventHandler<BalanceEventArgs> callback = null;
                #region 指定退货
                // Worked with the original PreMoney before it is replaced below, for example
                // totalInMoney −50 and PreMoney 0 give backMoney 50.
                decimal backMoney = - (totalInMoney - PreMoney);
                if (RetailVar.RetailCurrState == RetailState.BuyBack)
                {
                    if (RetailVar.BuyBackType == BuyBackSteps.BuyBackForBill)
                        PreMoney = Convert.ToDecimal(Retail.lbmolingshow.Text.ToString());
                }
                int BuyBackType = -1;
                if (RetailVar.BuyBackType == BuyBackSteps.BuyBackForBill)
                    BuyBackType = 0;
                else if (RetailVar.BuyBackType == BuyBackSteps.BuyBackForMJ)
                {
                    BuyBackType = 1;
                    // Manual and stock-based returns flip the sign of the rounding amount; bill
                    // returns keep the label value as read.
                    PreMoney = -PreMoney;
                }
                else if (RetailVar.BuyBackType == BuyBackSteps.BuyBackForKC)
                {
                    BuyBackType = 2;
                    PreMoney = -PreMoney;
                }
                BalanceContext btncontext = null;
                switch (BuyBackType)
                {
                    case 0:
                    case 1:
                    case 2:
                        // The closure captures backMoney and btncontext; when the dialog raises
                        // it, the dialog's context is kept for the bill and a cash line of
                        // −backMoney (−50 in the example above) is added unless nothing is
                        // refunded.
                        callback = delegate (object s, BalanceEventArgs Context)
                        {
                            btncontext = Context.Context;
                            if (backMoney != 0)
                            {
                                btncontext.Result.Add(new BalanceResult { ATypeID = PosConfigInfo.CashID, Style = PayStyle.CashPay, STyleName = EnumDescription.GetFieldText(PayStyle.CashPay), Money = -backMoney });
                            }
                        };
                        break;
                    default:
                        break;
                }

                // When none of the three return types matched, BuyBackType stays −1, no dialog is
                // shown and btncontext stays null.
                if (BuyBackType == 0 || BuyBackType == 1 || BuyBackType == 2)
                {
                    BuyBackBalanceForm bbbform = new BuyBackBalanceForm(PreMoney, totalInMoney, PrefrenceMoney < 0 ? -PrefrenceMoney : PrefrenceMoney, DoBuyBack.code, callback);
                    DialogResult dialogresult = bbbform.ShowDialog();
                    if (dialogresult == DialogResult.Cancel)
                    {
                        // Cancelling the return dialog leaves the bill and its state untouched.
                        return;
                    }
                }

                IDictionary<string, object> paramDict = Retail.UIData.SaveData();
                paramDict["PosBillNumberID"] = RetailVar.posBillNumberID;
                paramDict["BackBillnumberID"] = RetailVar.backBillNumberID;
                paramDict["BillType"] = (int)RetailVar.BillType;
                paramDict["VipCardID"] = RetailVar.VipCardId;
                paramDict["Draft"] = 0;
                paramDict["BID"] = RetailVar.BID == 0 ? PosConfigInfo.BID : RetailVar.BID;
                paramDict["PromoRuleId"] = RetailVar.PromoRuleId;
                paramDict["PromotionMsg"] = RetailVar.PromotionMsg;
                paramDict["BillDescription"] = RetailVar.BillDescription;
                paramDict["premoney"] = PreMoney;
                paramDict["BuyBackType"] = BuyBackType;
                paramDict["VipBeforeMoney"] = RetailVar.VipBeforeMoney;
                paramDict["IsMulAccountPay"] = PosConfigInfo.enablemultipleaccounts;
                paramDict["CouponCode"] = Retail.CouponCode ?? string.Empty;

                // btncontext is whatever the callback stored, so the payment lines passed to the
                // bill come from the return dialog.
                BillIndex bill = DataAssembly.AssemblyBillPro(0, paramDict, btncontext);
                bill.PreMoney = PreMoney;
                // The saved cash amount is the negated refund, so a refund of 50 is stored as −50.
                bill.CashMoney = -backMoney;
                if (totalInMoney < 0)
                    CalVipCurrentMoney(bill);

                //前台库存检查
                if (PosConfigInfo.ForeFroegroundStock && BuyBackType == -1)
                {
                    DataTable dt = StringHelper.GetDgvToTable(Retail.dgvMain);
                    foreach (DataRow dr in dt.Rows)
                    {
                        BillDetail bdetail = new BillDetail();
                        StringHelper.ConvertFields(dr, bdetail);

                        if (PtypeManager.IsService(bdetail.PID.ToString()) || PtypeManager.IsCombination(bdetail.PID.ToString())) continue;

                        decimal? currentgoodstockqty = PosSaleBillManager.QueryGoodsStockByDetail(bdetail);
                        if (!currentgoodstockqty.HasValue) continue;
                        // Stock is compared in base units, so 3 boxes at unitrate 12 need at least
                        // 36 in stock.
                        if (currentgoodstockqty.Value < bdetail.Qty * bdetail.UnitRate)
                        {
                            MainFormMessager.ShowMessage(string.Format("系统启用前台强制库存管理，商品[{0}]库存不足，保存失败!", bdetail.FullName));
                            return;
                        }
                    }
                }

                // The bill is marked WriteHard before the screen refresh and the removal of the
                // matching held bill.
                RetailVar.SetRetailCurrState(RetailState.WriteHard);

                Retail.hotKey.IsNeedRefresh = true;
                Retail.lblTip.Text = RetailVar.BillType == BillType.RetSale ? "现金付款，金额0.00 打印完毕" : "退货成功，打印完毕";
                Log.InfoFormat("操作员【{0}】在【{1}】进行退货操作,订单号：{2},退款金额:{3}）", new object[] { UserInfo.FullName, bill.BillDate, bill.BillCode, bill.CashMoney });

                Retail.lblUpBillCode.Text = Retail.BillCode.Text;
                // Held bills are scanned from the end so that RemoveAt does not shift entries that
                // have not been checked yet.
                for (int j = RetailVar.HangBills.Count - 1; j >= 0; j--)
                {
                    if (RetailVar.HangBills[j].PosBillNumberID == RetailVar.posBillNumberID)
                        RetailVar.HangBills.RemoveAt(j);
                }
                if (RetailVar.RetailCurrState != RetailState.ReadCard)
                {
                    Retail.hotKey.IsNeedRefresh = true;
                    Retail.DoBanlancedRefresh();
                }
                Retail.lbMoling.Visible = false;
                Retail.DoChangeGrid();
                #endregion
            }
            else
            {
                // Sale branch: with forced foreground stock on, every physical row must be covered
                // by stock in base units before the payment dialog opens.
                if (PosConfigInfo.ForeFroegroundStock)
                {
                    DataTable dt = StringHelper.GetDgvToTable(Retail.dgvMain);
                    foreach (DataRow dr in dt.Rows)
                    {
                        BillDetail bdetail = new BillDetail();
                        StringHelper.ConvertFields(dr, bdetail);

                        if (PtypeManager.IsService(bdetail.PID.ToString()) || PtypeManager.IsCombination(bdetail.PID.ToString())) continue;

                        decimal? currentgoodstockqty = PosSaleBillManager.QueryGoodsStockByDetail(bdetail);
                        if (!currentgoodstockqty.HasValue) continue;
                        if (currentgoodstockqty.Value < bdetail.Qty * bdetail.UnitRate)
                        {
                            MainFormMessager.ShowMessage(string.Format("系统启用前台强制库存管理，商品[{0}]库存不足，保存失败!", bdetail.FullName));
                            return;
                        }
                    }
                }

                // Balance state is what CashBalance, ShowBankBalance and DoVipBalance require, so
                // it must be set before the payment dialog opens.
                RetailVar.SetRetailCurrState(RetailState.Balance);
                Retail.lblTip.Text = "请输入付款金额......";
                BalanceForm form = new BalanceForm(PreMoney, totalInMoney, PrefrenceMoney, Retail);
                // This handler runs when the modal dialog closes, before ShowDialog returns below.
                form.FormClosed += delegate(object sender, FormClosedEventArgs e)
                {
                    if (form.DialogResult == DialogResult.Cancel)
                    {
                        // Cancel returns the bill to Promo if a promotion rule is applied,
                        // otherwise to Write, and drops the steps and the coupon code.
                        RetailVar.SetRetailCurrState(RetailVar.PromoRuleId == 0 ? RetailState.Write : RetailState.Promo);
                        RetailVar.Steps = null;
                        Retail.lblTip.Text = "销售中";
                        CouponUtility.RemoveCouponCode(Retail, 1);
                    }
                    else
                    {
                     
                        if (RetailVar.RetailCurrState != RetailState.ReadCard)
                        {
                            PosComSysSataMD sysmodels = PosComSysdataManager.GetNormalConfigInfo();
                            if (sysmodels != null && sysmodels.showyuandan)
                            {
                                // The coupon note is kept aside because DoBanlancedRefresh runs
                                // before the note is written back.
                                string note = Retail.CouponNote.Text;
                                Retail.hotKey.IsNeedRefresh = true;
                                Retail.DoBanlancedRefresh();
                                // The state before the switch to QuerySale is kept so it can be
                                // restored if the member data fails to load.
                                var t = RetailVar.RetailCurrState;
                                RetailVar.SetRetailCurrState(RetailState.QuerySale);
                                // BalanceForm.billIndex is the bill that SaveBalanceData stored
                                // after a successful save, which is shown back in query mode.
                                BillIndex bill = BalanceForm.billIndex;
                                DoFormData.doMainData(bill);
                                Retail.CouponNote.Text = note;
                                if (RetailVar.GetVipSuccess)
                                {
                                    DoFormData.doDetailData(bill.details);
                                    MainFormMessager.ShowTips("交易查询数据加载完成");
                                }
                                else
                                {
                                    MainFormMessager.ShowTips("会员卡信息获取失败，交易查询失败");
                                    RetailVar.SetRetailCurrState(t);
                                }
                            }
                            else
                            {
                                Retail.hotKey.IsNeedRefresh = true;
                                Retail.DoBanlancedRefresh();
                            }

                            PosComSysSataMD configInfo = PosComSysdataManager.GetNormalConfigInfo();
                            // With auto-clear configured, the customer display's four amount
                            // fields are reset to 0.00.
                            if (configInfo != null && configInfo.IfAutoClear == 1)
                            {
                                PerInterface p = new PerInterface();
                                p.PosScreenOut(ScreenAType.AllPrice, "0.00");
                                p.PosScreenOut(ScreenAType.CashRaiseEd, "0.00");
                                p.PosScreenOut(ScreenAType.ChangeMoney, "0.00");
                                p.PosScreenOut(ScreenAType.InputMoney, "0.00");
                            }
                        }
                    }
                };
                form.ShowDialog();
                Retail.DoChangeGrid();
                Retail.txbInput.Focus();
                // After the dialog, whatever its result, the grid is refreshed, focus returns to
                // the input and the change amount is shown as zero.
                Retail.ChangeMoney = DigitUtils.ToTotalText(0);
            }
        }
        /// <summary>
        /// 检查明细中的商品是否存在批号
        /// </summary>
        /// <param name="row">明细行</param>
        /// <returns>存在批次信息返回TURE</returns>
        private static bool PTypeHasGoodsNumberInGoodsStock(DataGridViewRow row)
        {
            // Batch checking needs the server, so anything other than the online Work status lets
            // the row pass.
            if (NetWork.SystemNetWorkStatus != NetWorkStatus.Work) return true;
            string pid = row.Cells["pid"].Value.ToString();
            string pname = row.Cells["fullname"].ToString();
            string unitid = (row.Cells["itemid"].Value ?? "0").ToString();
            if (PtypeManager.IsCombination(pid) || PtypeManager.IsService(pid)) return true;
            // The first lookup, with unit "0", only tests whether the goods have any batches;
            // goods without batches pass.
            List<Selector.Goodsnumber> gs = DailyOperator.GetPTypeGoodsNumberCollection(pid, pname, "0");
            if (gs == null || gs.Count == 0) return true;
            // The second lookup uses the row's unit; the row passes only when one batch matches
            // batch number, valid date and production date exactly, with nulls treated as empty.
            gs = DailyOperator.GetPTypeGoodsNumberCollection(pid, pname, unitid);
            string goodsnumber = (row.Cells["goodsnumber"].Value ?? string.Empty).ToString();
            string validdate = (row.Cells["validdate"].Value ?? string.Empty).ToString();
            string producedate = (row.Cells["producedate"].Value ?? string.Empty).ToString();
            foreach (Selector.Goodsnumber g in gs)
            {
                if ((g.goodsnumber ?? string.Empty) == goodsnumber && validdate == (g.validdate ?? string.Empty) && (g.producedate ?? string.Empty) == producedate)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 结算检查
        /// </summary>
        /// <param name="errmsg">检测的提示信息</param>
        /// <returns>是否可以检测的BOOL值</returns>
        public static bool JSCheck(out string errmsg)
        {
            // Stops at the first failing row and returns its message; when every row passes,
            // errmsg stays empty.
            errmsg = "";
            foreach (DataGridViewRow rowcol in Retail.dgvMain.Rows)
            {
                string pid = rowcol.Cells["pid"].Value.ToString();
                string pname = rowcol.Cells["fullname"].Value.ToString();
                decimal unitrate = Convert.ToDecimal(rowcol.Cells["unitrate"].Value.ToString());
                string qty = rowcol.Cells["qty"].Value.ToString();
                string goodsnumber = (rowcol.Cells["goodsnumber"].Value ?? string.Empty).ToString();
                string validdate = (rowcol.Cells["validdate"].Value ?? string.Empty).ToString();
                string producedate = (rowcol.Cells["producedate"].Value ?? string.Empty).ToString();
                string goodscostprice = (rowcol.Cells["goodscostprice"].Value ?? "").ToString();
                bool ifgoodnumberptype = PtypeManager.IsGoodNumberPtype(pid);
                // Base quantity as text, for example qty 1.5 with unitrate 2 gives "3.0", which is
                // then tested for being whole.
                string baseqty = (Convert.ToDecimal(qty) * unitrate).ToString();

                // Serial goods must have a whole base quantity, so qty 1.5 with unitrate 1 blocks
                // settlement.
                if (PtypeManager.IfPtypeSerial(pid) && !RetailHelper.IsInteger(baseqty))
                {
                    errmsg = string.Format("商品【{0}】为序列号商品，基本单位数量为{1}不能有小数！", pname, baseqty);
                    return false;
                }

                if (PtypeManager.IfPtypeSerial(pid))
                {
                    if (!string.IsNullOrEmpty((rowcol.Cells["serial"].Value ?? "").ToString()))
                    {
                        string[] serial = rowcol.Cells["serial"].Value.ToString().Split(new char[] { 'я' });
                        // A row with serials passes only when the serial count equals |base qty|;
                        // a row with no serial text is not checked here.
                        if (serial.Length != Math.Abs(Convert.ToDecimal(baseqty)))
                        {
                            errmsg = string.Format("序列号商品【{0}】的序列号个数大于商品销售数量，不允许结算！请确认后再试！", pname);
                            return false;
                        }
                    }
                }
                // For moving and average costing, non-bundle, non-service goods must have a
                // matching batch unless saving without a batch is allowed.
                if (!PosConfigInfo.permitsavenonnumber && SysDataCache.costway == CostWay.Move && !PtypeManager.IsCombination(pid) && !PtypeManager.IsService(pid) && !PTypeHasGoodsNumberInGoodsStock(rowcol))
                {
                    errmsg = string.Format("商品【{0}】没有批次，不允许结算！", pname);
                    return false;
                }
                if (!PosConfigInfo.permitsavenonnumber && SysDataCache.costway == CostWay.Average && !PtypeManager.IsCombination(pid) && !PtypeManager.IsService(pid) && !PTypeHasGoodsNumberInGoodsStock(rowcol))
                {
                    errmsg = string.Format("商品【{0}】没有批次，不允许结算！", pname);
                    return false;
                }
                // For any costing other than moving, the same batch test runs again with the
                // batch-number message, and this time bundle and service goods are not excluded.
                if (!PosConfigInfo.permitsavenonnumber && SysDataCache.costway != CostWay.Move && !PTypeHasGoodsNumberInGoodsStock(rowcol))
                {
                    errmsg = string.Format("商品【{0}】没有批号，不允许结算！", pname);
                    return false;
                }

                if (SysDataCache.invalidgoodsforbidsale && RetailVar.RetailCurrState != RetailState.BuyBack && !string.IsNullOrEmpty(validdate))
                {
                    DateTime dt = DateTime.Now;
                    // Today is cut to midnight, so goods whose valid date is today pass and goods
                    // dated yesterday block the sale.
                    dt = Convert.ToDateTime(dt.ToString("yyyy-MM-dd"));
                    if (dt.CompareTo(Convert.ToDateTime(validdate)) > 0)
                    {
                        errmsg = string.Format("商品【{0}】过期，不允许结算！", pname);
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 结算检查
        /// </summary>
        /// <returns></returns>
        public static bool CheckZeroPrice()
        {

            DataGridViewPos dgvmain = Retail.dgvMain;
            if (dgvmain == null || dgvmain.Rows.Count == 0)
                return false;
            foreach (DataGridViewRow rowcol in dgvmain.Rows)
            {
                // Convert.ToDecimal returns 0 for a null cell, so a blank quantity counts as zero
                // and blocks.
                decimal price = DigitUtils.ToPrice(Convert.ToDecimal(rowcol.Cells["price"].Value));
                decimal qty = DigitUtils.ToQty(Convert.ToDecimal(rowcol.Cells["qty"].Value));
                string pid = rowcol.Cells["pid"].Value.ToString();
                string isgift=rowcol.Cells["isgift"].Value.ToString();
                // The zero-quantity test comes before the gift skip, so gifts with zero quantity
                // also block settlement.
                if (qty == 0)
                {
                    Retail.lblTip.Text = "当前单据里有明细商品数量为0，不能结算，请修改后再试！";
                    return false;
                }
                if (isgift == "1")
                    continue;
                // Zero prices block only when posnotposting is on; gifts are never checked.
                if (PosConfigInfo.posnotposting && price == 0)
                {
                    Retail.lblTip.Text = "当前单据里有明细商品单价为0，不能结算，请修改后再试！";
                    return false;
                }
            }
            return true;
        }



        /// <summary>
        /// 商品价格检查
        /// </summary>
        /// <returns></returns>
        public static bool CheckValidPrice()
        {

            DataGridViewPos dgvmain = Retail.dgvMain;
            if (dgvmain == null || dgvmain.Rows.Count == 0)
                return false;
            foreach (DataGridViewRow rowcol in dgvmain.Rows)
            {
                // Rows without a salesperson are given the default one here, even if a later row
                // then fails the price checks.
                string saleeid = (rowcol.Cells["saleeid"].Value ?? "").ToString();
                if (string.IsNullOrEmpty(saleeid))
                {
                    DailyOperator.SetDefaultSaleMan(rowcol);
                }
                decimal price = DigitUtils.ToPrice(Convert.ToDecimal(rowcol.Cells["price"].Value));
                string pid = rowcol.Cells["pid"].Value.ToString();
                string unitid = rowcol.Cells["unitid"].Value.ToString();
                string isgift = rowcol.Cells["isgift"].Value.ToString();
                string kid = PosConfigInfo.KID.ToString();
                if (isgift == "1")
                    continue;
                // A null row means the goods have no price limits, so the row passes.
                DataRow dr = PtypeManager.JudgePricePermit(pid, kid, unitid, price);
                if (dr == null)
                {
                    continue;
                }
                string showresult = "";
                string Msgresult = "";
                // Each limit is checked only when its flag column is "1" and its reference price
                // is not zero after rounding to price precision.
                if (dr["lowlastbuyprice"] != null && dr["lowlastbuyprice"].ToString() == "1")
                {
                    string value = DigitUtils.ToPrice(dr["recamgstypebuyprice"].ToString()).ToString();
                    if (value != DigitUtils.ToPrice("0").ToString())
                    {
                        // Cost-based reference prices are shown as "***" to operators without the
                        // cost-price permission.
                        if (!Limit.LIMIT_CHECKCOSTPRICE)
                        {
                            value = "***";
                        }
                        switch (PosConfigInfo.lowlastbuyprice)
                        {
                            // NoSale shows the message and fails; ConfirmSale asks, and Yes moves
                            // straight to the next row, skipping this row's remaining checks; any
                            // other setting lets the row continue.
                            case PricePrompt.NoSale:
                                Msgresult = string.Format(nosalepromptmsg, dr["fullname"], price, "低于最近进价", value);
                                ExtMessageBox.Show(Msgresult, "售价错误提示");
                                return false;
                            case PricePrompt.ConfirmSale:
                                showresult = string.Format(salepromptmsg, dr["fullname"], price, "低于最近进价", value);
                                DialogResult dlgresult = ExtMessageBox.Show(showresult, "售价检测提示", MessageBoxButtons.YesNo);
                                if (dlgresult == DialogResult.Yes)
                                    continue;
                                else
                                    return false;
                            default:
                                break;
                        }
                    }
                }
                // Same pattern against the lowest sale price; this value is shown even without the
                // cost-price permission.
                if (dr["lowlowestsaleprice"] != null && dr["lowlowestsaleprice"].ToString() == "1")
                {
                    string value = DigitUtils.ToPrice(dr["lowsaleprice"].ToString()).ToString();
                    if (value != DigitUtils.ToPrice("0").ToString())
                    {
                        switch (PosConfigInfo.lowlowestsaleprice)
                        {
                            case PricePrompt.NoSale:
                                Msgresult = string.Format(nosalepromptmsg, dr["fullname"], price, "低于最低售价", value);
                                ExtMessageBox.Show(Msgresult, "售价错误提示");
                                return false;
                            case PricePrompt.ConfirmSale:
                                showresult = string.Format(salepromptmsg, dr["fullname"], price, "低于最低售价", value);
                                DialogResult dlgresult = ExtMessageBox.Show(showresult, "售价检测提示", MessageBoxButtons.YesNo);
                                if (dlgresult == DialogResult.Yes)
                                    continue;
                                else
                                    return false;
                            default:
                                break;
                        }
                    }
                }
                // Same pattern against the highest sale price.
                if (dr["highhighestsaleprice"] != null && dr["highhighestsaleprice"].ToString() == "1")
                {
                    string value = DigitUtils.ToPrice(dr["topsaleprice"].ToString()).ToString();
                    if (value != DigitUtils.ToPrice("0").ToString())
                    {
                        switch (PosConfigInfo.highhighestsaleprice)
                        {
                            case PricePrompt.NoSale:
                                Msgresult = string.Format(nosalepromptmsg, dr["fullname"], price, "高于最高售价", value);
                                ExtMessageBox.Show(Msgresult, "售价错误提示");
                                return false;
                            case PricePrompt.ConfirmSale:
                                showresult = string.Format(salepromptmsg, dr["fullname"], price, "高于最高售价", value);
                                DialogResult dlgresult = ExtMessageBox.Show(showresult, "售价检测提示", MessageBoxButtons.YesNo);
                                if (dlgresult == DialogResult.Yes)
                                    continue;
                                else
                                    return false;
                            default:
                                break;
                        }
                    }
                }
                // Average-cost check; Yes here leaves only the switch, and as the last check for
                // the row the loop simply moves on.
                if (dr["lowavgcostprice"] != null && dr["lowavgcostprice"].ToString() == "1")
                {
                    string value = DigitUtils.ToPrice(dr["avgcostprice"].ToString()).ToString();
                    if (value != DigitUtils.ToPrice("0").ToString())
                    {
                        if (!Limit.LIMIT_CHECKCOSTPRICE)
                        {
                            value = "***";
                        }
                        switch (PosConfigInfo.lowavgcostprice)
                        {
                            case PricePrompt.NoSale:
                                Msgresult = string.Format(nosalepromptmsg, dr["fullname"], price, "低于平均成本价", value);
                                ExtMessageBox.Show(Msgresult, "售价错误提示");
                                return false;
                            case PricePrompt.ConfirmSale:
                                showresult = string.Format(salepromptmsg, dr["fullname"], price, "低于平均成本价", value);
                                DialogResult dlgresult = ExtMessageBox.Show(showresult, "售价检测提示", MessageBoxButtons.YesNo);
                                if (dlgresult == DialogResult.Yes)
                                    break;
                                else
                                    return false;
                            default:
                                break;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Format slots: {0} goods name, {1} entered price, {2} the limit phrase, {3} the reference
        /// price or "***".
        /// </summary>
        private static readonly string nosalepromptmsg = "您当前单据里的商品{0}的售价为{1}，{2}{3}，不允许销售，请确认后重试！";
        private static readonly string salepromptmsg = "您当前单据里的商品{0}的售价为{1}，{2}{3}，是否确认销售？";


        /// <summary>
        /// 汇总里没有数据退出
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        public static bool IsEmptyTable(DataGridView dgv)
        {
            DataTable dt = StringHelper.GetDgvToTable(dgv);
            // Rows are summed by goods first, so the grid counts as empty when summing leaves no
            // rows.
            dt = DataAssembly.SumGoodTable(dt);
            return dt.Rows.Count == 0;
        }
        /// <summary>
        /// 现金结算
        /// </summary>
        internal static void CashBalance()
        {
            if (RetailVar.RetailCurrState != RetailState.Balance)
            {
                Retail.lblTip.Text = "当前状态【现金】功能键无效！";
            }
            else
            {
                DealData(PayStyle.CashPay);
            }
        }

        /// <summary>
        /// 统一处理数据
        /// </summary>
        /// <param name="paystyle"></param>
        private static void DealData(PayStyle paystyle)
        {
            // Checked before IsNumeric because that pattern also accepts empty text and a bare
            // ".".
            if (Retail.txbInput.Text.Trim() == "" || Retail.txbInput.Text.Trim() == ".")
            {
                Retail.lblTip.Text = "请输入付款金额！";
                Retail.txbInput.Focus();
                return;
            }
            if (!IsNumeric(Retail.txbInput.Text.Trim()))
            {
                Retail.lblTip.Text = "输入的金额错误，请重新输入！";
                Retail.txbInput.AppendBoolean = true;
                Retail.txbInput.Text = "";
                return;
            }
            decimal cash = DigitUtils.ToTotal(Retail.txbInput.Text);
            // An amount that rounds to zero at total precision is refused.
            if (cash == 0)
            {
                Retail.lblTip.Text = "付款金额不能为0，请重新输入！";
                Retail.txbInput.AppendBoolean = true;
                Retail.txbInput.Text = "";
                return;
            }

            decimal totalInMoney = Convert.ToDecimal(Retail.TotalInMoney.Text);
            
            if (paystyle == PayStyle.VipPay)
            {
                // lblcZyeMoney holds the card's total stored value and lblstypecZyeMoney the value
                // usable at this branch, both filled by DelVipCardInfo.
                decimal vipcash = Convert.ToDecimal(Retail.lblcZyeMoney.Text);
                if (cash > vipcash)
                {
                    Retail.lblTip.Text = "会员支付不能大于会员卡储值总额，请重新输入付款金额！";
                    Retail.txbInput.AppendBoolean = true;
                    Retail.txbInput.Text = "";
                    return;
                }

                decimal currbranchCash = Convert.ToDecimal(Retail.lblstypecZyeMoney.Text);
                // The branch limit applies only when it differs from the total, for example total
                // 500 with branch 200 blocks a payment of 300.
                if (currbranchCash != vipcash && cash > currbranchCash)
                {
                    Retail.lblTip.Text = "会员储值支付不能大于会员卡在当前分支机构的储值总额，请重新输入付款金额！";
                    Retail.txbInput.AppendBoolean = true;
                    Retail.txbInput.Text = "";
                    return;
                }
                // Stored-value payment may not exceed what is still owed, which is the bill total
                // minus the amount already tendered.
                if (cash > totalInMoney - Convert.ToDecimal(Retail.CashMoney.Text))
                {
                    Retail.lblTip.Text = "会员支付不能大于单据待收金额，请重新输入付款金额！";
                    Retail.txbInput.AppendBoolean = true;
                    Retail.txbInput.Text = "";
                    return;
                }

            }
            // Change due after this payment, for example total 88.50 with 0 already paid and 100
            // tendered gives 11.50, while 200 tendered gives 111.50 and is refused for cash.
            decimal inmoney = Convert.ToDecimal(Retail.CashMoney.Text) + cash - totalInMoney;
            if (paystyle == PayStyle.CashPay && inmoney > 100)
            {
                Retail.lblTip.Text = "找零金额不得大于100.00，请重新输入付款金额！";
                return;
            }
             
            Dictionary<PayStyle, int> idDict = new Dictionary<PayStyle, int>();
            idDict.Add(PayStyle.BankPay, PosConfigInfo.BankCardID);
            idDict.Add(PayStyle.CashPay, PosConfigInfo.CashID);
            idDict.Add(PayStyle.VipPay, PosConfigInfo.VIPMoneyID);
            idDict.Add(PayStyle.AliPay, PosConfigInfo.AlipayID);
            idDict.Add(PayStyle.AllInPay, PosConfigInfo.AllInPayID);
            idDict.Add(PayStyle.WxPay, PosConfigInfo.WxPayID);

            string atypename = EnumDescription.GetFieldText(paystyle);

            // The tendered amount is added to the running total before the branch, so partial
            // payments accumulate across calls.
            Retail.CashMoney.Text = (Convert.ToDecimal(Retail.CashMoney.Text) + cash).ToString();
           

            // Once payment covers the total the bill is saved and the cash-drawer prompt is
            // checked; otherwise the partial payment is shown and more input is awaited.
            if (inmoney >= 0)
            {
                SaveData(atypename);
                CheckOutMoney();
            }
            else
            {
                Retail.lblTip.Text = RetailVar.CurrencyName + atypename + "付款：" + cash.ToString();
                // The customer display shows the cumulative amount tendered, not just this
                // payment.
                RetailVar.perInterface.PosScreenOut(ScreenAType.CashRaiseEd, Retail.CashMoney.Text);
                Retail.txbInput.AppendBoolean = true;
                Retail.txbInput.Text = "";
               
            }
        }
        /// <summary>
        /// 保存数据 
        /// </summary>
        /// <param name="atypename">付款方式名称</param>
        private static void SaveData(string atypename)
        {

            IDictionary<string, object> paramDict = Retail.UIData.SaveData();
            paramDict["PosBillNumberID"] = RetailVar.posBillNumberID;
            paramDict["BackBillnumberID"] = RetailVar.backBillNumberID;
            paramDict["BillType"] = (int)RetailVar.BillType;
            paramDict["Draft"] = 0;
            paramDict["VipCardID"] = RetailVar.VipCardId;
            paramDict["BID"] = RetailVar.BID == 0 ? PosConfigInfo.BID : RetailVar.BID;
            paramDict["PromoRuleId"] = RetailVar.PromoRuleId;
            paramDict["PromotionMsg"] = RetailVar.PromotionMsg;
            paramDict["IsMulAccountPay"] = PosConfigInfo.enablemultipleaccounts;
            paramDict["BillDescription"] = RetailVar.BillDescription;
            paramDict["CouponCode"] = Retail.CouponCode ?? string.Empty;
            // Single-tender saves pass no BalanceContext, so payment lines come from the data the
            // form saved.
            BillIndex bill = DataAssembly.AssemblyBillPro(0, paramDict, null);
            // Points are refreshed from the server before the save.
            GetVipCardCent(bill);
            if (bill.Draft == 0 && PosConfigInfo.PassType == 1)
            {
                PosDogValidate();
            }
            string result = PosSaleBillManager.SaveBill(bill, false);
            // Success is detected by the save message containing "成功"; any other text is shown as
            // the tip and nothing further happens.
            if (result.IndexOf("成功") < 0)
            {
                Retail.lblTip.Text = result;
                return;
            }
            else
            {
                if (PosComSysdataCache.IfLogBill)
                {
                    Log.InfoFormat("操作员【{0}】于【{1}】生成一张流水为{2}的小票",
                   new object[] { UserInfo.FullName, bill.BillDate, bill.BillCode });
                }
                if (PosComSysdataCache.IfLogCash)
                {
                    string formatStr = "";
                    // Builds "style:amount" pairs joined by "；" for the cash log line.
                    foreach (BillAccout item in bill.accounts)
                    {
                        formatStr += formatStr == "" ? string.Format("{0}:{1}", item.Paystyle, item.ATotal) : string.Format("；{0}:{1}", item.Paystyle, item.ATotal);
                    }
                    Log.InfoFormat("操作员【{0}】在【{1}】共收款{2}（流水号：{3}；{4}）",
                    new object[] { UserInfo.FullName, bill.BillDate, bill.TotalInMoney, bill.BillCode, formatStr });
                }
                RetailVar.SetRetailCurrState(RetailState.WriteHard);
                Retail.hotKey.IsNeedRefresh = true;
                // The displayed amount comes from the bank dialog when the tender name equals the
                // bank-pay enum text, otherwise from the input box.
                string curstr = atypename + "付款：" + Convert.ToDecimal(atypename == EnumDescription.GetFieldText(PayStyle.BankPay) ? Bank.BankMoney.Text : Retail.txbInput.Text);
                Retail.lblTip.Text = RetailVar.CurrencyName + curstr + " 打印完毕！";
                Retail.lblUpBillCode.Text = Retail.BillCode.Text;
                try
                {
                    // A printing exception is caught and reported so the bill stays saved;
                    // reprinting is left to the transaction query.
                    PrintBill.PrintSaleBill(bill, true);
                }
                catch
                {
                    ExtMessageBox.Show("小票打印出现异常，请到交易查询中打印！");
                }
                finally
                {
                    // Runs whether printing worked or not: the bank dialog is closed if one was
                    // set, and the held copy of this bill is removed.
                    if (Bank != null)
                        Bank.Close();
                    //移除已挂单据
                    for (int j = RetailVar.HangBills.Count - 1; j >= 0; j--)
                    {
                        if (RetailVar.HangBills[j].PosBillNumberID == RetailVar.posBillNumberID)
                            RetailVar.HangBills.RemoveAt(j);
                    }
                }
            }
            
        }






        private static void PosDogValidate()
        {
        }


        /// <summary>
        /// 保存数据   词方法没有处理找零确认
        /// </summary>
        /// <param name="context">结算信息</param>
        private static string SaveBalanceData(BalanceContext context, bool Buyback = false)
        {

            // Mixed-tender save: bill fields come from the BalanceContext built by the payment
            // dialog rather than from the form's labels.
            IDictionary<string, object> paramDict = Retail.UIData.SaveData();
            paramDict["PosBillNumberID"] = RetailVar.posBillNumberID;
            paramDict["BackBillnumberID"] = RetailVar.backBillNumberID;
            paramDict["BillType"] = (int)RetailVar.BillType;
            paramDict["Draft"] = 0;
            paramDict["VipCardID"] = RetailVar.VipCardId;
            paramDict["BID"] = RetailVar.BID == 0 ? PosConfigInfo.BID : RetailVar.BID;
            paramDict["PromoRuleId"] = RetailVar.PromoRuleId;
            // Promotion IDs are copied into the bill first, then cleared for the next bill.
            paramDict["PromoIDs"] = RetailVar.PromoIDs;//促销结算    
            //统一促销小票
            RetailVar.PromoIDs = "";
            RetailVar.PromotionMsg = "";
            RetailVar.PromoName = "";
            // PromotionMsg was emptied just above, so the bill gets an empty promotion message.
            paramDict["PromotionMsg"] = RetailVar.PromotionMsg;
            paramDict["VipBeforeMoney"] = RetailVar.VipBeforeMoney;
            paramDict["IsMulAccountPay"] = PosConfigInfo.enablemultipleaccounts;
            paramDict["BillDescription"] = RetailVar.BillDescription;

            paramDict["CouponCode"] = Retail.CouponCode ?? string.Empty;
            BillIndex bill = DataAssembly.AssemblyBillPro(0, paramDict, context);
            bill.TotalInMoney = context.TotalInMoney;
            if (!Buyback)
            {
                // Returns keep the stored-value amount assembled from the data; CalVipCurrentMoney
                // below may still overwrite it.
                bill.VipCurrentMoney = context.VipCardMoney;
            }
            bill.CashMoney = context.CashMoney;
            // For bill type 307 the change and rounding amounts are stored negated.
            bill.ChangeMoney = (int)RetailVar.BillType == 307 ? -context.ChangeMoney : context.ChangeMoney;
            bill.SaveInCzMoney = context.SaveInCzMoney;
            bill.PreMoney = (int)RetailVar.BillType == 307 ? -context.PreMoney : context.PreMoney;
            bill.PreferenceMoney = context.PrefrenceMoney;
            // Pending points are moved onto the bill and reset to 0 so they are not carried into
            // the next bill.
            bill.CurrentCent = RetailVar.Intcent;
            RetailVar.Intcent = 0;
            if (bill.Draft == 0 && PosConfigInfo.PassType == 1)
            {
                PosDogValidate();
            }

            if (Buyback)
            {
                #region 退货卡金额和积分
                //退货卡金额和积分
                if (RetailVar.BuyBackType == BuyBackSteps.BuyBackForBill)
                {
                    bill.BuyBackType = 0;
                }
                else if (RetailVar.BuyBackType == BuyBackSteps.BuyBackForMJ)
                {
                    bill.BuyBackType = 1;
                }
                else if (RetailVar.BuyBackType == BuyBackSteps.BuyBackForKC)
                {
                    bill.BuyBackType = 2;
                }
                bill.VipCardBname = RetailVar.VipCardName;
                #endregion
            }


            if (Buyback)
            {
                // Server points are fetched here only for returns; sales take CurrentCent from the
                // pending points set above.
                GetVipCardCent(bill);
            }
            CalVipCurrentMoney(bill);
            bool issms = true;
            foreach (BillAccout baccount in bill.accounts)
            {
                // A message is sent for every payment line tied to a member card; −999 as the
                // prior points marks a return.
                if (baccount.VipCardID != -1)
                {
                    VipSmsInfo sms = new VipSmsInfo();
                    sms.VipCardID = baccount.VipCardID == -1 ? RetailVar.VipCardId : baccount.VipCardID;
                    sms.TotalInMoney = bill.TotalInMoney;

                    sms.SaveInCzMoney = bill.SaveInCzMoney;
                    sms.VipBeforeMoney = baccount.VipBeforeMoney;
                    // The amount charged to the card is negated for bill type 307.
                    sms.VipCurrentMoney = bill.BillType == 307 ? -baccount.ATotal : baccount.ATotal;
                    sms.BeforeCent = Buyback ? -999 : baccount.BeforeCent;
                    sms.CurrentCent = bill.CurrentCent;
                    PosSaleBillManager.AutoSendSMS(sms);
                    if (baccount.VipCardID == RetailVar.VipCardId)
                    {
                        issms = false;
                    }
                }
            }
            // If no payment line used the bill's own card, that member still gets one message,
            // with a stored-value charge of 0.
            if (issms && RetailVar.VipCardId != -1)
            {
                VipSmsInfo sms = new VipSmsInfo();
                sms.VipCardID = RetailVar.VipCardId;
                sms.TotalInMoney = bill.TotalInMoney;

                sms.SaveInCzMoney = bill.SaveInCzMoney;
                sms.VipBeforeMoney = bill.VipBeforeMoney;
                sms.VipCurrentMoney = 0;
                sms.BeforeCent = Buyback ? -999 : bill.BeforeCent;
                sms.CurrentCent = bill.CurrentCent;
                PosSaleBillManager.AutoSendSMS(sms);
            }
            // Messages are sent before this save; a message other than one containing "成功" is
            // returned to the caller as the error.
            string result = PosSaleBillManager.SaveBill(bill, Buyback);
            if (result.IndexOf("成功") < 0)
            {
                return result;
            }
            else
            {
                if (PosComSysdataCache.IfLogBill)
                {
                    Log.InfoFormat("操作员【{0}】于【{1}】生成一张流水为{2}的小票",
                   new object[] { UserInfo.FullName, bill.BillDate, bill.BillCode });
                }
                if (PosComSysdataCache.IfLogCash)
                {
                    string formatStr = "";
                    foreach (BillAccout item in bill.accounts)
                    {
                        formatStr += formatStr == "" ? string.Format("{0}:{1}", item.Paystyle, item.ATotal) : string.Format("；{0}:{1}", item.Paystyle, item.ATotal);
                    }
                    Log.InfoFormat("操作员【{0}】在【{1}】共收款{2}，会员卡消费:{5}（流水号：{3}；{4}）",
                    new object[] { UserInfo.FullName, bill.BillDate, bill.TotalInMoney, bill.BillCode, formatStr, bill.VipCurrentMoney });
                }
                RetailVar.SetRetailCurrState(RetailState.WriteHard);
                Retail.hotKey.IsNeedRefresh = true;

                string curstr = "结算付款：" + context.CashMoney;
                Retail.lblTip.Text = curstr + " 打印完毕！";
                Retail.lblUpBillCode.Text = Retail.BillCode.Text;

                dealAccount(bill);
                try
                {
                    //添加配置项控制打印
                    bool isprint = true;
                    PosComSysSataMD sysmodels = PosComSysdataManager.GetNormalConfigInfo();
                    if (sysmodels != null)
                    {
                        // With IsOpenBox set, the print call's flag is true only when some payment
                        // style name contains "现金"; otherwise it stays true.
                        if (sysmodels.IsOpenBox)
                        {
                            isprint = false;
                            foreach (BillAccout tend in bill.accounts)
                            {
                                if (tend.Paystyle.Contains("现金")) isprint = true;
                            }
                        }

                    }
                    if (sysmodels.DefaultPrint == 1)
                    {
                        PrintBill.PrintSaleBill(bill, isprint);
                    }

                    // Kept for Balance, which reloads the saved bill into query mode when
                    // showyuandan is on.
                    BalanceForm.billIndex = bill;
                }
                catch
                {
                    ExtMessageBox.Show("小票打印出现异常，请到交易查询中打印！");
                }
                finally
                {
                    if (Bank != null)
                        Bank.Close();
                    //移除已挂单据
                    for (int j = RetailVar.HangBills.Count - 1; j >= 0; j--)
                    {
                        if (RetailVar.HangBills[j].PosBillNumberID == RetailVar.posBillNumberID)
                            RetailVar.HangBills.RemoveAt(j);
                    }
                }
                // An empty string tells DoAllBalance the save succeeded.
                return "";
            }
        }
        /// <summary>
        /// M1 方案，自动结算处理
        /// </summary>
        /// <param name="bill"></param>
        private static void dealAccount(BillIndex bill)
        {
            foreach (BillAccout item in bill.accounts)
            {

            }
        }
        /// <summary>
        /// 从载波获取会员卡的最新积分
        /// </summary>
        /// <param name="bill"></param>
        internal static void GetVipCardCent(BillIndex bill)
        {
            PosComSysSataMD pcss = PosComSysdataManager.GetNormalConfigInfo();
            // Points are requested only for a card that earns points, and not when the config bars
            // earning points on bills whose amount was paid with points.
            if (RetailVar.VipCardId != -1 && RetailVar.VipCardIsJf && !(pcss.UseScoreNotScore == 1 && RetailVar.IsJFPayMoney))
            {
                JsonData jd = new JsonData();
                jd["VipCardID"] = RetailVar.VipCardId;
                jd["database"] = MasterFormManager.DataBase;
                jd["details"] = JsonMapper.ToJson(bill.details);
                HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
                {
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/GetPtypeVipCardCent", MasterFormManager.ServiceUrl),
                    MethodParams = jd,
                    Timeout = 30000
                });
                // On failure the bill keeps its current points; a reply that is not an integer
                // makes Convert.ToInt32 throw.
                if (result.Status)
                    bill.CurrentCent = Convert.ToInt32(result.Value);
            }
        }

        /// <summary>
        /// 计算储值卡的余额，有购买储值卡的储值金额过去了
        /// </summary>
        /// <param name="bill"></param>
        private static void CalVipCurrentMoney(BillIndex bill)
        {
            // Bills without a card, or with a card that does not hold stored value, are left
            // untouched.
            if (RetailVar.VipCardId == -1 || !RetailVar.VipCardIsCz) return;
            List<BillAccout> accounts = bill.accounts;
            decimal CzMoney = 0;
            foreach (BillAccout account in accounts)
            {
                // Only payment lines with ATypeID 34 are summed, and the total replaces
                // VipCurrentMoney even when it is 0.
                if (account.ATypeID == 34)
                    CzMoney += account.ATotal;
            }
            bill.VipCurrentMoney = CzMoney;
        }
        /// <summary>
        /// 检查金额，是否出纳提示
        /// </summary>
        public static void CheckOutMoney(Form currForm = null)
        {

            decimal format = PosCashFlowManager.GetPosCashFlowTotal();
            // A threshold of 0 turns the prompt off, though the drawer total has already been
            // queried.
            if (PosComSysdataCache.PromptMoney == 0) return;
            // For example, a threshold of 2000 with 2150 in the drawer prompts, unless the
            // operator earlier chose not to be asked again.
            if (format >= PosComSysdataCache.PromptMoney && !RetailVar.IgnoreOutMoneyAlert)
            {
                // The three captions map to Abort, Retry and Ignore in that order, so "否" returns
                // Retry and does nothing.
                string[] buttonTexts = new string[] { "是", "否", "不再提示" };
                DialogResult dlgResult = ExtMessageBox.Show(
                    string.Format("您的钱箱现金已经达到设置值{0}，当前钱箱内共计{1},是否需要先出款？", PosComSysdataCache.PromptMoney, format),
                    "提示",
                    MessageBoxButtons.AbortRetryIgnore,
                    MessageBoxIcon.Question,
                    buttonTexts);
                if (dlgResult == DialogResult.Abort)
                {
                    // "是" starts a new bill, closes the calling dialog with OK if one was given,
                    // and opens the cash-out screen.
                    Retail.NewBill();
                    Retail.hotKey.IsNeedRefresh = false;
                    if (currForm != null)
                    {
                        currForm.DialogResult = DialogResult.OK;
                    }
                    DoInOrOutMoney.OutMoney();
                }
                if (dlgResult == DialogResult.Ignore)
                {
                    // "不再提示" silences the prompt through RetailVar.IgnoreOutMoneyAlert and clears
                    // the input.
                    RetailVar.IgnoreOutMoneyAlert = true;
                    Retail.txbInput.AppendBoolean = true;
                    Retail.txbInput.Text = "";
                }
            }
        }
        /// <summary>
        /// 显示银行卡金额
        /// </summary>
        internal static void ShowBankBalance()
        {
            if (RetailVar.RetailCurrState != RetailState.Balance)
            {
                Retail.lblTip.Text = "当前状态【银行卡】功能键无效！";
            }
            else
            {
                // In Balance state only the input is cleared; the bank dialog itself is opened
                // elsewhere.
                Retail.txbInput.Text = "";
            }
        }

        /// <summary>
        /// 银行卡结算。
        /// </summary>
        internal static void DoBankBalance(BankBalaceForm bank)
        {
            // Stored so SaveData can read the amount and close this dialog after saving.
            Bank = bank;
            decimal cash = DigitUtils.ToTotal(Convert.ToDecimal(Bank.BankMoney.Text));
            decimal totalInMoney = Convert.ToDecimal(Retail.TotalInMoney.Text);
            // Same change calculation as DealData, but with no 100.00 change limit for bank
            // payments.
            decimal inmoney = Convert.ToDecimal(Retail.CashMoney.Text) + cash - totalInMoney;
            Retail.CashMoney.Text = (Convert.ToDecimal(Retail.CashMoney.Text) + cash).ToString();
            IMultAccountPayService bll = DALFactory.AbstractDALFactory<IMultAccountPayService>.ChooseFactory();
            // The bank account's name comes from the multi-account service; if it is empty, the
            // bank-pay enum text is used.
            string atypename = bll.GetAtypeName(PosConfigInfo.BankCardID);
            if (string.IsNullOrEmpty(atypename))
            {
                atypename = EnumDescription.GetFieldText(PayStyle.BankPay);
            }
            if (inmoney >= 0)
            {
                SaveData(atypename);
                // Setting DialogResult closes the dialog after a successful save; a partial
                // payment closes it directly instead.
                Bank.DialogResult = DialogResult.OK;
            }
            else
            {
                Retail.lblTip.Text = RetailVar.CurrencyName + atypename + "付款：" + cash.ToString();
                RetailVar.perInterface.PosScreenOut(ScreenAType.CashRaiseEd, Retail.CashMoney.Text);
                Bank.Close();
            }

        }

        /// <summary>
        /// 显示会员卡号输入窗口
        /// </summary>
        /// <returns></returns>
        internal static void ShowVipCardInput()
        {
            Retail.lblTip.Text = "";
            try
            {
                // Card lookup needs the server, so any status other than Work refuses it.
                if (NetWork.SystemNetWorkStatus != NetWorkStatus.Work)
                {
                    Retail.lblTip.Text = "单机状态下不能使用会员卡";
                    return;
                }
                if (RetailVar.RetailCurrState == RetailState.Promo)
                {
                    Retail.lblTip.Text = "促销状态不能录入会员卡";
                    return;
                }
                if (RetailVar.RetailCurrState == RetailState.QuerySale)
                {
                    Retail.lblTip.Text = "交易查询状态不能录入会员卡";
                    return;
                }
                // Returns against an original bill or a manual return cannot take a member card.
                if ((RetailVar.RetailCurrState == RetailState.BuyBack && RetailVar.BuyBackType == BuyBackSteps.BuyBackForMJ) || (RetailVar.RetailCurrState == RetailState.BuyBack && RetailVar.BuyBackType == BuyBackSteps.BuyBackForBill))
                {
                    Retail.lblTip.Text = "按原单退货不允许录入会员卡！";
                    return;
                }
                // A card must be entered before coupons, because prices are recalculated once the
                // card is read.
                if (Retail.CouponCodes != null && Retail.CouponCodes.Count > 0)
                {
                    Retail.lblTip.Text = "会员卡必须在优惠券之前录入，已有优惠券，不能再录入会员卡！";
                    return;
                }
                if (Retail.dgvMain.RowCount > 0)
                {
                    DialogResult result = ExtMessageBox.Show("您当前已经有录入了明细商品，录入会员卡后会重新计算价格！是否继续？", "系统提示", MessageBoxButtons.OKCancel);
                    if (result != DialogResult.OK)
                    {
                        return;
                    }
                }
                VipCardInput form = new VipCardInput();
                form.ShowDialog();
                if (form.DialogResult == DialogResult.OK)
                {
                    JsonData jd = new JsonData();
                    // A physically read card is looked up by ID; a typed one by code or phone,
                    // with the unused fields sent empty.
                    jd["VipCardCode"] = form.IsVipCardRead ? "" : form.VipCardCode;
                    jd["Tel"] = form.IsVipCardRead ? "" : form.Tel;
                    jd["database"] = MasterFormManager.DataBase;
                    jd["VipCardID"] = form.IsVipCardRead ? form.VipCardID : "";
                    jd["billstypeid"] = PosConfigInfo.StypeId;
                    jd["posid"] = PosConfigInfo.ID;
                    ServiceRequestParams request = new ServiceRequestParams();
                    request.Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/GetVipCardInfoByCode", MasterFormManager.ServiceUrl);
                    request.MethodParams = jd;
                    request.Timeout = 30000;
                    HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(request);
                    if (result.Status)
                    {
                        List<VipCardInfo> list = JsonMapper.ToObject<List<VipCardInfo>>(result.Value);
                        if (list.Count == 0)
                            Retail.lblTip.Text = "所查询的会员卡不存在！";
                        else if (list.Count == 1)
                        {
                            VipCardInfo vipinfo = list[0];
                            // Expiry is judged against the server's date, so a card ending
                            // yesterday by server time is rejected.
                            if (Convert.ToDateTime(vipinfo.EndDate).Date < Convert.ToDateTime(vipinfo.serverDate).Date)
                                Retail.lblTip.Text = string.Format("该会员卡已过有效期,服务器当前日期为【{0}】", vipinfo.serverDate);
                            else if (vipinfo.deleted == "3")
                                Retail.lblTip.Text = "该会员卡已挂失";
                            else if (vipinfo.deleted == "2")
                                Retail.lblTip.Text = "该会员卡已停用";
                            else
                                DelVipCardInfo(vipinfo);
                        }
                        else
                        {
                            // Several matches: expired, lost ("3") and disabled ("2") cards are
                            // removed from the end backwards, then the operator picks from the
                            // rest.
                            for (int i = list.Count - 1; i >= 0; i--)
                            {
                                VipCardInfo vipinfo = list[i];
                                if (vipinfo.deleted == "3" || vipinfo.deleted == "2" || Convert.ToDateTime(vipinfo.EndDate).Date < Convert.ToDateTime(vipinfo.serverDate).Date)
                                    list.Remove(vipinfo);
                            }
                            VipCardFrm selectform = new VipCardFrm(list);
                            selectform.ShowDialog();
                            if (selectform.DialogResult == DialogResult.OK)
                            {
                                foreach (VipCardInfo vipinfo in list)
                                {
                                    if (vipinfo.VipCardID == selectform.vipCardID)
                                    {
                                        DelVipCardInfo(vipinfo);
                                        break;
                                    }
                                }
                            }
                        }
                        //重新计算会员价格

                        if (RetailVar.VipCardTypeId <= 0) return;


                        GetVipPrice(Retail.dgvMain.Rows);
                        Retail.DoChangeGrid();


                    }
                    else
                        Retail.lblTip.Text = "所查询的会员卡不存在";
                }
            }
            catch (Exception ex)
            {
                // Any exception in lookup or pricing, including the one GetVipPrice throws, ends
                // here as a tip.
                Retail.lblTip.Text = string.Format("在线获取会员卡信息失败！错误信息：{0}", ex.Message);
            }


        }

        /// <summary>
        /// 按会员卡类型向服务器取这些商品行的会员价（赠品除外）
        /// </summary>
        internal static void GetVipPrice(System.Collections.IEnumerable rows)
        {
            JsonData jd = new JsonData();
            ServiceRequestParams request = new ServiceRequestParams();
            // Builds a list of unique "pid,unitid;" pairs, for example rows (101,1), (102,2),
            // (101,1) give ";101,1;102,2;", trimmed to "101,1;102,2".
            string pinfo = ";";
            foreach (DataGridViewRow item in rows)
            {
                if (item.Cells["isgift"].Value.ToString() == "1")
                    continue;
                string str = string.Format("{0},{1};", item.Cells["pid"].Value.ToString(), item.Cells["unitid"].Value.ToString());
                // Searching with the leading ";" keeps "1,1;" from matching inside "101,1;", so
                // only whole pairs count as duplicates.
                if (pinfo.Contains(";" + str))
                {
                    continue;
                }
                pinfo += str;
            }
            pinfo = pinfo.Trim(new char[] { ';' });

            // When every row is a gift, the list is empty and no request is sent.
            if (!string.IsNullOrEmpty(pinfo))
            {
                JsonData jdp = new JsonData();
                jd["vipcardtypeid"] = RetailVar.VipCardTypeId.ToString();
                jd["ptypeinfo"] = pinfo;
                jd["database"] = MasterFormManager.DataBase;

                ServiceRequestParams request2 = new ServiceRequestParams();
                request.Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosVipPriceService.ajax/GetVipDiscountOrPriceTable", MasterFormManager.ServiceUrl);
                request.MethodParams = jd;
                request.Timeout = 30000;
                HttpRequestResult<string, string> result2 = InvokeService.ServiceRequest<string>(request);
                if (result2.Status)
                {
                    JsonData jd2 = JsonMapper.ToObject(result2.Value);
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    for (int i = 0; i < jd2.Count; i++)
                    {
                        // The reply is a list of [key, value] pairs keyed "pid,unitid"; a repeated
                        // key makes Dictionary.Add throw.
                        dic.Add(jd2[i][0].ToString(), jd2[i][1].ToString());
                    }
                    foreach (DataGridViewRow item in rows)
                    {
                        if (item.Cells["isgift"].Value.ToString() == "1")
                            continue;
                        AllPriceProcess pd = new AllPriceProcess(item);
                        // A row whose pair is missing from the reply throws KeyNotFoundException.
                        pd.ProcessVipdata(dic[item.Cells["pid"].Value.ToString() + "," + item.Cells["unitid"].Value.ToString()]);

                    }
                }
                else
                {
                    // A failed price request throws, and the caller's catch (ShowVipCardInput's,
                    // or RunFunction's when goods are entered) turns the error into the tip text.
                    throw (new Exception("会员卡取价报错"));
                }
            }
        }
        /// <summary>
        /// 检查会员卡是否可以在当前门店消费
        /// </summary>
        /// <param name="vipcardid"></param>
        /// <returns></returns>
        private static bool CheckVipCardApplyStypeAndPosId(string vipcardid)
        {
            bool isneed = false;
            try
            {
                JsonData jd = new JsonData();
                jd["database"] = MasterFormManager.DataBase;
                jd["VipCardId"] = vipcardid;
                jd["billstypeid"] = PosConfigInfo.StypeId;
                jd["posid"] = PosConfigInfo.ID;
                jd["OperatorId"] = UserInfo.EtypeID;
                ServiceRequestParams request = new ServiceRequestParams();
                request.Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/CheckVipCardApplyStypeAndPosId", MasterFormManager.ServiceUrl);
                request.MethodParams = jd;
                request.Timeout = 30000;
                HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(request);
                if (result.Status)
                {
                    // 1 allows the card; 0, −1 and −2 set their own tips; any other value returns
                    // false with no tip.
                    switch (Convert.ToInt32(result.Value))
                    {
                        case 1:
                            isneed = true;
                            break;
                        case 0:
                            Retail.lblTip.Text = "在线获取会员卡信息失败！错误信息：连接信息异常";
                            break;
                        case -1:
                            Retail.lblTip.Text = "该会员卡不适用于当前机构";
                            break;
                        case -2:
                            Retail.lblTip.Text = "该会员卡不适用于当前门店";
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Network or parse errors are turned into a tip and the card is refused.
                Retail.lblTip.Text = string.Format("在线获取会员卡信息失败！错误信息：{0}", ex.Message);
            }
            return isneed;
        }
        /// <summary>
        /// 处理会员卡数据
        /// </summary>
        /// <param name="vipinfo"></param>
        private static void DelVipCardInfo(VipCardInfo vipinfo)
        {
            // The store check comes first, so a card refused here never reaches the password
            // prompt or changes bill state.
            if (!CheckVipCardApplyStypeAndPosId(vipinfo.VipCardID.ToString()))
                return;

            //输入会员卡密码
            if (vipinfo.pWord != "")
            {
                PosComSysSataMD configInfo = PosComSysdataManager.GetNormalConfigInfo();
                // A password is asked for only when the card has one and the config value is 0;
                // cancelling leaves the bill without a card.
                if (configInfo.InputCardPassword == 0)
                {
                    VipPassWordInput form1 = new VipPassWordInput(vipinfo.pWord);
                    if (form1.ShowDialog() != DialogResult.OK)
                    {
                        Retail.lblTip.Text = "未输入会员卡密码！";
                        return;
                    }
                }

            }
            RetailVar.VipCardId = vipinfo.VipCardID;
            RetailVar.VipCardIsCz = vipinfo.isCz;
            RetailVar.VipCardIsJf = vipinfo.isJf;
            RetailVar.VipCardTypeId = vipinfo.VipCardTypeID;
            // VipBeforeMoney takes the branch stored value, not the card's total.
            RetailVar.VipBeforeMoney = vipinfo.stypeczyemoney;
            RetailVar.VipCardName = vipinfo.EFullName;

            Retail.lblVipCardInfo.Text = string.Format("{0},持卡人：{1},卡余额:{2},卡积分：{3}", vipinfo.VipCardCode, vipinfo.EFullName, vipinfo.stypeczyemoney, vipinfo.totalCent);

            RetailVar.BID = vipinfo.BID;
            Retail.VipCardCode.Text = vipinfo.VipCardCode;
            Retail.VipCardBname.Text = vipinfo.EFullName;
            // These two labels are the limits that DealData and CheckVipMoneyBeforeBalance check
            // stored-value payments against.
            Retail.lblcZyeMoney.Text = vipinfo.czYeMoney.ToString();
            Retail.lblstypecZyeMoney.Text = vipinfo.stypeczyemoney.ToString();
            Retail.BeforeCent.Text = vipinfo.totalCent.ToString();
            Retail.DoChangeGrid();
        }





        /// <summary>
        /// 显示会员卡余额结算
        /// </summary>
        internal static void DoVipBalance()
        {
            // Stored-value payment needs Balance state, an online network, a card on the bill and
            // a card that holds stored value, tested in that order.
            if (RetailVar.RetailCurrState != RetailState.Balance)
            {
                Retail.lblTip.Text = "当前状态【会员储值】功能键无效！";
            }
            else if (NetWork.SystemNetWorkStatus == NetWorkStatus.Offline)
            {
                Retail.lblTip.Text = "单机状态不能使用【会员储值功能】";
            }
            else if (RetailVar.VipCardId == -1)
            {
                Retail.lblTip.Text = "没有使用会员卡，不能使用【会员储值功能】";
            }
            else if (!RetailVar.VipCardIsCz)
            {
                Retail.lblTip.Text = "当前会员卡为非储值卡，不能使用【会员储值功能】";
            }
            else DealData(PayStyle.VipPay);
        }

        #region verify before balance
        private static bool CheckCashMoneyBeforeBalance(ref string errorMsg)
        {
            if (RetailVar.RetailCurrState != RetailState.Balance)
            {
                errorMsg = "当前状态无法现金结算！";
                return false;
            }
            return true;
        }

        private static bool CheckBankCardMoneyBeforeBalance(ref string errorMsg, decimal bankCardMoney, decimal discountMoney, decimal PrefrenceMoney)
        {
            // A zero bank amount passes without any state check.
            if (bankCardMoney == 0)
                return true;
            if (RetailVar.RetailCurrState != RetailState.Balance)
            {
                errorMsg = "当前状态无法银行卡结算！";
                return false;
            }

            return true;
        }

        private static bool CheckVipMoneyBeforeBalance(ref string errorMsg, decimal vipMoney, decimal discountMoney, decimal prefrenceMoney)
        {
            // A zero stored-value amount passes; otherwise the same state, network, card and
            // balance limits as DealData apply.
            if (vipMoney == 0)
                return true;
            if (RetailVar.RetailCurrState != RetailState.Balance)
            {
                errorMsg = "当前状态无法会员储值结算！";
                return false;
            }
            if (NetWork.SystemNetWorkStatus == NetWorkStatus.Offline)
            {
                errorMsg = "单机状态不能使用会员储值结算！";
                return false;
            }
            else if (RetailVar.VipCardId == -1)
            {
                errorMsg = "没有使用会员卡，不能使用会员储值结算！";
                return false;
            }
            else if (!RetailVar.VipCardIsCz)
            {
                errorMsg = "当前会员卡为非储值卡，不能使用会员储值结算！";
                return false;
            }
            else
            {
                decimal vipcash = Convert.ToDecimal(Retail.lblcZyeMoney.Text);
                if (vipMoney > vipcash)
                {
                    errorMsg = "会员储值支付不能大于会员卡储值总额，请重新输入会员储值金额！";
                    return false;
                }

                decimal currbranchCash = Convert.ToDecimal(Retail.lblstypecZyeMoney.Text);
                // As in DealData, the branch limit applies only when it differs from the card's
                // total stored value.
                if (currbranchCash != vipcash && vipMoney > currbranchCash)
                {
                    errorMsg = "会员储值支付不能大于会员卡在当前分支机构的储值总额，请重新输入会员储值金额！";
                    return false;
                }
            }
            return true;
        }

        #endregion
        /// <summary>
        /// 按照混合模式结算
        /// </summary>
        /// <param name="context">结算信息</param>
        /// <param name="Buyback">是否退货</param>
        /// <returns></returns>
        public static string DoAllBalance(BalanceContext context, bool Buyback = false)
        {
            //储值退款的原始逻辑     当返回找零金额大于等于0的时候 进行结算。  当退货返还金额大于实际输入金额是 进行异常提示返回输入状态
            //而此时的找零金额在处理退货储值余额退款的时候操作出现负数 返回
            //退货处理之后 退货金额 保存 之后退货金额=退款金额
            //正常进行结算流程之 找零金额大于0，进行正常结算流程数据处理
            if (context.CashMoney >= 0)
            {
                // A non-empty message from SaveBalanceData returns right away, skipping the drawer
                // prompt and the salesperson reset below.
                string result = SaveBalanceData(context, Buyback);
                if (result != "")
                    return result;
                CheckOutMoney();
            }
            else
            {
                // A negative amount leaves the bill unsaved and shows the payment so far, waiting
                // for more input.
                Retail.lblTip.Text = "结算付款：" + context.ChangeMoney.ToString();
                RetailVar.perInterface.PosScreenOut(ScreenAType.CashRaiseEd, Retail.CashMoney.Text);
                Retail.txbInput.AppendBoolean = true;
                Retail.txbInput.Text = "";
            }
            //统一促销，更改定向促销员为默认促销员
            Retail.LastSelectedSaleMan = new Selector.SaleMan { saleeid = UserInfo.EID.ToString(), usercode = UserInfo.UserCode, fullname = UserInfo.FullName };
            return "";

        }

    }


}
