/*
 * A modal hub for stored-value cards. A card is found by the code or phone number typed in the
 * box, or by a card swipe reported through AutoVipHelper, and the chosen card is kept in vipinfo
 * for charging. Making a card and charging both check the POS setting and the operator's
 * permission before opening their own dialogs. A successful charge re-queries the card so the
 * shown balance is fresh. The card reader is stopped while the card-making dialog is open and
 * rebuilt afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.Peripheral;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.Touch.VKeyBoard;
using Calmebex.PosUI.UIHelper;
using LitJson;
using ZalneVio.Controls;

namespace Calmebex.PosUI.Vip
{
    /// <summary>
    /// 会员卡管理：查卡（卡号、手机号或刷卡），办卡（VipMakeForm），充值，选择适用门店
    /// </summary>
    public class VipCardManageForm : SkinForm
    {
        private LabelPos labelPos1;
        private TextBoxPos txtVipCardCode;
        private ButtonPos btnQuery;
        private LabelPos lblCardInfo;
        private LabelPos lblStore;
        private LabelPos lblTip;
        private ButtonPos btnMakeCard;
        private ButtonPos btnCharge;
        private ButtonPos btnStore;
        private ButtonPos btnCancel;

        private RetailForm retail;
        /// <summary>
        /// Replaced in btnMakeCard_Click; the FormClosed handler reads this field when the form
        /// closes, so it disposes whichever helper is current at that moment.
        /// </summary>
        private AutoVipHelper helper;

        /// <summary>
        /// 当前查到的会员卡
        /// </summary>
        private VipCardInfo vipinfo;

        public VipCardManageForm(RetailForm retail)
        {
            InitializeComponent();
            this.retail = retail;
            VkManager.Bind(this, new List<Control> { txtVipCardCode }, txtVipCardCode);
            this.ActiveControl = txtVipCardCode;
            helper = new AutoVipHelper();
            helper.OnVipReaded += new ReadedValue(helper_OnVipReaded);
            helper.Init();
            this.FormClosed += delegate { helper.Dispose(); };
        }

        /// <summary>
        /// 刷卡后按卡标识查卡（读卡器继续工作，可以接着刷下一张）
        /// </summary>
        void helper_OnVipReaded(string value)
        {
            // BeginInvoke needs a window handle, so empty reads and swipes that arrive before the
            // handle exists are dropped.
            if (string.IsNullOrEmpty(value) || !this.IsHandleCreated)
                return;
            // The lookup is queued onto the form's UI thread because it updates labels and may
            // show a dialog.
            this.BeginInvoke(new Action(() => QueryVipCard("", value)));
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string code = txtVipCardCode.Text.Trim();
            if (code == "")
            {
                lblTip.Text = "请输入会员卡号或手机号！";
                return;
            }
            QueryVipCard(code, "");
        }

        /// <summary>
        /// 按卡号/手机号或卡标识查卡，多张时选一张
        /// </summary>
        private void QueryVipCard(string code, string vipcardid)
        {
            // State is cleared before the network check, so any failed lookup leaves no earlier
            // card selected for charging.
            lblTip.Text = "";
            vipinfo = null;
            lblCardInfo.Text = "";
            if (!RetailUIUtils.CheckConnectInternet()) return;
            JsonData jd = new JsonData();
            // The same text goes into both VipCardCode and Tel, so one box searches by card number
            // or phone; a swipe sends only VipCardID.
            jd["VipCardCode"] = code;
            jd["Tel"] = code;
            jd["database"] = MasterFormManager.DataBase;
            jd["VipCardID"] = vipcardid;
            jd["billstypeid"] = PosConfigInfo.StypeId;
            jd["posid"] = PosConfigInfo.ID;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/GetVipCardInfoByCode", MasterFormManager.ServiceUrl),
                MethodParams = jd,
                Timeout = 30000
            });
            if (!result.Status)
            {
                lblTip.Text = "联网失败！";
                return;
            }
            List<VipCardInfo> list = JsonMapper.ToObject<List<VipCardInfo>>(result.Value);
            if (list.Count == 0)
            {
                lblTip.Text = "所查询的会员卡不存在！";
                return;
            }
            VipCardInfo info = list[0];
            // Several matches open VipCardFrm; cancelling, or a returned ID that is not in the
            // list, leaves vipinfo null.
            if (list.Count > 1)
            {
                VipCardFrm selectform = new VipCardFrm(list);
                if (selectform.ShowDialog() != DialogResult.OK)
                    return;
                info = list.Find(x => x.VipCardID == selectform.vipCardID);
                if (info == null)
                    return;
            }
            vipinfo = info;
            txtVipCardCode.Text = info.VipCardCode;
            // deleted "2" shows as stopped and "3" as lost; any other value shows as normal.
            lblCardInfo.Text = string.Format("卡号：{0}  持卡人：{1}  电话：{2}\r\n储值余额：{3}  积分：{4}  有效期至：{5}  状态：{6}",
                info.VipCardCode, info.EFullName, info.tel, info.czYeMoney.ToString("0.00"), info.totalCent, info.EndDate,
                info.deleted == "2" ? "停用" : info.deleted == "3" ? "挂失" : "正常");
        }

        /// <summary>
        /// 办卡
        /// </summary>
        private void btnMakeCard_Click(object sender, EventArgs e)
        {
            if (!PosConfigInfo.permitmakevipcard)
            {
                lblTip.Text = "当前POS不允许办理会员卡！";
                return;
            }
            // The operator's own permission is checked first; without it, retail.Authority is
            // asked, and a false result ends here.
            if (!Limit.HasLimit(OperatorLimit.LIMIT_POS_MAKEVIPCARD) && !retail.Authority(OperatorLimit.LIMIT_POS_MAKEVIPCARD))
                return;
            // 办卡界面自己读卡，先停下本界面的读卡
            helper.Dispose();
            new VipMakeForm().ShowDialog();
            // A new helper with the handler attached is needed because the old one was disposed.
            helper = new AutoVipHelper();
            helper.OnVipReaded += new ReadedValue(helper_OnVipReaded);
            helper.Init();
        }

        /// <summary>
        /// 充值
        /// </summary>
        private void btnCharge_Click(object sender, EventArgs e)
        {
            // Checks run in order: a card is selected, the POS allows recharging, the card is
            // stored-value, and it is neither stopped nor lost, all before any permission prompt.
            if (vipinfo == null)
            {
                lblTip.Text = "请先查询会员卡！";
                return;
            }
            if (!PosConfigInfo.permitvipcardrecharge)
            {
                lblTip.Text = "当前POS不允许会员卡充值！";
                return;
            }
            if (!vipinfo.isCz)
            {
                lblTip.Text = "该会员卡不是储值卡，不能充值！";
                return;
            }
            if (vipinfo.deleted == "2" || vipinfo.deleted == "3")
            {
                lblTip.Text = vipinfo.deleted == "2" ? "该会员卡已停用！" : "该会员卡已挂失！";
                return;
            }
            if (!Limit.HasLimit(OperatorLimit.LIMIT_POS_VIPRECHARGE) && !retail.Authority(OperatorLimit.LIMIT_POS_VIPRECHARGE))
                return;
            // Re-querying by VipCardID replaces vipinfo and the label with the server's
            // post-charge data.
            if (new VipCardChargeForm(vipinfo).ShowDialog() == DialogResult.OK)
                QueryVipCard("", vipinfo.VipCardID.ToString());
        }

        /// <summary>
        /// 选择适用门店
        /// </summary>
        private void btnStore_Click(object sender, EventArgs e)
        {
            ApplicableStoreSelector selector = new ApplicableStoreSelector();
            selector.Retail = retail;
            if (selector.ShowDialog() == DialogResult.OK)
                lblStore.Text = "适用门店：" + selector.selectedfullname;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void VipCardManageForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Esc closes the form from any control because KeyPreview is on; Enter runs a query
            // only while the code box has focus.
            if (e.KeyCode == Keys.Escape)
                this.Close();
            else if (e.KeyCode == Keys.Enter && txtVipCardCode.Focused)
                btnQuery_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.labelPos1 = new LabelPos();
            this.txtVipCardCode = new TextBoxPos();
            this.btnQuery = new ButtonPos();
            this.lblCardInfo = new LabelPos();
            this.lblStore = new LabelPos();
            this.lblTip = new LabelPos();
            this.btnMakeCard = new ButtonPos();
            this.btnCharge = new ButtonPos();
            this.btnStore = new ButtonPos();
            this.btnCancel = new ButtonPos();
            this.SuspendLayout();
            System.Drawing.Font font = new System.Drawing.Font("宋体", 12F);
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = font;
            this.labelPos1.Location = new System.Drawing.Point(25, 50);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Text = "卡号/手机号：";
            // 
            // txtVipCardCode
            // 
            this.txtVipCardCode.Font = new System.Drawing.Font("宋体", 14F);
            this.txtVipCardCode.Location = new System.Drawing.Point(140, 45);
            this.txtVipCardCode.Name = "txtVipCardCode";
            this.txtVipCardCode.Size = new System.Drawing.Size(220, 29);
            this.txtVipCardCode.TabIndex = 0;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(375, 41);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(100, 36);
            this.btnQuery.TabIndex = 1;
            this.btnQuery.Text = "查 询";
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // lblCardInfo
            // 
            this.lblCardInfo.Font = font;
            this.lblCardInfo.Location = new System.Drawing.Point(25, 90);
            this.lblCardInfo.Name = "lblCardInfo";
            this.lblCardInfo.Size = new System.Drawing.Size(560, 50);
            // 
            // lblStore
            // 
            this.lblStore.Font = font;
            this.lblStore.Location = new System.Drawing.Point(25, 145);
            this.lblStore.Name = "lblStore";
            this.lblStore.Size = new System.Drawing.Size(560, 25);
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(25, 180);
            this.lblTip.Name = "lblTip";
            // 
            // btnMakeCard
            // 
            this.btnMakeCard.Location = new System.Drawing.Point(25, 215);
            this.btnMakeCard.Name = "btnMakeCard";
            this.btnMakeCard.Size = new System.Drawing.Size(130, 42);
            this.btnMakeCard.TabIndex = 2;
            this.btnMakeCard.Text = "会员卡办理";
            this.btnMakeCard.Click += new EventHandler(this.btnMakeCard_Click);
            // 
            // btnCharge
            // 
            this.btnCharge.Location = new System.Drawing.Point(170, 215);
            this.btnCharge.Name = "btnCharge";
            this.btnCharge.Size = new System.Drawing.Size(130, 42);
            this.btnCharge.TabIndex = 3;
            this.btnCharge.Text = "会员卡充值";
            this.btnCharge.Click += new EventHandler(this.btnCharge_Click);
            // 
            // btnStore
            // 
            this.btnStore.Location = new System.Drawing.Point(315, 215);
            this.btnStore.Name = "btnStore";
            this.btnStore.Size = new System.Drawing.Size(130, 42);
            this.btnStore.TabIndex = 4;
            this.btnStore.Text = "适用门店";
            this.btnStore.Click += new EventHandler(this.btnStore_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(460, 215);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(125, 42);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "关闭<ESC>";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // VipCardManageForm
            // 
            this.ClientSize = new System.Drawing.Size(610, 275);
            this.Controls.AddRange(new Control[] { this.labelPos1, this.txtVipCardCode, this.btnQuery, this.lblCardInfo, this.lblStore, this.lblTip,
                this.btnMakeCard, this.btnCharge, this.btnStore, this.btnCancel });
            this.KeyPreview = true;
            this.Name = "VipCardManageForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "会员卡管理";
            this.KeyDown += new KeyEventHandler(this.VipCardManageForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
