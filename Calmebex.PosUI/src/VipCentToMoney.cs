/*
 * Converts a member card's points into stored-value balance. A card is found either by a reader
 * event, which passes a card id, or by leaving the card-code box, which passes a typed code.
 * GetVipCardInfo asks the server for the card and its conversion rules, fills the balance boxes
 * and loads centChangeRule. Leaving the points box recomputes the results through DealCentChange.
 * OK validates, posts the values gathered by GetBill and prints on success. The text boxes
 * themselves hold the working numbers as strings, which later steps parse back with Convert, so
 * every write to them must stay numeric.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.MessageBoxForm;
using ZalneVio.Controls;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using LitJson;
using Calmebex.PosUI.Touch.VKeyBoard;
using Calmebex.Peripheral;
using System.Text.RegularExpressions;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 积分兑换储值界面
    /// </summary>
    public partial class VipCentToMoney : SkinForm
    {
        /// <summary>
        /// 积分兑换规则
        /// </summary>
        private Dictionary<string, string> centChangeRule;

        /// <summary>
        /// 会员卡卡号
        /// </summary>
        private string VipCardCode;

        /// <summary>
        /// 读卡器
        /// </summary>
        private AutoVipHelper helper;

        /// <summary>
        /// The constructor wires the card reader and sets the initial focus; the Load handler runs
        /// afterwards and assigns ActiveControl again.
        /// </summary>
        public VipCentToMoney()
        {
            InitializeComponent();
            centChangeRule = new Dictionary<string, string>();
            helper = new AutoVipHelper();
            VipCardCode = "";

            UIHelper.UICtrl.InitOkCancelClickedBg(btnOK, btnCancel);

            // Subscribes to the reader's read event and starts it, so a card can be read as soon
            // as the form exists.
            helper = new AutoVipHelper();
            helper.OnVipReaded += new ReadedValue(helper_OnVipReaded);
            helper.Init();

            // When SysDataCache.VipCardDoNotInput is false, manual card-code entry is disabled,
            // leaving the reader path to identify the card.
            if (!SysDataCache.VipCardDoNotInput)
            {
                this.txb_VipCardCode.Enabled = false;
                ActiveControl = txb_ChangeCent;
            }
        }

        /// <summary>
        /// 处理读卡事件
        /// </summary>
        /// <param name="value"></param>
        void helper_OnVipReaded(string value)
        {
            // The helper is disposed on the first event, so each form instance takes one reader
            // read; an empty value ends the handler with no lookup.
            try
            {
                helper.Dispose();
                if (string.IsNullOrEmpty(value))
                    return;
                // Invoke runs the lambda on the form's UI thread, which the control updates need
                // when the event arrives from another thread; the lookup goes by card id with an
                // empty code.
                this.Invoke(new Action<string>(a =>
                {
                    lb_vipCardId.Text = a;
                    GetVipCardInfo("", a);
                }), value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 快捷键esc
        /// </summary>
        private void HotKeyEsc()
        {
            // Both Escape and Cancel route here, and a successful save also closes through it, so
            // disabling btnCancel blocks all three.
            if (this.btnCancel.Enabled)
                this.Close();
        }

        /// <summary>
        /// 取消按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            HotKeyEsc();
        }

        /// <summary>
        /// 确定按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Checks run in order (card code, points present, points numeric, resulting points
            // balance, resulting money), and each failure stops before any server call.
            if (string.IsNullOrEmpty(this.txb_VipCardCode.Text) || this.txb_VipCardCode.Text.Trim() == "")
            {
                ExtMessageBox.Show("卡号为空，不能确定！");
                this.txb_VipCardCode.Focus();
                return;
            }
            if (string.IsNullOrEmpty(this.txb_ChangeCent.Text) || this.txb_ChangeCent.Text.Trim() == "")
            {
                ExtMessageBox.Show("本次兑换积分为空，不能确定！");
                this.txb_ChangeCent.Focus();
                return;
            }
            // The pattern admits only digit characters, so signs and decimal points are rejected;
            // empty text was already caught above.
            if (!Regex.IsMatch(this.txb_ChangeCent.Text.Trim(),@"^\d*$"))
            {
                this.txb_ChangeCent.Focus();
                ExtMessageBox.Show("请输入正确的兑换积分");
                return;
            }
            // txb_AfterYeCent is only as current as the last DealCentChange run, which the points
            // box Leave event or a card lookup triggers.
            if (Convert.ToInt32(this.txb_AfterYeCent.Text) < 0)
            {
                ExtMessageBox.Show("兑换后积分余额为负数，不能确定！");
                this.txb_ChangeCent.Focus();
                return;
            }
            // A zero result means no rule threshold was reached, so too few points blocks saving.
            if (Convert.ToDecimal(this.txb_ChangeMoney.Text) <= 0)
            {
                ExtMessageBox.Show("本次兑换储值金额必须大于0，请确认后再试！");
                this.txb_ChangeCent.Focus();
                return;
            }
            try
            {
                // The bill is serialized to a JSON string and nested inside the outer parameters,
                // next to the database and POS id.
                Dictionary<string, object> dict = GetBill();
                JsonData paramJson = new JsonData();
                paramJson["database"] = MasterFormManager.DataBase;
                paramJson["posid"] = PosConfigInfo.ID;
                paramJson["paramjson"] = JsonUtils<Dictionary<string, object>>.ToJson(dict);

                HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
                {
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosVipPriceService.ajax/DoVipCentToMoney", MasterFormManager.ServiceUrl),
                    MethodParams = paramJson,
                    Timeout = 30000
                });
                // Only a true Status is read further; res must carry "type" and, for the non-ok
                // branches, "message".
                if (result.Status)
                {
                    Dictionary<string, string> res = LitJson.JsonMapper.ToObject<Dictionary<string, string>>(result.Value);
                    if (res["type"] == "ok")
                    {
                        // On success the bill-number seed for type "427" advances before printing,
                        // so the next bill gets a new number.
                        CommonUtils.UpdateOtherBillCodeSeed("427", 1);
                        Print();
                        if (ExtMessageBox.Show("保存成功") == DialogResult.OK)
                        {
                            HotKeyEsc();
                        }
                    }
                    else if (res["type"] == "recode")
                    {
                        // For "recode" the server message is shown; after OK the seed advances and
                        // a new bill code is built, so a retry submits a fresh number.
                        if (ExtMessageBox.Show(res["message"] + "\n注：点击确认后将重新获取单据编号") == DialogResult.OK)
                        {
                            CommonUtils.UpdateOtherBillCodeSeed("427", 1);
                            txb_billCode.Text = PosConfigInfo.UserCode + "-JFZC-" + DateTime.Now.ToString("yyyyMMdd") + "-" + PosFlowNoConfig.GetOtherBillFlowNo("427", "0000");
                        }
                    }
                    else
                        ExtMessageBox.Show(res["message"]);
                }

            }
            catch (Exception ex)
            {
                // Request or parsing exceptions go to the red label instead of a dialog.
                lb_massge.Text = string.Format("在线获取会员卡信息失败！错误信息：{0}", ex.Message);
                lb_massge.Visible = true;
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void Print()
        {
            // The bill is rebuilt from the current controls, so printing must happen before
            // anything clears them.
            PrintBill.PrintVipCentToMoneyBill(GetBill());
        }

        /// <summary>
        /// 获取单据
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, object> GetBill()
        {
            // Every value is the control's display text, so money reaches the server in the "0.00"
            // form that FormatMoneyDisplay set, and the date in the picker's "yyyy-MM-dd" format.
            Dictionary<string, object> dict = new Dictionary<string, object>()
            {
                {"stypeid",PosConfigInfo.StypeId},
                {"bname",this.txb_Bname.Text},
                {"etypeid",UserInfo.EtypeID},
                {"efullname",UserInfo.FullName},
                {"vipcardid",this.lb_vipCardId.Text},
                {"vipcardcode",this.txb_VipCardCode.Text},
                {"billcode",this.txb_billCode.Text},
                {"billdate",this.dtp_billDate.Text},
                {"beforeyecent",this.txb_BeforeYeCent.Text},
                {"beforeczmoney",this.txb_BeforeCzMoney.Text},
                {"changecent",this.txb_ChangeCent.Text},
                {"changemoney",this.txb_ChangeMoney.Text},
                {"afteryecent",this.txb_AfterYeCent.Text},
                {"afterczmoney",this.txb_AfterCzMoney.Text},
                {"comment",this.txb_comment.Text}
            };
            return dict;
        }

        /// <summary>
        /// 初始化控件数据
        /// </summary>
        private void InitialControlData()
        {
            // Points start at "0" so DealCentChange can parse them when a card loads; the bill
            // code is made of the user code, "JFZC", today's yyyyMMdd and the flow number for type
            // "427".
            txb_ChangeCent.Text = "0";
            ClearVipCardInfo();
            this.txb_billCode.Text = PosConfigInfo.UserCode + "-JFZC-" + DateTime.Now.ToString("yyyyMMdd") + "-" + PosFlowNoConfig.GetOtherBillFlowNo("427", "0000");

        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitialControl()
        {
            InitialControlData();
            // Binds the on-screen keyboard to the three editable boxes only; all other boxes are
            // read-only.
            VkManager.Bind(this, new List<Control> 
            { 
                txb_VipCardCode,
                txb_ChangeCent,
                txb_comment,
            });


        }

        /// <summary>
        /// 窗体装载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VipCentToMoney_Load(object sender, EventArgs e)
        {
            InitialControl();
            ActiveControl = txb_VipCardCode;
        }

        /// <summary>
        /// 窗体键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VipCentToMoney_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                HotKeyEsc();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // Enter steps from card code to points to comment, then submits; moving focus
                // raises the Leave handlers, so the lookup and recomputation happen before OK is
                // reached.
                if (txb_VipCardCode.Focused)
                    txb_ChangeCent.Focus();
                else if (txb_ChangeCent.Focused)
                    txb_comment.Focus();
                else
                    btnOk_Click(null, null);
            }
        }

        /// <summary>
        /// 会员卡卡号文本框失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txb_VipCardCode_Leave(object sender, EventArgs e)
        {
            // An empty code clears all card data instead of querying.
            lb_massge.Visible = false;
            if (string.IsNullOrEmpty(this.txb_VipCardCode.Text) || this.txb_VipCardCode.Text.Trim() == "")
            {
                ClearVipCardInfo();
                return;
            }

            GetVipCardInfo(this.txb_VipCardCode.Text, "");
            
        }

        /// <summary>
        /// 获取会员卡信息
        /// </summary>
        /// <param name="vipcardcode">会员卡号</param>
        /// <param name="vipcardid">会员卡标识</param>
        private void GetVipCardInfo(string vipcardcode, string vipcardid)
        {
            // The response is a JSON array: element 0 is either the card record or an object
            // holding only errmsg, and elements 1 and on are conversion rules pairing jfcent with
            // jfmoney.
            try
            {
                JsonData paramjson = new JsonData();
                paramjson["database"] = MasterFormManager.DataBase;
                paramjson["VipCardCode"] = vipcardcode;
                paramjson["billstypeid"] = PosConfigInfo.StypeId;
                paramjson["billdate"] = this.dtp_billDate.Value.Date.ToShortDateString();
                paramjson["posid"] = PosConfigInfo.ID;
                paramjson["OperatorId"] = UserInfo.EtypeID;
                paramjson["VipCardID"] = vipcardid;

                HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
                {
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/GetVipCardInfoForChangeCent", MasterFormManager.ServiceUrl),
                    MethodParams = paramjson,
                    Timeout = 30000
                });
                if (result.Status)
                {
                    JsonData json = JsonMapper.ToObject(result.Value);
                    // More than one field in element 0 is taken to mean a card record was
                    // returned.
                    if (json[0].Count > 1)
                    {
                        //需要验证密码
                        string pword = json[0]["pword"].ToString();
                        // The password prompt is skipped when the returned card code equals
                        // VipCardCode, the card already accepted, so looking up the same card
                        // again does not ask twice.
                        if (!string.IsNullOrEmpty(pword) && json[0]["vipcardcode"].ToString() != VipCardCode)
                        {
                            VipPassWordInput dlg = new VipPassWordInput(pword);
                            if (dlg.ShowDialog() != DialogResult.OK)
                            {
                                lb_massge.Text = "未输入会员卡密码！";
                                lb_massge.Visible = true;
                                ClearVipCardInfo();
                                this.txb_VipCardCode.Focus();
                                return;
                            }
                        }
                        this.txb_Bname.Text = json[0]["bname"].ToString();
                        this.txb_BeforeYeCent.Text = json[0]["totalcent"].ToString();
                        this.txb_BeforeCzMoney.Text = json[0]["stypeczyemoney"].ToString();
                        this.lb_vipCardId.Text = json[0]["vipcardid"].ToString();
                        this.txb_VipCardCode.Text = json[0]["vipcardcode"].ToString();

                        VipCardCode = json[0]["vipcardcode"].ToString();
                        // Rules are cleared before reloading so an earlier card's rules do not
                        // linger; a duplicate jfcent makes Dictionary.Add throw, which the catch
                        // below handles by clearing the card.
                        centChangeRule.Clear();

                        if (json.Count > 1)
                        {
                            for (int i = 1; i < json.Count; i++)
                            {
                                centChangeRule.Add(json[i]["jfcent"].ToString(), json[i]["jfmoney"].ToString());
                            }
                        }
                        // Recomputes with whatever points are already entered, then formats the
                        // money boxes.
                        DealCentChange();
                        FormatMoneyDisplay();
                        this.txb_ChangeCent.Focus();
                    }
                    else
                    {
                        ClearVipCardInfo();
                        this.txb_VipCardCode.Focus();
                        lb_massge.Text = json[0]["errmsg"].ToString();
                        lb_massge.Visible = true;
                    }

                }
                else
                {
                    ClearVipCardInfo();
                    this.txb_VipCardCode.Focus();
                    // A false Status carries no detail here, so a fixed message is shown.
                    lb_massge.Text = string.Format("在线获取会员卡信息失败！错误信息：{0}", "远程方法内部异常");
                    lb_massge.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ClearVipCardInfo();
                this.txb_VipCardCode.Focus();
                lb_massge.Text = string.Format("在线获取会员卡信息失败！错误信息：{0}", ex.Message);
                lb_massge.Visible = true;
            }
        }

        /// <summary>
        /// 兑换积分文本框失去焦点事件（处理本次兑换积分、兑换后积分余额、本次兑换储值金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txb_ChangeCent_Leave(object sender, EventArgs e)
        {
            // Normalizes the points text: empty becomes "0", and digit text is parsed and
            // rewritten, so "007" becomes "7". MaxLength 9 keeps the value below 1,000,000,000,
            // within Int32 range.
            if (string.IsNullOrEmpty(this.txb_ChangeCent.Text) || this.txb_ChangeCent.Text.Trim() == "")
            {
                this.txb_ChangeCent.Text = "0";
            }
            else if (Regex.IsMatch(this.txb_ChangeCent.Text.Trim(), @"^\d*$"))
            {
                int value = Convert.ToInt32(this.txb_ChangeCent.Text.Trim());
                this.txb_ChangeCent.Text = value.ToString();
            }
            else
            {
                // Invalid text keeps focus in the box and skips recomputation.
                this.txb_ChangeCent.Focus();
                ExtMessageBox.Show("请输入正确的兑换积分");
                return;
            }
            DealCentChange();
        }

        /// <summary>
        /// 处理兑换积分
        /// </summary>
        private void DealCentChange()
        {
            // The largest rule threshold not above the entered points is chosen, and only whole
            // multiples of it earn money. Example: rules {"100":"5","500":"30"} and 750 points
            // give threshold 500, Floor(750/500)=1, so 30 is added; the points balance still drops
            // by the full 750.
            decimal chagecent = Convert.ToDecimal(this.txb_ChangeCent.Text.Trim());
            if (chagecent == 0)
            {
                // With zero points the results copy the before-values, which already hold
                // formatted text.
                this.txb_AfterYeCent.Text = txb_BeforeYeCent.Text;
                this.txb_AfterCzMoney.Text = txb_BeforeCzMoney.Text;
                this.txb_ChangeMoney.Text = "0";
            }
            else
            {
                // The points balance can turn negative here; btnOk_Click is what rejects that.
                this.txb_AfterYeCent.Text = (Convert.ToDecimal(txb_BeforeYeCent.Text) - chagecent).ToString();
                //调用兑换积分算法
                decimal i = 0;
                foreach (string jf in centChangeRule.Keys)
                {
                    decimal integration = Convert.ToDecimal(jf);
                    if (integration <= chagecent && integration > i)
                        i = integration;
                }
                // i stays 0 when every threshold exceeds the points, or when no rules were loaded.
                if (i > 0)
                {
                    // The rule is looked up by the threshold's decimal text, which must match the
                    // server's key string exactly.
                    decimal money = Convert.ToDecimal(centChangeRule[i.ToString()]);
                    decimal outmoney = Math.Floor(chagecent / i) * money;
                    this.txb_ChangeMoney.Text = outmoney.ToString();
                    this.txb_AfterCzMoney.Text = (Convert.ToDecimal(txb_BeforeCzMoney.Text) + outmoney).ToString();
                }
                else
                {
                    //不满足兑换规则
                    this.txb_AfterCzMoney.Text = txb_BeforeCzMoney.Text;
                    this.txb_ChangeMoney.Text = "0";
                }
                FormatMoneyDisplay();
            }
        }

        /// <summary>
        /// 清空会员卡信息
        /// </summary>
        private void ClearVipCardInfo()
        {
            // The points box is left alone. Resetting VipCardCode makes the next lookup of any
            // card ask for its password again.
            txb_BeforeYeCent.Text = "0";
            txb_BeforeCzMoney.Text = "0";
            txb_AfterYeCent.Text = "0";
            txb_AfterCzMoney.Text = "0";
            txb_ChangeMoney.Text = "0";
            txb_Bname.Text = "";
            txb_VipCardCode.Text = "";
            lb_vipCardId.Text = "";
            VipCardCode = "";
            FormatMoneyDisplay();
        }

        /// <summary>
        /// 金额格式化只显示2位小数
        /// </summary>
        private void FormatMoneyDisplay()
        {
            // Rewrites each money box with two decimals, for example "30" becomes "30.00";
            // non-numeric text makes Convert.ToDecimal throw, and the points boxes are not
            // touched.
            this.txb_AfterCzMoney.Text = Convert.ToDecimal(this.txb_AfterCzMoney.Text).ToString("0.00");
            this.txb_BeforeCzMoney.Text = Convert.ToDecimal(this.txb_BeforeCzMoney.Text).ToString("0.00");
            this.txb_ChangeMoney.Text = Convert.ToDecimal(this.txb_ChangeMoney.Text).ToString("0.00");
        }
    }
}
