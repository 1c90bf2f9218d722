/*
 * A modal dialog that charges a stored-value card. The amount is checked and passed through
 * DigitUtils.ToTotal, and the server is asked to add it to the card; only after the server agrees
 * is a local charge bill saved and a receipt printed. Cash or bank card is chosen by the combo box
 * index. The balance shown and printed afterwards is the pre-charge balance plus the amount,
 * computed locally. DialogResult OK tells the caller the charge went through.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.NewPrint.Print;
using Calmebex.PosUI.Touch.VKeyBoard;
using LitJson;
using ZalneVio.Controls;

namespace Calmebex.PosUI.Vip
{
    /// <summary>
    /// 会员卡充值：服务器上加卡余额（UpdateVipCardInfo，扣款额为负），本地记充值单并打印充值小票
    /// </summary>
    public class VipCardChargeForm : SkinForm
    {
        private LabelPos lblCardInfo;
        private LabelPos labelPos1;
        private TextBoxPos txtChargeMoney;
        private LabelPos labelPos2;
        private ComboBoxPos cmbPayStyle;
        private LabelPos lblTip;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;

        /// <summary>
        /// The card being charged, as queried by the caller; its balance is not refreshed here.
        /// </summary>
        private VipCardInfo vipinfo;

        public VipCardChargeForm(VipCardInfo vipinfo)
        {
            InitializeComponent();
            this.vipinfo = vipinfo;
            lblCardInfo.Text = string.Format("卡号：{0}    持卡人：{1}    充值前余额：{2}", vipinfo.VipCardCode, vipinfo.EFullName, vipinfo.czYeMoney.ToString("0.00"));
            // Index 0 is cash and index 1 is bank card; btnOk_Click relies on this order.
            cmbPayStyle.Items.AddRange(new object[] { EnumDescription.GetFieldText(PayStyle.Cash), EnumDescription.GetFieldText(PayStyle.Bank) });
            cmbPayStyle.SelectedIndex = 0;
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            VkManager.Bind(this, new List<Control> { txtChargeMoney }, txtChargeMoney);
            this.ActiveControl = txtChargeMoney;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal money;
            // Zero, negative or unparsable amounts stop here, before any server call.
            if (!decimal.TryParse(txtChargeMoney.Text.Trim(), out money) || money <= 0)
            {
                lblTip.Text = "请输入正确的充值金额！";
                txtChargeMoney.Focus();
                return;
            }
            money = DigitUtils.ToTotal(money);
            // The server call comes first; on any failure, nothing is saved locally or printed,
            // and the dialog stays open with the message in lblTip.
            string msg = ChargeOnServer(money);
            if (msg != "")
            {
                lblTip.Text = msg;
                return;
            }

            bool isCash = cmbPayStyle.SelectedIndex == 0;
            // CheckOutMoney and the single account line both equal the charge, so the whole amount
            // is paid by one method.
            VipCardChargeIndex bill = new VipCardChargeIndex
            {
                VipCardCode = vipinfo.VipCardCode,
                Eid = UserInfo.EID,
                ChargeMoney = money,
                CheckOutMoney = money,
                Accounts = new List<VipChargeAccount>
                {
                    new VipChargeAccount
                    {
                        PaySTyle = isCash ? PayStyle.Cash : PayStyle.Bank,
                        StyleName = cmbPayStyle.Text,
                        Money = money,
                        ATypeID = isCash ? PosConfigInfo.CashID : PosConfigInfo.BankCardID
                    }
                }
            };
            VipCardChargeIndexManager.Add(bill);

            // For example, a balance of 50.00 charged 20 in cash prints beforemoney 50.00,
            // aftermoney 70.00, cash 20.00 and bank 0.00; the other payment fields are fixed at
            // 0.00.
            Print(new Dictionary<string, object>
            {
                {"billcode", bill.BillNumberID},
                {"vipcardcode", vipinfo.VipCardCode},
                {"efullname", vipinfo.EFullName},
                {"beforemoney", vipinfo.czYeMoney.ToString("0.00")},
                {"ntotalinmoney", money.ToString("0.00")},
                {"ntotalmoney", money.ToString("0.00")},
                {"aftermoney", (vipinfo.czYeMoney + money).ToString("0.00")},
                {"premoney", "0.00"},
                {"PrefrenceMoney", "0.00"},
                {"alipay", "0.00"},
                {"wxpay", "0.00"},
                {"cash", (isCash ? money : 0).ToString("0.00")},
                {"bank", (isCash ? 0 : money).ToString("0.00")},
                {"duozhanghu", "0.00"},
                {"changemoney", "0.00"}
            });
            // Printing errors are caught in Print, so a receipt failure still reaches this success
            // message.
            ExtMessageBox.Show(string.Format("充值成功，卡余额：{0}", (vipinfo.czYeMoney + money).ToString("0.00")));
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 打印充值小票，打印出错只提示
        /// </summary>
        private static void Print(Dictionary<string, object> bill)
        {
            // Errors are logged and shown but not rethrown, because by this point the card has
            // already been charged and the bill saved.
            try
            {
                VipChargePrint print = new VipChargePrint();
                print.GetData(bill);
                print.PosPrint(false);
            }
            catch (Exception ex)
            {
                Log.Error("会员卡充值小票打印失败", ex);
                ExtMessageBox.Show("小票打印出现异常：" + ex.Message, "打印提示");
            }
        }

        /// <summary>
        /// 服务器上给卡充值，成功时返回空串
        /// </summary>
        private string ChargeOnServer(decimal money)
        {
            // With a charge of 20, the single account line carries ATotal -20 and TotalMoney 0.
            List<BillAccout> list = new List<BillAccout>
            {
                new BillAccout { VipCardID = vipinfo.VipCardID, VipCardCode = vipinfo.VipCardCode, ATotal = -money, TotalMoney = 0 }
            };
            JsonData param = new JsonData();
            param["vipcardaccountjson"] = JsonMapper.ToJson(list);
            param["posid"] = PosConfigInfo.ID;
            param["database"] = MasterFormManager.DataBase;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosBillSaveService.ajax/UpdateVipCardInfo", MasterFormManager.ServiceUrl),
                MethodParams = param,
                Timeout = 30000
            });
            // Status false means the request itself failed; any reply other than the exact text
            // "true" is treated as a rejected card.
            if (!result.Status)
                return "联网失败！";
            if (result.Value != "true")
                return "会员卡无效，充值失败！";
            return "";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void VipCardChargeForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Enter and Esc act from any control on the form.
            if (e.KeyCode == Keys.Enter)
                btnOk_Click(sender, e);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.lblCardInfo = new LabelPos();
            this.labelPos1 = new LabelPos();
            this.txtChargeMoney = new TextBoxPos();
            this.labelPos2 = new LabelPos();
            this.cmbPayStyle = new ComboBoxPos();
            this.lblTip = new LabelPos();
            this.btnOk = new ButtonPos();
            this.btnCancel = new ButtonPos();
            this.SuspendLayout();
            System.Drawing.Font font = new System.Drawing.Font("宋体", 12F);
            // 
            // lblCardInfo
            // 
            this.lblCardInfo.AutoSize = true;
            this.lblCardInfo.Font = font;
            this.lblCardInfo.Location = new System.Drawing.Point(25, 45);
            this.lblCardInfo.Name = "lblCardInfo";
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = font;
            this.labelPos1.Location = new System.Drawing.Point(25, 90);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Text = "充值金额：";
            // 
            // txtChargeMoney
            // 
            this.txtChargeMoney.Font = new System.Drawing.Font("宋体", 14F);
            this.txtChargeMoney.Location = new System.Drawing.Point(120, 85);
            this.txtChargeMoney.Name = "txtChargeMoney";
            this.txtChargeMoney.Size = new System.Drawing.Size(180, 29);
            this.txtChargeMoney.TabIndex = 0;
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Font = font;
            this.labelPos2.Location = new System.Drawing.Point(25, 135);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Text = "付款方式：";
            // 
            // cmbPayStyle
            // 
            this.cmbPayStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPayStyle.Font = font;
            this.cmbPayStyle.Location = new System.Drawing.Point(120, 131);
            this.cmbPayStyle.Name = "cmbPayStyle";
            this.cmbPayStyle.Size = new System.Drawing.Size(180, 24);
            this.cmbPayStyle.TabIndex = 1;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(120, 170);
            this.lblTip.Name = "lblTip";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(200, 200);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 40);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "充值<Enter>";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(325, 200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 40);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消<ESC>";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // VipCardChargeForm
            // 
            this.ClientSize = new System.Drawing.Size(520, 260);
            this.Controls.AddRange(new Control[] { this.lblCardInfo, this.labelPos1, this.txtChargeMoney, this.labelPos2, this.cmbPayStyle, this.lblTip, this.btnOk, this.btnCancel });
            this.KeyPreview = true;
            this.Name = "VipCardChargeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "会员卡充值";
            this.KeyDown += new KeyEventHandler(this.VipCardChargeForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
