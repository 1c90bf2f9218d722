/*
 * Shows a dialog that ends with OK in one of two ways: the user types a card code or phone number
 * and confirms, or a card reader reports a value and the form closes itself. The constructor wires
 * up the on-screen keyboard and the reader. The reader callback and the OK button both set
 * IsVipCardRead, which tells the caller whether to use VipCardID or VipCardCode and Tel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.Touch.VKeyBoard;
using Calmebex.Peripheral;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 会员卡录入：输入卡号或手机号，或在读卡器上刷卡（刷卡时按卡标识查询）
    /// </summary>
    public class VipCardInput : SkinForm
    {
        private LabelPos labelPos1;
        private LabelPos labelPos2;
        private TextBoxPos txtVipCardCode;
        private TextBoxPos txtTel;
        private LabelPos lblTip;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;

        /// <summary>
        /// 读卡器
        /// </summary>
        private AutoVipHelper helper;

        /// <summary>
        /// 是否是刷卡读到的
        /// </summary>
        public bool IsVipCardRead { get; private set; }

        /// <summary>
        /// 刷卡读到的卡标识
        /// </summary>
        public string VipCardID { get; private set; }

        public string VipCardCode { get { return txtVipCardCode.Text.Trim(); } }

        public string Tel { get { return txtTel.Text.Trim(); } }

        public VipCardInput()
        {
            InitializeComponent();
            VipCardID = "";
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            VkManager.Bind(this, new List<Control> { txtVipCardCode, txtTel }, txtVipCardCode);
            // 不允许手工录入卡号时只能刷卡
            if (!SysDataCache.VipCardDoNotInput)
                txtVipCardCode.Enabled = false;
            // If the card box is disabled, focus starts in the phone box instead.
            this.ActiveControl = txtVipCardCode.Enabled ? (Control)txtVipCardCode : txtTel;

            helper = new AutoVipHelper();
            helper.OnVipReaded += new ReadedValue(helper_OnVipReaded);
            helper.Init();
            // The reader is also disposed when the form closes, which covers the case where no
            // card was ever swiped.
            this.FormClosed += delegate { helper.Dispose(); };
        }

        /// <summary>
        /// 刷卡后直接确定
        /// </summary>
        void helper_OnVipReaded(string value)
        {
            helper.Dispose();
            // BeginInvoke needs a window handle, so an empty read, or one that arrives before the
            // form has a handle, is dropped; the reader has already been disposed either way.
            if (string.IsNullOrEmpty(value) || !this.IsHandleCreated)
                return;
            this.BeginInvoke(new Action(() =>
            {
                // The result is set on the form's own thread through BeginInvoke, and assigning
                // DialogResult ends the modal dialog.
                IsVipCardRead = true;
                VipCardID = value;
                this.DialogResult = DialogResult.OK;
            }));
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Both values are trimmed, so input made only of spaces counts as empty; either one is
            // enough to continue.
            if (VipCardCode == "" && Tel == "")
            {
                lblTip.Text = "请输入会员卡号或手机号！";
                (txtVipCardCode.Enabled ? txtVipCardCode : txtTel).Focus();
                return;
            }
            // Marks the entry as typed, so the caller reads VipCardCode and Tel rather than
            // VipCardID.
            IsVipCardRead = false;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void VipCardInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOk_Click(sender, e);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.labelPos1 = new LabelPos();
            this.labelPos2 = new LabelPos();
            this.txtVipCardCode = new TextBoxPos();
            this.txtTel = new TextBoxPos();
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
            this.labelPos1.Text = "会员卡号：";
            // 
            // txtVipCardCode
            // 
            this.txtVipCardCode.Font = new System.Drawing.Font("宋体", 14F);
            this.txtVipCardCode.Location = new System.Drawing.Point(135, 50);
            this.txtVipCardCode.Name = "txtVipCardCode";
            this.txtVipCardCode.Size = new System.Drawing.Size(220, 29);
            this.txtVipCardCode.TabIndex = 0;
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Font = new System.Drawing.Font("宋体", 12F);
            this.labelPos2.Location = new System.Drawing.Point(40, 100);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Text = "手 机 号：";
            // 
            // txtTel
            // 
            this.txtTel.Font = new System.Drawing.Font("宋体", 14F);
            this.txtTel.Location = new System.Drawing.Point(135, 95);
            this.txtTel.Name = "txtTel";
            this.txtTel.Size = new System.Drawing.Size(220, 29);
            this.txtTel.TabIndex = 1;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(135, 135);
            this.lblTip.Name = "lblTip";
            this.lblTip.Text = "可直接刷会员卡";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(110, 165);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 36);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确  定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(220, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取  消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // VipCardInput
            // 
            this.ClientSize = new System.Drawing.Size(420, 220);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.txtVipCardCode);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.txtTel);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.Name = "VipCardInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "会员卡录入";
            this.KeyDown += new KeyEventHandler(this.VipCardInput_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
