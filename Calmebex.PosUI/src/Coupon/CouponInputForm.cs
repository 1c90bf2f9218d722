/*
 * Modal dialog that reads one coupon code and accepts it only after CheckCoupon passes; on success
 * CouponInfo holds the server's record and the dialog returns OK. cashCoupon decides which coupon
 * types are allowed. Enter and Esc reach the OK and Cancel handlers through KeyPreview.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel.Coupon;
using Calmebex.PosSkin;
using Calmebex.PosUI.Touch.VKeyBoard;
using ZalneVio.Controls;

namespace Calmebex.PosUI.Coupon
{
    /// <summary>
    /// 优惠券录入：在服务器上查券，不存在、已使用、已过期或本单已录入的券不能用
    /// </summary>
    public class CouponInputForm : SkinForm
    {
        private LabelPos labelPos1;
        private TextBoxPos txtCouponCode;
        private LabelPos lblTip;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;

        private RetailForm retail;

        /// <summary>
        /// true：结算时只收代金券；false：销售时只收折扣券和兑换券
        /// </summary>
        private bool cashCoupon;

        /// <summary>
        /// 通过检查的券
        /// </summary>
        public CouponCodeInfo CouponInfo { get; private set; }

        public CouponInputForm(RetailForm retail, bool cashCoupon)
        {
            InitializeComponent();
            this.retail = retail;
            this.cashCoupon = cashCoupon;
            this.Text = cashCoupon ? "代金券录入" : "优惠券录入";
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            VkManager.Bind(this, new List<Control> { txtCouponCode }, txtCouponCode);
            this.ActiveControl = txtCouponCode;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string code = txtCouponCode.Text.Trim();
            string msg = CheckCoupon(code);
            // On a failed check the dialog stays open. The reason goes to lblTip and the text is
            // selected so the next entry replaces it.
            if (msg != "")
            {
                lblTip.Text = msg;
                txtCouponCode.SelectAll();
                txtCouponCode.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 查券并检查，能用时返回空串
        /// </summary>
        private string CheckCoupon(string code)
        {
            // Order matters: the empty and duplicate checks need no network, so a repeated code is
            // rejected before CouponWebService is called. The first failing check's message is
            // returned.
            if (code == "")
                return "请输入优惠券号！";
            if (retail.CouponCodes.Contains(code))
                return "该优惠券已录入！";
            CouponCodeInfo info = CouponWebService.GetCodeInfo(code);
            if (info == null)
                return "优惠券不存在或联网失败！";
            if (info.couponstate != 0)
                return "该优惠券已使用！";
            // Only calendar dates are compared, so a coupon whose invalid date is today still
            // passes. An empty invalid date means no expiry.
            if (!string.IsNullOrEmpty(info.invaliddate) && Convert.ToDateTime(info.invaliddate).Date < DateTime.Now.Date)
                return "该优惠券已过期！";
            if (cashCoupon && info.coupontype != CouponUtility.CashCoupon)
                return "结算时只能录入代金券！";
            if (!cashCoupon && info.coupontype == CouponUtility.CashCoupon)
                return "代金券请在结算时录入！";
            // CouponInfo is set only when every check has passed.
            CouponInfo = info;
            return "";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void CouponInputForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOk_Click(sender, e);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.labelPos1 = new LabelPos();
            this.txtCouponCode = new TextBoxPos();
            this.lblTip = new LabelPos();
            this.btnOk = new ButtonPos();
            this.btnCancel = new ButtonPos();
            this.SuspendLayout();
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 12F);
            this.labelPos1.Location = new System.Drawing.Point(40, 55);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Text = "优惠券号：";
            // 
            // txtCouponCode
            // 
            this.txtCouponCode.Font = new System.Drawing.Font("宋体", 14F);
            this.txtCouponCode.Location = new System.Drawing.Point(135, 50);
            this.txtCouponCode.Name = "txtCouponCode";
            this.txtCouponCode.Size = new System.Drawing.Size(220, 29);
            this.txtCouponCode.TabIndex = 0;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(135, 90);
            this.lblTip.Name = "lblTip";
            this.lblTip.Text = "";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(110, 120);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 36);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确  定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(220, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取  消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CouponInputForm
            // 
            this.ClientSize = new System.Drawing.Size(420, 175);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.txtCouponCode);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.Name = "CouponInputForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.KeyDown += new KeyEventHandler(this.CouponInputForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
