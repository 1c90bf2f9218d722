#region using
using System;
using System.Windows.Forms;
using System.Drawing;
using Calmebex.PosSkin;
using System.Collections.Generic;
using Calmebex.PosModel;
using Calmebex.PosBLL;
using ZalneVio.Controls;
using Calmebex.PosUI.Properties;
#endregion

namespace Calmebex.PosUI
{
    partial class DayBanalcesDetails
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DayBanalcesDetails));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            panelPos3 = new ZalneVio.Controls.PanelPos();
            lblCustomPay2 = new ZalneVio.Controls.LabelPos();
            sumCampusCardMoney = new ZalneVio.Controls.TextBoxPos();
            lblCustomPay1 = new ZalneVio.Controls.LabelPos();
            sumOneCardMoney = new ZalneVio.Controls.TextBoxPos();
            labelPos24 = new ZalneVio.Controls.LabelPos();
            sumAllInPayMoney = new ZalneVio.Controls.TextBoxPos();
            sumJFPayMoney = new ZalneVio.Controls.TextBoxPos();
            labelJFPay = new ZalneVio.Controls.LabelPos();
            sumTotalInMoney = new ZalneVio.Controls.TextBoxPos();
            labelPos23 = new ZalneVio.Controls.LabelPos();
            sumCouponOutMoney = new ZalneVio.Controls.TextBoxPos();
            labelPos22 = new ZalneVio.Controls.LabelPos();
            sumCouponPayMoney = new ZalneVio.Controls.TextBoxPos();
            labelPos21 = new ZalneVio.Controls.LabelPos();
            tbCZtotal = new ZalneVio.Controls.TextBoxPos();
            labelPos19 = new ZalneVio.Controls.LabelPos();
            textBoxPos1 = new ZalneVio.Controls.TextBoxPos();
            labelPos17 = new ZalneVio.Controls.LabelPos();
            SaveInCzTotal = new ZalneVio.Controls.TextBoxPos();
            labSaveInCzTotal = new ZalneVio.Controls.LabelPos();
            btnCannel = new ZalneVio.Controls.TouchScreenControl.TouchScreenButton();
            btnExport = new ZalneVio.Controls.TouchScreenControl.TouchScreenButton();
            sumdealbtypetotal = new ZalneVio.Controls.TextBoxPos();
            labelPos14 = new ZalneVio.Controls.LabelPos();
            labelWxPay = new ZalneVio.Controls.LabelPos();
            sumWxpayMoney = new ZalneVio.Controls.TextBoxPos();
            sumAlipayMoney = new ZalneVio.Controls.TextBoxPos();
            labelAlipay = new ZalneVio.Controls.LabelPos();
            sumPtypeTotal = new ZalneVio.Controls.TextBoxPos();
            labelPos10 = new ZalneVio.Controls.LabelPos();
            sumPreferenceMoney = new ZalneVio.Controls.TextBoxPos();
            labelPos9 = new ZalneVio.Controls.LabelPos();
            SumVipCodeTotal = new ZalneVio.Controls.TextBoxPos();
            txtSumQty = new ZalneVio.Controls.TextBoxPos();
            SumBankTotal = new ZalneVio.Controls.TextBoxPos();
            SumChangeMoney = new ZalneVio.Controls.TextBoxPos();
            SumCashTotal = new ZalneVio.Controls.TextBoxPos();
            sumTotalMoney = new ZalneVio.Controls.TextBoxPos();
            labelPos7 = new ZalneVio.Controls.LabelPos();
            labelPos6 = new ZalneVio.Controls.LabelPos();
            labelPos5 = new ZalneVio.Controls.LabelPos();
            labelPos4 = new ZalneVio.Controls.LabelPos();
            labelPos3 = new ZalneVio.Controls.LabelPos();
            labelPos2 = new ZalneVio.Controls.LabelPos();
            panelPos2 = new ZalneVio.Controls.PanelPos();
            labelPos15 = new ZalneVio.Controls.LabelPos();
            panelPos1 = new ZalneVio.Controls.PanelPos();
            btnQuery = new ZalneVio.Controls.TouchScreenControl.TouchScreenButton();
            comBoxsaleman = new ZalneVio.Controls.ComboBoxPos();
            labelPos13 = new ZalneVio.Controls.LabelPos();
            txtFullname = new ZalneVio.Controls.TextBoxPos();
            labelPos12 = new ZalneVio.Controls.LabelPos();
            txtUsercode = new ZalneVio.Controls.TextBoxPos();
            labelPos11 = new ZalneVio.Controls.LabelPos();
            comBoxUser = new ZalneVio.Controls.ComboBoxPos();
            labelPos1 = new ZalneVio.Controls.LabelPos();
            panelPos4 = new ZalneVio.Controls.PanelPos();
            dataGridPtype = new ZalneVio.Controls.DataGridViewPos();
            date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            billcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            pName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            usercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Specification = new System.Windows.Forms.DataGridViewTextBoxColumn();
            type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            retailprice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            discount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ptypeTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            efullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            saleefullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            saleeusercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgNo = new ZalneVio.Controls.DataGridViewPos();
            PosNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            BillDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            BillTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            CashMoneyTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            bankTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            vipCodeTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            JFPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            VipCodeNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            preferencemoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ChangeMoneyTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SaveInCzMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dealbtype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Alipay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            WxPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            AllInpay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Coupon = new System.Windows.Forms.DataGridViewTextBoxColumn();
            salebilltype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            checke = new System.Windows.Forms.DataGridViewTextBoxColumn();
            isuploadtext = new System.Windows.Forms.DataGridViewTextBoxColumn();
            CustomPay1Money = new System.Windows.Forms.DataGridViewTextBoxColumn();
            CustomPay2Money = new System.Windows.Forms.DataGridViewTextBoxColumn();
            GridCharge = new ZalneVio.Controls.DataGridViewPos();
            vcardcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            vbilldate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            vbilltime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            vcheckoutmoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            vchargemoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            vcashtotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            vbanktotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            vwxtotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            vallinpaytotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            valipaytotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            vpremoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            vprefrencemoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            vchangemoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            GridCoupon = new ZalneVio.Controls.DataGridViewPos();
            cbillcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cbilldate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cbilltime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            couponmoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ccashtotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cbanktotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cwxtotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            callinpaymoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            calipaytotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cpremoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cprefrencemoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cchangemoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            CustomPay1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            CustomPay2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            panelPos5 = new ZalneVio.Controls.PanelPos();
            lblGridCoupon = new ZalneVio.Controls.LabelPos();
            labelPos20 = new ZalneVio.Controls.LabelPos();
            LblGridCharge = new ZalneVio.Controls.LabelPos();
            labelPos18 = new ZalneVio.Controls.LabelPos();
            labGrid2 = new ZalneVio.Controls.LabelPos();
            labelPos16 = new ZalneVio.Controls.LabelPos();
            labGrid1 = new ZalneVio.Controls.LabelPos();
            panelPos6 = new ZalneVio.Controls.PanelPos();
            ChkByBillTime = new ZalneVio.Controls.CheckBoxPos();
            ChkByBuisnessDate = new ZalneVio.Controls.CheckBoxPos();
            EndDateOfDay = new ZalneVio.Controls.DateTimePickerPos();
            labelPos8 = new ZalneVio.Controls.LabelPos();
            DateOfDay = new ZalneVio.Controls.DateTimePickerPos();
            panelPos3.SuspendLayout();
            panelPos2.SuspendLayout();
            panelPos1.SuspendLayout();
            panelPos4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridPtype)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridCharge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridCoupon)).BeginInit();
            panelPos5.SuspendLayout();
            panelPos6.SuspendLayout();
            SuspendLayout();
            // 
            // panelPos3
            // 
            panelPos3.BackColor = System.Drawing.Color.Transparent;
            panelPos3.BorderColor = Color.Silver;
            panelPos3.BorderVisible = true;
            panelPos3.Controls.Add(this.lblCustomPay2);
            panelPos3.Controls.Add(this.sumCampusCardMoney);
            panelPos3.Controls.Add(this.lblCustomPay1);
            panelPos3.Controls.Add(this.sumOneCardMoney);
            panelPos3.Controls.Add(this.labelPos24);
            panelPos3.Controls.Add(this.sumAllInPayMoney);
            panelPos3.Controls.Add(this.sumJFPayMoney);
            panelPos3.Controls.Add(this.labelJFPay);
            panelPos3.Controls.Add(this.sumTotalInMoney);
            panelPos3.Controls.Add(this.labelPos23);
            panelPos3.Controls.Add(this.sumCouponOutMoney);
            panelPos3.Controls.Add(this.labelPos22);
            panelPos3.Controls.Add(this.sumCouponPayMoney);
            panelPos3.Controls.Add(this.labelPos21);
            panelPos3.Controls.Add(this.tbCZtotal);
            panelPos3.Controls.Add(this.labelPos19);
            panelPos3.Controls.Add(this.textBoxPos1);
            panelPos3.Controls.Add(this.labelPos17);
            panelPos3.Controls.Add(this.SaveInCzTotal);
            panelPos3.Controls.Add(this.labSaveInCzTotal);
            panelPos3.Controls.Add(this.btnCannel);
            panelPos3.Controls.Add(this.btnExport);
            panelPos3.Controls.Add(this.sumdealbtypetotal);
            panelPos3.Controls.Add(this.labelPos14);
            panelPos3.Controls.Add(this.labelWxPay);
            panelPos3.Controls.Add(this.sumWxpayMoney);
            panelPos3.Controls.Add(this.sumAlipayMoney);
            panelPos3.Controls.Add(this.labelAlipay);
            panelPos3.Controls.Add(this.sumPtypeTotal);
            panelPos3.Controls.Add(this.labelPos10);
            panelPos3.Controls.Add(this.sumPreferenceMoney);
            panelPos3.Controls.Add(this.labelPos9);
            panelPos3.Controls.Add(this.SumVipCodeTotal);
            panelPos3.Controls.Add(this.txtSumQty);
            panelPos3.Controls.Add(this.SumBankTotal);
            panelPos3.Controls.Add(this.SumChangeMoney);
            panelPos3.Controls.Add(this.SumCashTotal);
            panelPos3.Controls.Add(this.sumTotalMoney);
            panelPos3.Controls.Add(this.labelPos7);
            panelPos3.Controls.Add(this.labelPos6);
            panelPos3.Controls.Add(this.labelPos5);
            panelPos3.Controls.Add(this.labelPos4);
            panelPos3.Controls.Add(this.labelPos3);
            panelPos3.Controls.Add(this.labelPos2);
            panelPos3.Location = new System.Drawing.Point(19, 494);
            panelPos3.Name = "panelPos3";
            panelPos3.Size = new System.Drawing.Size(902, 245);
            panelPos3.TabIndex = 2;
            // 
            // lblCustomPay2
            // 
            lblCustomPay2.AutoSize = true;
            lblCustomPay2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblCustomPay2.ForeColor = System.Drawing.Color.DimGray;
            lblCustomPay2.Location = new System.Drawing.Point(236, 175);
            lblCustomPay2.Name = "lblCustomPay2";
            lblCustomPay2.Size = new System.Drawing.Size(120, 16);
            lblCustomPay2.TabIndex = 50;
            lblCustomPay2.Text = "结算长度为六：";
            lblCustomPay2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sumCampusCardMoney
            // 
            sumCampusCardMoney.BorderColor = System.Drawing.Color.Silver;
            sumCampusCardMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            sumCampusCardMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sumCampusCardMoney.Location = new System.Drawing.Point(358, 168);
            sumCampusCardMoney.Name = "sumCampusCardMoney";
            sumCampusCardMoney.ReadOnly = true;
            sumCampusCardMoney.Size = new System.Drawing.Size(100, 26);
            sumCampusCardMoney.TabIndex = 49;
            sumCampusCardMoney.WaterMarkText = null;
            sumCampusCardMoney.WaterMarkTextColor = Color.DarkGray;
            // 
            // lblCustomPay1
            // 
            lblCustomPay1.AutoSize = true;
            lblCustomPay1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblCustomPay1.ForeColor = System.Drawing.Color.DimGray;
            lblCustomPay1.Location = new System.Drawing.Point(8, 175);
            lblCustomPay1.Name = "lblCustomPay1";
            lblCustomPay1.Size = new System.Drawing.Size(120, 16);
            lblCustomPay1.TabIndex = 48;
            lblCustomPay1.Text = "结算长度为六：";
            lblCustomPay1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sumOneCardMoney
            // 
            sumOneCardMoney.BorderColor = System.Drawing.Color.Silver;
            sumOneCardMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            sumOneCardMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sumOneCardMoney.Location = new System.Drawing.Point(128, 173);
            sumOneCardMoney.Name = "sumOneCardMoney";
            sumOneCardMoney.ReadOnly = true;
            sumOneCardMoney.Size = new System.Drawing.Size(100, 26);
            sumOneCardMoney.TabIndex = 47;
            sumOneCardMoney.WaterMarkText = null;
            sumOneCardMoney.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelPos24
            // 
            labelPos24.AutoSize = true;
            labelPos24.Cursor = System.Windows.Forms.Cursors.No;
            labelPos24.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos24.ForeColor = System.Drawing.Color.DimGray;
            labelPos24.Location = new System.Drawing.Point(493, 79);
            labelPos24.Name = "labelPos24";
            labelPos24.Size = new System.Drawing.Size(72, 16);
            labelPos24.TabIndex = 42;
            labelPos24.Text = "易支付：";
            // 
            // sumAllInPayMoney
            // 
            sumAllInPayMoney.BorderColor = System.Drawing.Color.Silver;
            sumAllInPayMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            sumAllInPayMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sumAllInPayMoney.Location = new System.Drawing.Point(573, 73);
            sumAllInPayMoney.Name = "sumAllInPayMoney";
            sumAllInPayMoney.ReadOnly = true;
            sumAllInPayMoney.Size = new System.Drawing.Size(100, 26);
            sumAllInPayMoney.TabIndex = 43;
            sumAllInPayMoney.WaterMarkText = null;
            sumAllInPayMoney.WaterMarkTextColor = Color.DarkGray;
            // 
            // sumJFPayMoney
            // 
            sumJFPayMoney.BorderColor = System.Drawing.Color.Silver;
            sumJFPayMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            sumJFPayMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sumJFPayMoney.Location = new System.Drawing.Point(573, 136);
            sumJFPayMoney.Name = "sumJFPayMoney";
            sumJFPayMoney.ReadOnly = true;
            sumJFPayMoney.Size = new System.Drawing.Size(100, 26);
            sumJFPayMoney.TabIndex = 39;
            sumJFPayMoney.WaterMarkText = null;
            sumJFPayMoney.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelJFPay
            // 
            labelJFPay.AutoSize = true;
            labelJFPay.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelJFPay.ForeColor = System.Drawing.Color.DimGray;
            labelJFPay.Location = new System.Drawing.Point(486, 140);
            labelJFPay.Name = "labelJFPay";
            labelJFPay.Size = new System.Drawing.Size(88, 16);
            labelJFPay.TabIndex = 38;
            labelJFPay.Text = "积分收款：";
            labelJFPay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sumTotalInMoney
            // 
            sumTotalInMoney.BorderColor = System.Drawing.Color.Silver;
            sumTotalInMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            sumTotalInMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sumTotalInMoney.Location = new System.Drawing.Point(359, 136);
            sumTotalInMoney.Name = "sumTotalInMoney";
            sumTotalInMoney.ReadOnly = true;
            sumTotalInMoney.Size = new System.Drawing.Size(100, 26);
            sumTotalInMoney.TabIndex = 37;
            sumTotalInMoney.WaterMarkText = null;
            sumTotalInMoney.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelPos23
            // 
            labelPos23.AutoSize = true;
            labelPos23.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos23.ForeColor = System.Drawing.Color.DimGray;
            labelPos23.Location = new System.Drawing.Point(266, 139);
            labelPos23.Name = "labelPos23";
            labelPos23.Size = new System.Drawing.Size(88, 16);
            labelPos23.TabIndex = 36;
            labelPos23.Text = "实收金额：";
            labelPos23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sumCouponOutMoney
            // 
            sumCouponOutMoney.BorderColor = System.Drawing.Color.Silver;
            sumCouponOutMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            sumCouponOutMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sumCouponOutMoney.Location = new System.Drawing.Point(128, 139);
            sumCouponOutMoney.Name = "sumCouponOutMoney";
            sumCouponOutMoney.ReadOnly = true;
            sumCouponOutMoney.Size = new System.Drawing.Size(100, 26);
            sumCouponOutMoney.TabIndex = 35;
            sumCouponOutMoney.WaterMarkText = null;
            sumCouponOutMoney.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelPos22
            // 
            labelPos22.AutoSize = true;
            labelPos22.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos22.ForeColor = System.Drawing.Color.DimGray;
            labelPos22.Location = new System.Drawing.Point(24, 142);
            labelPos22.Name = "labelPos22";
            labelPos22.Size = new System.Drawing.Size(104, 16);
            labelPos22.TabIndex = 34;
            labelPos22.Text = "优惠券发券：";
            labelPos22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sumCouponPayMoney
            // 
            sumCouponPayMoney.BorderColor = System.Drawing.Color.Silver;
            sumCouponPayMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            sumCouponPayMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sumCouponPayMoney.Location = new System.Drawing.Point(358, 105);
            sumCouponPayMoney.Name = "sumCouponPayMoney";
            sumCouponPayMoney.ReadOnly = true;
            sumCouponPayMoney.Size = new System.Drawing.Size(100, 26);
            sumCouponPayMoney.TabIndex = 33;
            sumCouponPayMoney.WaterMarkText = null;
            sumCouponPayMoney.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelPos21
            // 
            labelPos21.AutoSize = true;
            labelPos21.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos21.ForeColor = System.Drawing.Color.DimGray;
            labelPos21.Location = new System.Drawing.Point(250, 111);
            labelPos21.Name = "labelPos21";
            labelPos21.Size = new System.Drawing.Size(104, 16);
            labelPos21.TabIndex = 32;
            labelPos21.Text = "优惠券支付：";
            labelPos21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbCZtotal
            // 
            tbCZtotal.BorderColor = System.Drawing.Color.Silver;
            tbCZtotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tbCZtotal.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tbCZtotal.Location = new System.Drawing.Point(573, 104);
            tbCZtotal.Name = "tbCZtotal";
            tbCZtotal.ReadOnly = true;
            tbCZtotal.Size = new System.Drawing.Size(100, 26);
            tbCZtotal.TabIndex = 31;
            tbCZtotal.WaterMarkText = null;
            tbCZtotal.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelPos19
            // 
            labelPos19.AutoSize = true;
            labelPos19.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos19.ForeColor = System.Drawing.Color.DimGray;
            labelPos19.Location = new System.Drawing.Point(485, 107);
            labelPos19.Name = "labelPos19";
            labelPos19.Size = new System.Drawing.Size(88, 16);
            labelPos19.TabIndex = 30;
            labelPos19.Text = "充值总额：";
            labelPos19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxPos1
            // 
            textBoxPos1.BorderColor = System.Drawing.Color.Silver;
            textBoxPos1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            textBoxPos1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            textBoxPos1.Location = new System.Drawing.Point(797, 102);
            textBoxPos1.Name = "textBoxPos1";
            textBoxPos1.ReadOnly = true;
            textBoxPos1.Size = new System.Drawing.Size(100, 26);
            textBoxPos1.TabIndex = 29;
            textBoxPos1.WaterMarkText = null;
            textBoxPos1.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelPos17
            // 
            labelPos17.AutoSize = true;
            labelPos17.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos17.ForeColor = System.Drawing.Color.DimGray;
            labelPos17.Location = new System.Drawing.Point(710, 105);
            labelPos17.Name = "labelPos17";
            labelPos17.Size = new System.Drawing.Size(88, 16);
            labelPos17.TabIndex = 28;
            labelPos17.Text = "充值实收：";
            labelPos17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SaveInCzTotal
            // 
            SaveInCzTotal.BorderColor = System.Drawing.Color.Silver;
            SaveInCzTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            SaveInCzTotal.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            SaveInCzTotal.Location = new System.Drawing.Point(128, 107);
            SaveInCzTotal.Name = "SaveInCzTotal";
            SaveInCzTotal.ReadOnly = true;
            SaveInCzTotal.Size = new System.Drawing.Size(100, 26);
            SaveInCzTotal.TabIndex = 27;
            SaveInCzTotal.WaterMarkText = null;
            SaveInCzTotal.WaterMarkTextColor = Color.DarkGray;
            // 
            // labSaveInCzTotal
            // 
            labSaveInCzTotal.AutoSize = true;
            labSaveInCzTotal.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labSaveInCzTotal.ForeColor = System.Drawing.Color.DimGray;
            labSaveInCzTotal.Location = new System.Drawing.Point(24, 111);
            labSaveInCzTotal.Name = "labSaveInCzTotal";
            labSaveInCzTotal.Size = new System.Drawing.Size(104, 16);
            labSaveInCzTotal.TabIndex = 26;
            labSaveInCzTotal.Text = "找零转储值：";
            // 
            // btnCannel
            // 
            btnCannel.BackColor = System.Drawing.Color.Transparent;
            btnCannel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCannel.BackgroundImage")));
            btnCannel.BackgroundImageLayout = ImageLayout.Stretch;
            btnCannel.FlatAppearance.BorderSize = 0;
            btnCannel.FlatStyle = FlatStyle.Flat;
            btnCannel.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnCannel.ForeColor = System.Drawing.Color.White;
            btnCannel.Location = new System.Drawing.Point(799, 173);
            btnCannel.MouseDownImg = ((System.Drawing.Image)(resources.GetObject("btnCannel.MouseDownImg")));
            btnCannel.MouseUpImg = ((System.Drawing.Image)(resources.GetObject("btnCannel.MouseUpImg")));
            btnCannel.Name = "btnCannel";
            btnCannel.Size = new System.Drawing.Size(100, 45);
            btnCannel.TabIndex = 25;
            btnCannel.Text = "取  消";
            btnCannel.UseVisualStyleBackColor = false;
            btnCannel.Click += new System.EventHandler(btnCannel_Click);
            // 
            // btnExport
            // 
            btnExport.BackColor = System.Drawing.Color.Transparent;
            btnExport.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            btnExport.BackgroundImageLayout = ImageLayout.Stretch;
            btnExport.FlatAppearance.BorderSize = 0;
            btnExport.FlatStyle = FlatStyle.Flat;
            btnExport.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnExport.ForeColor = System.Drawing.Color.White;
            btnExport.Location = new System.Drawing.Point(693, 173);
            btnExport.MouseDownImg = global::Calmebex.PosUI.Properties.Resources.button_1a8240;
            btnExport.MouseUpImg = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(100, 45);
            btnExport.TabIndex = 24;
            btnExport.Text = "数据导出";
            btnExport.UseVisualStyleBackColor = false;
            btnExport.Click += new System.EventHandler(btnExport_Click);
            // 
            // sumdealbtypetotal
            // 
            sumdealbtypetotal.BorderColor = System.Drawing.Color.Silver;
            sumdealbtypetotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            sumdealbtypetotal.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sumdealbtypetotal.Location = new System.Drawing.Point(797, 72);
            sumdealbtypetotal.Name = "sumdealbtypetotal";
            sumdealbtypetotal.ReadOnly = true;
            sumdealbtypetotal.Size = new System.Drawing.Size(100, 26);
            sumdealbtypetotal.TabIndex = 23;
            sumdealbtypetotal.WaterMarkText = null;
            sumdealbtypetotal.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelPos14
            // 
            labelPos14.AutoSize = true;
            labelPos14.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos14.ForeColor = System.Drawing.Color.DimGray;
            labelPos14.Location = new System.Drawing.Point(727, 75);
            labelPos14.Name = "labelPos14";
            labelPos14.Size = new System.Drawing.Size(72, 16);
            labelPos14.TabIndex = 22;
            labelPos14.Text = "挂往来：";
            // 
            // labelWxPay
            // 
            labelWxPay.AutoSize = true;
            labelWxPay.Cursor = System.Windows.Forms.Cursors.No;
            labelWxPay.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelWxPay.ForeColor = System.Drawing.Color.DimGray;
            labelWxPay.Location = new System.Drawing.Point(266, 80);
            labelWxPay.Name = "labelWxPay";
            labelWxPay.Size = new System.Drawing.Size(88, 16);
            labelWxPay.TabIndex = 0;
            labelWxPay.Text = "微信支付：";
            // 
            // sumWxpayMoney
            // 
            sumWxpayMoney.BorderColor = System.Drawing.Color.Silver;
            sumWxpayMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            sumWxpayMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sumWxpayMoney.Location = new System.Drawing.Point(358, 73);
            sumWxpayMoney.Name = "sumWxpayMoney";
            sumWxpayMoney.ReadOnly = true;
            sumWxpayMoney.Size = new System.Drawing.Size(100, 26);
            sumWxpayMoney.TabIndex = 21;
            sumWxpayMoney.WaterMarkText = null;
            sumWxpayMoney.WaterMarkTextColor = Color.DarkGray;
            // 
            // sumAlipayMoney
            // 
            sumAlipayMoney.BorderColor = System.Drawing.Color.Silver;
            sumAlipayMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            sumAlipayMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sumAlipayMoney.Location = new System.Drawing.Point(128, 75);
            sumAlipayMoney.Name = "sumAlipayMoney";
            sumAlipayMoney.ReadOnly = true;
            sumAlipayMoney.Size = new System.Drawing.Size(100, 26);
            sumAlipayMoney.TabIndex = 20;
            sumAlipayMoney.WaterMarkText = null;
            sumAlipayMoney.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelAlipay
            // 
            labelAlipay.AutoSize = true;
            labelAlipay.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelAlipay.ForeColor = System.Drawing.Color.DimGray;
            labelAlipay.Location = new System.Drawing.Point(25, 81);
            labelAlipay.Name = "labelAlipay";
            labelAlipay.Size = new System.Drawing.Size(104, 16);
            labelAlipay.TabIndex = 19;
            labelAlipay.Text = "支付宝支付：";
            labelAlipay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sumPtypeTotal
            // 
            sumPtypeTotal.BorderColor = System.Drawing.Color.Silver;
            sumPtypeTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            sumPtypeTotal.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sumPtypeTotal.Location = new System.Drawing.Point(573, 9);
            sumPtypeTotal.Name = "sumPtypeTotal";
            sumPtypeTotal.ReadOnly = true;
            sumPtypeTotal.Size = new System.Drawing.Size(100, 26);
            sumPtypeTotal.TabIndex = 18;
            sumPtypeTotal.WaterMarkText = null;
            sumPtypeTotal.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelPos10
            // 
            labelPos10.AutoSize = true;
            labelPos10.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos10.ForeColor = System.Drawing.Color.DimGray;
            labelPos10.Location = new System.Drawing.Point(470, 15);
            labelPos10.Name = "labelPos10";
            labelPos10.Size = new System.Drawing.Size(104, 16);
            labelPos10.TabIndex = 17;
            labelPos10.Text = "商品销售额：";
            // 
            // sumPreferenceMoney
            // 
            sumPreferenceMoney.BorderColor = System.Drawing.Color.Silver;
            sumPreferenceMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            sumPreferenceMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sumPreferenceMoney.Location = new System.Drawing.Point(797, 9);
            sumPreferenceMoney.Name = "sumPreferenceMoney";
            sumPreferenceMoney.ReadOnly = true;
            sumPreferenceMoney.Size = new System.Drawing.Size(100, 26);
            sumPreferenceMoney.TabIndex = 15;
            sumPreferenceMoney.WaterMarkText = null;
            sumPreferenceMoney.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelPos9
            // 
            labelPos9.AutoSize = true;
            labelPos9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos9.ForeColor = System.Drawing.Color.DimGray;
            labelPos9.Location = new System.Drawing.Point(711, 15);
            labelPos9.Name = "labelPos9";
            labelPos9.Size = new System.Drawing.Size(88, 16);
            labelPos9.TabIndex = 14;
            labelPos9.Text = "抹掉总额：";
            // 
            // SumVipCodeTotal
            // 
            SumVipCodeTotal.BorderColor = System.Drawing.Color.Silver;
            SumVipCodeTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            SumVipCodeTotal.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            SumVipCodeTotal.Location = new System.Drawing.Point(573, 41);
            SumVipCodeTotal.Name = "SumVipCodeTotal";
            SumVipCodeTotal.ReadOnly = true;
            SumVipCodeTotal.Size = new System.Drawing.Size(100, 26);
            SumVipCodeTotal.TabIndex = 13;
            SumVipCodeTotal.WaterMarkText = null;
            SumVipCodeTotal.WaterMarkTextColor = Color.DarkGray;
            // 
            // txtSumQty
            // 
            txtSumQty.BorderColor = System.Drawing.Color.Silver;
            txtSumQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtSumQty.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtSumQty.Location = new System.Drawing.Point(358, 9);
            txtSumQty.Name = "txtSumQty";
            txtSumQty.ReadOnly = true;
            txtSumQty.Size = new System.Drawing.Size(100, 26);
            txtSumQty.TabIndex = 12;
            txtSumQty.WaterMarkText = null;
            txtSumQty.WaterMarkTextColor = Color.DarkGray;
            // 
            // SumBankTotal
            // 
            SumBankTotal.BorderColor = System.Drawing.Color.Silver;
            SumBankTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            SumBankTotal.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            SumBankTotal.Location = new System.Drawing.Point(797, 41);
            SumBankTotal.Name = "SumBankTotal";
            SumBankTotal.ReadOnly = true;
            SumBankTotal.Size = new System.Drawing.Size(100, 26);
            SumBankTotal.TabIndex = 11;
            SumBankTotal.WaterMarkText = null;
            SumBankTotal.WaterMarkTextColor = Color.DarkGray;
            // 
            // SumChangeMoney
            // 
            SumChangeMoney.BorderColor = System.Drawing.Color.Silver;
            SumChangeMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            SumChangeMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            SumChangeMoney.Location = new System.Drawing.Point(358, 41);
            SumChangeMoney.Name = "SumChangeMoney";
            SumChangeMoney.ReadOnly = true;
            SumChangeMoney.Size = new System.Drawing.Size(100, 26);
            SumChangeMoney.TabIndex = 10;
            SumChangeMoney.WaterMarkText = null;
            SumChangeMoney.WaterMarkTextColor = Color.DarkGray;
            // 
            // SumCashTotal
            // 
            SumCashTotal.BorderColor = System.Drawing.Color.Silver;
            SumCashTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            SumCashTotal.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            SumCashTotal.Location = new System.Drawing.Point(128, 43);
            SumCashTotal.Name = "SumCashTotal";
            SumCashTotal.ReadOnly = true;
            SumCashTotal.Size = new System.Drawing.Size(100, 26);
            SumCashTotal.TabIndex = 9;
            SumCashTotal.WaterMarkText = null;
            SumCashTotal.WaterMarkTextColor = Color.DarkGray;
            // 
            // sumTotalMoney
            // 
            sumTotalMoney.BorderColor = System.Drawing.Color.Silver;
            sumTotalMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            sumTotalMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            sumTotalMoney.Location = new System.Drawing.Point(128, 10);
            sumTotalMoney.Name = "sumTotalMoney";
            sumTotalMoney.ReadOnly = true;
            sumTotalMoney.Size = new System.Drawing.Size(100, 26);
            sumTotalMoney.TabIndex = 8;
            sumTotalMoney.WaterMarkText = null;
            sumTotalMoney.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelPos7
            // 
            labelPos7.AutoSize = true;
            labelPos7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos7.ForeColor = System.Drawing.Color.DimGray;
            labelPos7.Location = new System.Drawing.Point(57, 14);
            labelPos7.Name = "labelPos7";
            labelPos7.Size = new System.Drawing.Size(72, 16);
            labelPos7.TabIndex = 5;
            labelPos7.Text = "销售额：";
            labelPos7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPos6
            // 
            labelPos6.AutoSize = true;
            labelPos6.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos6.ForeColor = System.Drawing.Color.DimGray;
            labelPos6.Location = new System.Drawing.Point(470, 48);
            labelPos6.Name = "labelPos6";
            labelPos6.Size = new System.Drawing.Size(104, 16);
            labelPos6.TabIndex = 4;
            labelPos6.Text = "储值卡支付：";
            // 
            // labelPos5
            // 
            labelPos5.AutoSize = true;
            labelPos5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos5.ForeColor = System.Drawing.Color.DimGray;
            labelPos5.Location = new System.Drawing.Point(695, 48);
            labelPos5.Name = "labelPos5";
            labelPos5.Size = new System.Drawing.Size(104, 16);
            labelPos5.TabIndex = 3;
            labelPos5.Text = "银行卡支付：";
            // 
            // labelPos4
            // 
            labelPos4.AutoSize = true;
            labelPos4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos4.ForeColor = System.Drawing.Color.DimGray;
            labelPos4.Location = new System.Drawing.Point(41, 47);
            labelPos4.Name = "labelPos4";
            labelPos4.Size = new System.Drawing.Size(88, 16);
            labelPos4.TabIndex = 2;
            labelPos4.Text = "现金总额：";
            labelPos4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPos3
            // 
            labelPos3.AutoSize = true;
            labelPos3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos3.ForeColor = System.Drawing.Color.DimGray;
            labelPos3.Location = new System.Drawing.Point(237, 15);
            labelPos3.Name = "labelPos3";
            labelPos3.Size = new System.Drawing.Size(120, 16);
            labelPos3.TabIndex = 1;
            labelPos3.Text = "销售商品数量：";
            // 
            // labelPos2
            // 
            labelPos2.AutoSize = true;
            labelPos2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos2.ForeColor = System.Drawing.Color.DimGray;
            labelPos2.Location = new System.Drawing.Point(268, 47);
            labelPos2.Name = "labelPos2";
            labelPos2.Size = new System.Drawing.Size(88, 16);
            labelPos2.TabIndex = 0;
            labelPos2.Text = "现金找零：";
            // 
            // panelPos2
            // 
            panelPos2.BorderColor = Color.Empty;
            panelPos2.BorderVisible = true;
            panelPos2.Controls.Add(this.labelPos15);
            panelPos2.Controls.Add(this.panelPos1);
            panelPos2.Controls.Add(this.panelPos4);
            panelPos2.Controls.Add(this.panelPos6);
            panelPos2.Dock = System.Windows.Forms.DockStyle.Fill;
            panelPos2.Location = new System.Drawing.Point(3, 24);
            panelPos2.Name = "panelPos2";
            panelPos2.Size = new System.Drawing.Size(928, 722);
            panelPos2.TabIndex = 1;
            // 
            // labelPos15
            // 
            labelPos15.AutoSize = true;
            labelPos15.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos15.ForeColor = System.Drawing.Color.DimGray;
            labelPos15.Location = new System.Drawing.Point(372, 13);
            labelPos15.Name = "labelPos15";
            labelPos15.Size = new System.Drawing.Size(171, 22);
            labelPos15.TabIndex = 24;
            labelPos15.Text = "日结明细统计表";
            // 
            // panelPos1
            // 
            panelPos1.BackColor = System.Drawing.Color.Transparent;
            panelPos1.BorderColor = System.Drawing.Color.Silver;
            panelPos1.BorderVisible = false;
            panelPos1.Controls.Add(this.btnQuery);
            panelPos1.Controls.Add(this.comBoxsaleman);
            panelPos1.Controls.Add(this.labelPos13);
            panelPos1.Controls.Add(this.txtFullname);
            panelPos1.Controls.Add(this.labelPos12);
            panelPos1.Controls.Add(this.txtUsercode);
            panelPos1.Controls.Add(this.labelPos11);
            panelPos1.Controls.Add(this.comBoxUser);
            panelPos1.Controls.Add(this.labelPos1);
            panelPos1.Location = new System.Drawing.Point(16, 111);
            panelPos1.Name = "panelPos1";
            panelPos1.Size = new System.Drawing.Size(902, 81);
            panelPos1.TabIndex = 23;
            // 
            // btnQuery
            // 
            btnQuery.BackColor = System.Drawing.Color.Transparent;
            btnQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnQuery.BackgroundImage")));
            btnQuery.BackgroundImageLayout = ImageLayout.Stretch;
            btnQuery.FlatAppearance.BorderSize = 0;
            btnQuery.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnQuery.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnQuery.FlatStyle = FlatStyle.Flat;
            btnQuery.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnQuery.ForeColor = Color.Transparent;
            btnQuery.Location = new System.Drawing.Point(610, 0);
            btnQuery.MouseDownImg = ((System.Drawing.Image)(resources.GetObject("btnQuery.MouseDownImg")));
            btnQuery.MouseUpImg = ((System.Drawing.Image)(resources.GetObject("btnQuery.MouseUpImg")));
            btnQuery.Name = "btnQuery";
            btnQuery.Size = new System.Drawing.Size(99, 35);
            btnQuery.TabIndex = 18;
            btnQuery.Text = "查  询";
            btnQuery.UseVisualStyleBackColor = false;
            btnQuery.Click += new System.EventHandler(this.buttonPos1_Click);
            // 
            // comBoxsaleman
            // 
            comBoxsaleman.BackColor = System.Drawing.Color.LightGray;
            comBoxsaleman.DropDownStyle = ComboBoxStyle.DropDownList;
            comBoxsaleman.FlatStyle = FlatStyle.Flat;
            comBoxsaleman.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            comBoxsaleman.FormattingEnabled = true;
            comBoxsaleman.Location = new System.Drawing.Point(392, 6);
            comBoxsaleman.Name = "comBoxsaleman";
            comBoxsaleman.Size = new System.Drawing.Size(198, 24);
            comBoxsaleman.TabIndex = 2;
            // 
            // labelPos13
            // 
            labelPos13.AutoSize = true;
            labelPos13.BackColor = System.Drawing.Color.Transparent;
            labelPos13.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos13.ForeColor = System.Drawing.Color.DimGray;
            labelPos13.Location = new System.Drawing.Point(302, 10);
            labelPos13.Name = "labelPos13";
            labelPos13.Size = new System.Drawing.Size(88, 16);
            labelPos13.TabIndex = 14;
            labelPos13.Text = "业 务 员：";
            labelPos13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtFullname
            // 
            txtFullname.BorderColor = System.Drawing.Color.Silver;
            txtFullname.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtFullname.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtFullname.Location = new System.Drawing.Point(392, 45);
            txtFullname.MaxLength = 50;
            txtFullname.Name = "txtFullname";
            txtFullname.Size = new System.Drawing.Size(198, 25);
            txtFullname.TabIndex = 12;
            txtFullname.WaterMarkText = null;
            txtFullname.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelPos12
            // 
            labelPos12.AutoSize = true;
            labelPos12.BackColor = System.Drawing.Color.Transparent;
            labelPos12.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos12.ForeColor = System.Drawing.Color.DimGray;
            labelPos12.Location = new System.Drawing.Point(302, 50);
            labelPos12.Name = "labelPos12";
            labelPos12.Size = new System.Drawing.Size(88, 16);
            labelPos12.TabIndex = 11;
            labelPos12.Text = "商品名称：";
            labelPos12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtUsercode
            // 
            txtUsercode.BorderColor = System.Drawing.Color.Silver;
            txtUsercode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtUsercode.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtUsercode.Location = new System.Drawing.Point(104, 46);
            txtUsercode.MaxLength = 50;
            txtUsercode.Name = "txtUsercode";
            txtUsercode.Size = new System.Drawing.Size(195, 25);
            txtUsercode.TabIndex = 10;
            txtUsercode.WaterMarkText = null;
            txtUsercode.WaterMarkTextColor = Color.DarkGray;
            // 
            // labelPos11
            // 
            labelPos11.AutoSize = true;
            labelPos11.BackColor = System.Drawing.Color.Transparent;
            labelPos11.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos11.ForeColor = System.Drawing.Color.DimGray;
            labelPos11.Location = new System.Drawing.Point(13, 50);
            labelPos11.Name = "labelPos11";
            labelPos11.Size = new System.Drawing.Size(88, 16);
            labelPos11.TabIndex = 9;
            labelPos11.Text = "商品编号：";
            labelPos11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comBoxUser
            // 
            comBoxUser.BackColor = System.Drawing.Color.LightGray;
            comBoxUser.DropDownStyle = ComboBoxStyle.DropDownList;
            comBoxUser.FlatStyle = FlatStyle.Flat;
            comBoxUser.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            comBoxUser.FormattingEnabled = true;
            comBoxUser.Location = new System.Drawing.Point(104, 6);
            comBoxUser.Name = "comBoxUser";
            comBoxUser.Size = new System.Drawing.Size(195, 24);
            comBoxUser.TabIndex = 1;
            // 
            // labelPos1
            // 
            labelPos1.AutoSize = true;
            labelPos1.BackColor = System.Drawing.Color.Transparent;
            labelPos1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos1.ForeColor = System.Drawing.Color.DimGray;
            labelPos1.Location = new System.Drawing.Point(13, 10);
            labelPos1.Name = "labelPos1";
            labelPos1.Size = new System.Drawing.Size(88, 16);
            labelPos1.TabIndex = 2;
            labelPos1.Text = "收 银 员：";
            labelPos1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelPos4
            // 
            panelPos4.BorderColor = Color.Silver;
            panelPos4.BorderVisible = true;
            panelPos4.Controls.Add(this.dataGridPtype);
            panelPos4.Controls.Add(this.dgNo);
            panelPos4.Controls.Add(this.GridCharge);
            panelPos4.Controls.Add(this.GridCoupon);
            panelPos4.Controls.Add(this.panelPos5);
            panelPos4.Location = new System.Drawing.Point(16, 195);
            panelPos4.Name = "panelPos4";
            panelPos4.Size = new System.Drawing.Size(902, 278);
            panelPos4.TabIndex = 22;
            // 
            // dataGridPtype
            // 
            dataGridPtype.AllowUserToAddRows = false;
            dataGridPtype.AllowUserToDeleteRows = false;
            dataGridPtype.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridPtype.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridPtype.BackgroundColor = Color.WhiteSmoke;
            dataGridPtype.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridPtype.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.DarkGray;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridPtype.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridPtype.ColumnHeadersHeight = 38;
            dataGridPtype.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridPtype.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.date,
            this.Time,
            this.billcode,
            this.pName,
            this.usercode,
            this.Specification,
            this.type,
            this.unit,
            this.retailprice,
            this.discount,
            this.price,
            this.qty,
            this.ptypeTotal,
            this.efullname,
            this.saleefullname,
            this.saleeusercode});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dataGridPtype.DefaultCellStyle = dataGridViewCellStyle3;
            dataGridPtype.Dock = System.Windows.Forms.DockStyle.Top;
            dataGridPtype.EnableHeadersVisualStyles = false;
            dataGridPtype.GridColor = System.Drawing.SystemColors.Control;
            dataGridPtype.IsSumColumns = false;
            dataGridPtype.Location = new System.Drawing.Point(0, 240);
            dataGridPtype.MouseOverHighColor = Color.LightSkyBlue;
            dataGridPtype.Name = "dataGridPtype";
            dataGridPtype.ReadOnly = true;
            
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            dataGridPtype.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridPtype.RowHeadersVisible = false;
            dataGridPtype.RowHeadersWidth = 120;
            dataGridPtype.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 12F);
            dataGridPtype.RowsDefaultCellStyle = dataGridViewCellStyle5;
            dataGridPtype.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F);
            dataGridPtype.RowTemplate.Height = 38;
            dataGridPtype.RowTemplate.Resizable = DataGridViewTriState.False;
            dataGridPtype.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridPtype.Size = new System.Drawing.Size(902, 37);
            dataGridPtype.SumColumnName = null;
            dataGridPtype.SumControlName = null;
            dataGridPtype.SummaryColumnsList = (System.Collections.Generic.List<string>)(resources.GetObject("dataGridPtype.SummaryColumnsList"));
            dataGridPtype.TabIndex = 11;
            dataGridPtype.Visible = false;
            dataGridPtype.SummaryValueChanged += new ZalneVio.Controls.SummaryValueHander(this.dataGridPtype_SummaryValueChanged);
            dataGridPtype.CellFormatting += new DataGridViewCellFormattingEventHandler(DoNumberCellFormatter);
            // 
            // date
            // 
            date.DataPropertyName = "date";
            date.HeaderText = "业务时间";
            date.Name = "date";
            date.ReadOnly = true;
            // 
            // Time
            // 
            Time.DataPropertyName = "Time";
            Time.HeaderText = "制单时间";
            Time.Name = "Time";
            Time.ReadOnly = true;
            // 
            // billcode
            // 
            billcode.DataPropertyName = "billcode";
            billcode.HeaderText = "流水号";
            billcode.Name = "billcode";
            billcode.ReadOnly = true;
            // 
            // pName
            // 
            pName.DataPropertyName = "fullname";
            pName.HeaderText = "商品名称";
            pName.Name = "pName";
            pName.ReadOnly = true;
            // 
            // usercode
            // 
            usercode.DataPropertyName = "usercode";
            usercode.HeaderText = "商品编号";
            usercode.Name = "usercode";
            usercode.ReadOnly = true;
            // 
            // Specification
            // 
            Specification.DataPropertyName = "standard";
            Specification.HeaderText = "规格";
            Specification.Name = "Specification";
            Specification.ReadOnly = true;
            Specification.Width = 80;
            // 
            // type
            // 
            type.DataPropertyName = "type";
            type.HeaderText = "型号";
            type.Name = "type";
            type.ReadOnly = true;
            type.Width = 80;
            // 
            // unit
            // 
            unit.DataPropertyName = "unitsName";
            unit.HeaderText = "单位";
            unit.Name = "unit";
            unit.ReadOnly = true;
            unit.Width = 80;
            // 
            // retailprice
            // 
            retailprice.DataPropertyName = "retailprice";
            retailprice.HeaderText = "原价";
            retailprice.Name = "retailprice";
            retailprice.ReadOnly = true;
            retailprice.Width = 80;
            // 
            // discount
            // 
            discount.DataPropertyName = "discount";
            discount.HeaderText = "折扣";
            discount.Name = "discount";
            discount.ReadOnly = true;
            discount.Width = 80;
            // 
            // price
            // 
            price.DataPropertyName = "price";
            price.HeaderText = "售价";
            price.Name = "price";
            price.ReadOnly = true;
            price.Width = 80;
            // 
            // qty
            // 
            qty.DataPropertyName = "qty";
            qty.HeaderText = "数量";
            qty.Name = "qty";
            qty.ReadOnly = true;
            qty.Width = 80;
            // 
            // ptypeTotal
            // 
            ptypeTotal.DataPropertyName = "ptypeTotal";
            ptypeTotal.HeaderText = "金额";
            ptypeTotal.Name = "ptypeTotal";
            ptypeTotal.ReadOnly = true;
            ptypeTotal.Width = 80;
            // 
            // efullname
            // 
            efullname.DataPropertyName = "efullname";
            efullname.HeaderText = "收银员";
            efullname.Name = "efullname";
            efullname.ReadOnly = true;
            // 
            // saleefullname
            // 
            saleefullname.DataPropertyName = "saleefullname";
            saleefullname.HeaderText = "业务员名称";
            saleefullname.Name = "saleefullname";
            saleefullname.ReadOnly = true;
            saleefullname.Width = 150;
            // 
            // saleeusercode
            // 
            saleeusercode.DataPropertyName = "saleeusercode";
            saleeusercode.HeaderText = "业务员编号";
            saleeusercode.Name = "saleeusercode";
            saleeusercode.ReadOnly = true;
            saleeusercode.Width = 150;
            // 
            // dgNo
            // 
            dgNo.AllowUserToAddRows = false;
            dgNo.AllowUserToDeleteRows = false;
            dgNo.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightGray;
            dgNo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            dgNo.BackgroundColor = System.Drawing.SystemColors.Window;
            dgNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgNo.CausesValidation = false;
            dgNo.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = Color.DarkGray;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = Color.White;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;

            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
            dgNo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            dgNo.ColumnHeadersHeight = 38;
            dgNo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgNo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PosNo,
            this.BillDate,
            this.BillTime,
            this.total,
            this.CashMoneyTotal,
            this.bankTotal,
            this.vipCodeTotal,
            this.JFPay,
            this.VipCodeNo,
            this.preferencemoney,
            this.ChangeMoneyTotal,
            this.SaveInCzMoney,
            this.dealbtype,
            Alipay,
            WxPay,
            AllInpay,
            Coupon,
            this.salebilltype,
            this.checke,
            this.isuploadtext,
            this.CustomPay1Money,
            this.CustomPay2Money});
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle8.SelectionBackColor = Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle8.SelectionForeColor = Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
            dgNo.DefaultCellStyle = dataGridViewCellStyle8;
            dgNo.Dock = System.Windows.Forms.DockStyle.Top;
            dgNo.EnableHeadersVisualStyles = false;
            dgNo.GridColor = System.Drawing.SystemColors.Window;
            dgNo.IsSumColumns = false;
            dgNo.Location = new System.Drawing.Point(0, 191);
            dgNo.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            dgNo.Name = "dgNo";
            dgNo.ReadOnly = true;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("宋体", 12F);
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.False;
            dgNo.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            dgNo.RowHeadersVisible = false;
            dgNo.RowHeadersWidth = 120;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("宋体", 12F);
            dgNo.RowsDefaultCellStyle = dataGridViewCellStyle10;
            dgNo.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dgNo.RowTemplate.Height = 38;
            dgNo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgNo.Size = new System.Drawing.Size(902, 49);
            dgNo.SumColumnName = null;
            dgNo.SumControlName = null;
            dgNo.SummaryColumnsList = (System.Collections.Generic.List<string>)(resources.GetObject("dgNo.SummaryColumnsList"));
            dgNo.TabIndex = 7;
            dgNo.Visible = false;
            dgNo.SummaryValueChanged += new ZalneVio.Controls.SummaryValueHander(this.dgNo_SummaryValueChanged);
            // 
            // PosNo
            // 
            PosNo.DataPropertyName = "billcode";
            dataGridViewCellStyle11.WrapMode = DataGridViewTriState.True;
            PosNo.DefaultCellStyle = dataGridViewCellStyle11;
            PosNo.HeaderText = "流水号";
            PosNo.Name = "PosNo";
            PosNo.ReadOnly = true;
            PosNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            PosNo.Width = 64;
            // 
            // BillDate
            // 
            BillDate.DataPropertyName = "BillDate";
            BillDate.HeaderText = "业务时间";
            BillDate.Name = "BillDate";
            BillDate.ReadOnly = true;
            // 
            // BillTime
            // 
            BillTime.DataPropertyName = "BillTime";
            BillTime.HeaderText = "制单时间";
            BillTime.Name = "BillTime";
            BillTime.ReadOnly = true;
            BillTime.Resizable = DataGridViewTriState.False;
            // 
            // total
            // 
            total.DataPropertyName = "totalinmoney";
            total.HeaderText = "销售金额";
            total.Name = "total";
            total.ReadOnly = true;
            total.SortMode = DataGridViewColumnSortMode.NotSortable;
            total.Width = 81;
            // 
            // CashMoneyTotal
            // 
            CashMoneyTotal.DataPropertyName = "CashMoneyTotal";
            dataGridViewCellStyle12.NullValue = null;
            CashMoneyTotal.DefaultCellStyle = dataGridViewCellStyle12;
            CashMoneyTotal.HeaderText = "现金总额";
            CashMoneyTotal.Name = "CashMoneyTotal";
            CashMoneyTotal.ReadOnly = true;
            CashMoneyTotal.SortMode = DataGridViewColumnSortMode.NotSortable;
            CashMoneyTotal.Width = 81;
            // 
            // bankTotal
            // 
            bankTotal.DataPropertyName = "Bank";
            dataGridViewCellStyle13.NullValue = null;
            bankTotal.DefaultCellStyle = dataGridViewCellStyle13;
            bankTotal.HeaderText = "银行卡支付";
            bankTotal.Name = "bankTotal";
            bankTotal.ReadOnly = true;
            bankTotal.SortMode = DataGridViewColumnSortMode.NotSortable;
            bankTotal.Width = 98;
            // 
            // vipCodeTotal
            // 
            vipCodeTotal.DataPropertyName = "VipCode";
            vipCodeTotal.HeaderText = "储值卡";
            vipCodeTotal.Name = "vipCodeTotal";
            vipCodeTotal.ReadOnly = true;
            vipCodeTotal.SortMode = DataGridViewColumnSortMode.NotSortable;
            vipCodeTotal.Width = 64;
            // 
            // JFPay
            // 
            JFPay.DataPropertyName = "JFPay";
            JFPay.HeaderText = "积分收款";
            JFPay.Name = "JFPay";
            JFPay.ReadOnly = true;
            // 
            // VipCodeNo
            // 
            VipCodeNo.DataPropertyName = "VipCodeNo";
            VipCodeNo.HeaderText = "会员卡号";
            VipCodeNo.Name = "VipCodeNo";
            VipCodeNo.ReadOnly = true;
            VipCodeNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            VipCodeNo.Width = 81;
            // 
            // preferencemoney
            // 
            preferencemoney.DataPropertyName = "preferencemoney";
            preferencemoney.HeaderText = "抹零";
            preferencemoney.Name = "preferencemoney";
            preferencemoney.ReadOnly = true;
            preferencemoney.SortMode = DataGridViewColumnSortMode.NotSortable;
            preferencemoney.Width = 60;
            // 
            // ChangeMoneyTotal
            // 
            ChangeMoneyTotal.DataPropertyName = "changemoney";
            ChangeMoneyTotal.HeaderText = "找零";
            ChangeMoneyTotal.Name = "ChangeMoneyTotal";
            ChangeMoneyTotal.ReadOnly = true;
            ChangeMoneyTotal.Width = 66;
            // 
            // SaveInCzMoney
            // 
            SaveInCzMoney.DataPropertyName = "SaveInCzMoney";
            SaveInCzMoney.HeaderText = "找零转储值";
            SaveInCzMoney.Name = "SaveInCzMoney";
            SaveInCzMoney.ReadOnly = true;
            SaveInCzMoney.Width = 151;
            // 
            // dealbtype
            // 
            dealbtype.DataPropertyName = "dealbtype";
            dealbtype.HeaderText = "挂往来";
            dealbtype.Name = "dealbtype";
            dealbtype.ReadOnly = true;
            dealbtype.Width = 83;
            // 
            // Alipay
            // 
            Alipay.DataPropertyName = "Alipay";
            Alipay.HeaderText = "支付宝支付";
            Alipay.Name = "Alipay";
            Alipay.ReadOnly = true;
            Alipay.Width = 117;
            // 
            // WxPay
            // 
            WxPay.DataPropertyName = "WxPay";
            WxPay.HeaderText = "微信支付";
            WxPay.Name = "WxPay";
            WxPay.ReadOnly = true;
            // 
            // AllInpay
            // 
            AllInpay.DataPropertyName = "AllInpay";
            AllInpay.HeaderText = "易支付";
            AllInpay.Name = "AllInpay";
            AllInpay.ReadOnly = true;
            // 
            // Coupon
            // 
            Coupon.DataPropertyName = "Coupon";
            Coupon.HeaderText = "优惠券支付";
            Coupon.Name = "Coupon";
            Coupon.ReadOnly = true;
            // 
            // salebilltype
            // 
            salebilltype.DataPropertyName = "salebilltype";
            salebilltype.HeaderText = "小票类型";
            salebilltype.Name = "salebilltype";
            salebilltype.ReadOnly = true;
            // 
            // checke
            // 
            checke.DataPropertyName = "fullname";
            checke.HeaderText = "收银员";
            checke.Name = "checke";
            checke.ReadOnly = true;
            checke.SortMode = DataGridViewColumnSortMode.NotSortable;
            checke.Width = 64;
            // 
            // isuploadtext
            // 
            isuploadtext.DataPropertyName = "isuploadtext";
            isuploadtext.HeaderText = "是否上传";
            isuploadtext.Name = "isuploadtext";
            isuploadtext.ReadOnly = true;
            // 
            // CustomPay1Money
            // 
            CustomPay1Money.DataPropertyName = "CustomPay1Money";
            CustomPay1Money.HeaderText = "一卡通";
            CustomPay1Money.Name = "CustomPay1Money";
            CustomPay1Money.ReadOnly = true;
            // 
            // CustomPay2Money
            // 
            CustomPay2Money.DataPropertyName = "CustomPay2Money";
            CustomPay2Money.HeaderText = "校园卡";
            CustomPay2Money.Name = "CustomPay2Money";
            CustomPay2Money.ReadOnly = true;
            // 
            // GridCharge
            // 
            GridCharge.AllowUserToAddRows = false;
            GridCharge.AllowUserToDeleteRows = false;
            GridCharge.AllowUserToResizeRows = false;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.LightGray;
            GridCharge.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle14;
            GridCharge.BackgroundColor = System.Drawing.SystemColors.Window;
            GridCharge.BorderStyle = System.Windows.Forms.BorderStyle.None;
            GridCharge.CausesValidation = false;
            GridCharge.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = Color.DarkGray;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = Color.White;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = DataGridViewTriState.False;
            GridCharge.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
            GridCharge.ColumnHeadersHeight = 38;
            GridCharge.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            GridCharge.Columns.AddRange(new DataGridViewColumn[] {
            vcardcode,
            vbilldate,
            vbilltime,
            vcheckoutmoney,
            vchargemoney,
            vcashtotal,
            vbanktotal,
            vwxtotal,
            vallinpaytotal,
            valipaytotal,
            vpremoney,
            vprefrencemoney,
            vchangemoney,
            dataGridViewTextBoxColumn1,
            dataGridViewTextBoxColumn2});
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle16.ForeColor = Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle16.SelectionBackColor = Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle16.SelectionForeColor = Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle16.WrapMode = DataGridViewTriState.False;
            GridCharge.DefaultCellStyle = dataGridViewCellStyle16;
            GridCharge.Dock = System.Windows.Forms.DockStyle.Top;
            GridCharge.EnableHeadersVisualStyles = false;
            GridCharge.GridColor = System.Drawing.SystemColors.Window;
            GridCharge.IsSumColumns = false;
            GridCharge.Location = new System.Drawing.Point(0, 108);
            GridCharge.MouseOverHighColor = Color.LightSkyBlue;
            GridCharge.Name = "GridCharge";
            GridCharge.ReadOnly = true;
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("宋体", 12F);
            dataGridViewCellStyle17.WrapMode = DataGridViewTriState.True;
            GridCharge.RowHeadersDefaultCellStyle = dataGridViewCellStyle17;
            GridCharge.RowHeadersVisible = false;
            GridCharge.RowHeadersWidth = 120;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("宋体", 12F);
            GridCharge.RowsDefaultCellStyle = dataGridViewCellStyle18;
            GridCharge.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            GridCharge.RowTemplate.Height = 38;
            GridCharge.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridCharge.Size = new System.Drawing.Size(902, 83);
            GridCharge.SumColumnName = null;
            GridCharge.SumControlName = null;
            GridCharge.SummaryColumnsList = (System.Collections.Generic.List<string>)(resources.GetObject("GridCharge.SummaryColumnsList"));
            GridCharge.TabIndex = 9;
            GridCharge.Visible = false;
            // 
            // vcardcode
            // 
            vcardcode.DataPropertyName = "vcardcode";
            vcardcode.HeaderText = "卡号";
            vcardcode.MinimumWidth = 100;
            vcardcode.Name = "vcardcode";
            vcardcode.ReadOnly = true;
            vcardcode.Resizable = DataGridViewTriState.True;
            // 
            // vbilldate
            // 
            vbilldate.DataPropertyName = "vbilldate";
            vbilldate.HeaderText = "业务时间";
            vbilldate.MinimumWidth = 150;
            vbilldate.Name = "vbilldate";
            vbilldate.ReadOnly = true;
            vbilldate.Resizable = DataGridViewTriState.True;
            vbilldate.Width = 150;
            // 
            // vbilltime
            // 
            vbilltime.DataPropertyName = "vbilltime";
            vbilltime.HeaderText = "制单时间";
            vbilltime.MinimumWidth = 150;
            vbilltime.Name = "vbilltime";
            vbilltime.ReadOnly = true;
            vbilltime.Width = 150;
            // 
            // vcheckoutmoney
            // 
            vcheckoutmoney.DataPropertyName = "vcheckoutmoney";
            vcheckoutmoney.HeaderText = "充值实收";
            vcheckoutmoney.MinimumWidth = 150;
            vcheckoutmoney.Name = "vcheckoutmoney";
            vcheckoutmoney.ReadOnly = true;
            vcheckoutmoney.Width = 150;
            // 
            // vchargemoney
            // 
            vchargemoney.DataPropertyName = "vchargemoney";
            vchargemoney.HeaderText = "充值金额";
            vchargemoney.MinimumWidth = 150;
            vchargemoney.Name = "vchargemoney";
            vchargemoney.ReadOnly = true;
            vchargemoney.Width = 150;
            // 
            // vcashtotal
            // 
            vcashtotal.DataPropertyName = "vcashtotal";
            vcashtotal.HeaderText = "现金总额";
            vcashtotal.MinimumWidth = 150;
            vcashtotal.Name = "vcashtotal";
            vcashtotal.ReadOnly = true;
            vcashtotal.Width = 150;
            // 
            // vbanktotal
            // 
            vbanktotal.DataPropertyName = "vbanktotal";
            vbanktotal.HeaderText = "银行卡支付";
            vbanktotal.MinimumWidth = 150;
            vbanktotal.Name = "vbanktotal";
            vbanktotal.ReadOnly = true;
            vbanktotal.Width = 150;
            // 
            // vwxtotal
            // 
            vwxtotal.DataPropertyName = "vwxtotal";
            vwxtotal.HeaderText = "微信支付";
            vwxtotal.MinimumWidth = 150;
            vwxtotal.Name = "vwxtotal";
            vwxtotal.ReadOnly = true;
            vwxtotal.Width = 150;
            // 
            // vallinpaytotal
            // 
            vallinpaytotal.DataPropertyName = "vallinpaytotal";
            vallinpaytotal.HeaderText = "易支付";
            vallinpaytotal.Name = "vallinpaytotal";
            vallinpaytotal.ReadOnly = true;
            // 
            // valipaytotal
            // 
            valipaytotal.DataPropertyName = "valipaytotal";
            valipaytotal.HeaderText = "支付宝支付";
            valipaytotal.MinimumWidth = 150;
            valipaytotal.Name = "valipaytotal";
            valipaytotal.ReadOnly = true;
            valipaytotal.Width = 150;
            // 
            // vpremoney
            // 
            vpremoney.DataPropertyName = "vpremoney";
            vpremoney.HeaderText = "抹零金额";
            vpremoney.MinimumWidth = 150;
            vpremoney.Name = "vpremoney";
            vpremoney.ReadOnly = true;
            vpremoney.Width = 150;
            // 
            // vprefrencemoney
            // 
            vprefrencemoney.DataPropertyName = "vprefrencemoney";
            vprefrencemoney.HeaderText = "优惠金额";
            vprefrencemoney.MinimumWidth = 150;
            vprefrencemoney.Name = "vprefrencemoney";
            vprefrencemoney.ReadOnly = true;
            vprefrencemoney.Width = 150;
            // 
            // vchangemoney
            // 
            vchangemoney.DataPropertyName = "vchangemoney";
            vchangemoney.HeaderText = "找零金额";
            vchangemoney.MinimumWidth = 150;
            vchangemoney.Name = "vchangemoney";
            vchangemoney.ReadOnly = true;
            vchangemoney.Width = 150;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.DataPropertyName = "CustomPay1Money";
            dataGridViewTextBoxColumn1.HeaderText = "一卡通";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.DataPropertyName = "CustomPay2Money";
            dataGridViewTextBoxColumn2.HeaderText = "校园卡";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // GridCoupon
            // 
            GridCoupon.AllowUserToAddRows = false;
            GridCoupon.AllowUserToDeleteRows = false;
            GridCoupon.AllowUserToResizeRows = false;
            dataGridViewCellStyle19.BackColor = System.Drawing.Color.LightGray;
            GridCoupon.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle19;
            GridCoupon.BackgroundColor = System.Drawing.SystemColors.Window;
            GridCoupon.BorderStyle = System.Windows.Forms.BorderStyle.None;
            GridCoupon.CausesValidation = false;
            GridCoupon.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.BackColor = Color.DarkGray;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle20.ForeColor = Color.White;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle20.WrapMode = DataGridViewTriState.False;
            GridCoupon.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle20;
            GridCoupon.ColumnHeadersHeight = 38;
            GridCoupon.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            GridCoupon.Columns.AddRange(new DataGridViewColumn[] {
            cbillcode,
            cbilldate,
            cbilltime,
            couponmoney,
            ccashtotal,
            cbanktotal,
            cwxtotal,
            callinpaymoney,
            calipaytotal,
            cpremoney,
            cprefrencemoney,
            cchangemoney,
            CustomPay1,
            CustomPay2});
            dataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle21.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle21.ForeColor = Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle21.SelectionBackColor = Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle21.SelectionForeColor = Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle21.WrapMode = DataGridViewTriState.False;
            GridCoupon.DefaultCellStyle = dataGridViewCellStyle21;
            GridCoupon.Dock = System.Windows.Forms.DockStyle.Top;
            GridCoupon.EnableHeadersVisualStyles = false;
            GridCoupon.GridColor = System.Drawing.SystemColors.Window;
            GridCoupon.IsSumColumns = false;
            GridCoupon.Location = new System.Drawing.Point(0, 40);
            GridCoupon.MouseOverHighColor = Color.LightSkyBlue;
            GridCoupon.Name = "GridCoupon";
            GridCoupon.ReadOnly = true;
            dataGridViewCellStyle22.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.Font = new System.Drawing.Font("宋体", 12F);
            dataGridViewCellStyle22.WrapMode = DataGridViewTriState.True;
            GridCoupon.RowHeadersDefaultCellStyle = dataGridViewCellStyle22;
            GridCoupon.RowHeadersVisible = false;
            GridCoupon.RowHeadersWidth = 120;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("宋体", 12F);
            GridCoupon.RowsDefaultCellStyle = dataGridViewCellStyle23;
            GridCoupon.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            GridCoupon.RowTemplate.Height = 38;
            GridCoupon.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridCoupon.Size = new System.Drawing.Size(902, 68);
            GridCoupon.SumColumnName = null;
            GridCoupon.SumControlName = null;
            GridCoupon.SummaryColumnsList = (System.Collections.Generic.List<string>)(resources.GetObject("GridCoupon.SummaryColumnsList"));
            GridCoupon.TabIndex = 10;
            GridCoupon.Visible = false;
            GridCoupon.SummaryValueChanged += new SummaryValueHander(GridCoupon_SummaryValueChanged);
            // 
            // cbillcode
            // 
            cbillcode.DataPropertyName = "cbillcode";
            cbillcode.HeaderText = "优惠券单号";
            cbillcode.MinimumWidth = 100;
            cbillcode.Name = "cbillcode";
            cbillcode.ReadOnly = true;
            cbillcode.Resizable = DataGridViewTriState.True;
            // 
            // cbilldate
            // 
            cbilldate.DataPropertyName = "cbilldate";
            cbilldate.HeaderText = "业务时间";
            cbilldate.MinimumWidth = 150;
            cbilldate.Name = "cbilldate";
            cbilldate.ReadOnly = true;
            cbilldate.Resizable = DataGridViewTriState.True;
            cbilldate.Width = 150;
            // 
            // cbilltime
            // 
            cbilltime.DataPropertyName = "cbilltime";
            cbilltime.HeaderText = "制单时间";
            cbilltime.MinimumWidth = 150;
            cbilltime.Name = "cbilltime";
            cbilltime.ReadOnly = true;
            cbilltime.Width = 150;
            // 
            // couponmoney
            // 
            couponmoney.DataPropertyName = "couponmoney";
            couponmoney.HeaderText = "发券金额";
            couponmoney.MinimumWidth = 150;
            couponmoney.Name = "couponmoney";
            couponmoney.ReadOnly = true;
            couponmoney.Width = 150;
            // 
            // ccashtotal
            // 
            ccashtotal.DataPropertyName = "ccashtotal";
            ccashtotal.HeaderText = "现金总额";
            ccashtotal.MinimumWidth = 150;
            ccashtotal.Name = "ccashtotal";
            ccashtotal.ReadOnly = true;
            ccashtotal.Width = 150;
            // 
            // cbanktotal
            // 
            cbanktotal.DataPropertyName = "cbanktotal";
            cbanktotal.HeaderText = "银行卡支付";
            cbanktotal.MinimumWidth = 150;
            cbanktotal.Name = "cbanktotal";
            cbanktotal.ReadOnly = true;
            cbanktotal.Width = 150;
            // 
            // cwxtotal
            // 
            cwxtotal.DataPropertyName = "cwxtotal";
            cwxtotal.HeaderText = "微信支付";
            cwxtotal.MinimumWidth = 150;
            cwxtotal.Name = "cwxtotal";
            cwxtotal.ReadOnly = true;
            cwxtotal.Width = 150;
            // 
            // callinpaymoney
            // 
            callinpaymoney.DataPropertyName = "callinpaymoney";
            callinpaymoney.HeaderText = "易支付";
            callinpaymoney.Name = "callinpaymoney";
            callinpaymoney.ReadOnly = true;
            // 
            // calipaytotal
            // 
            calipaytotal.DataPropertyName = "calipaytotal";
            calipaytotal.HeaderText = "支付宝支付";
            calipaytotal.MinimumWidth = 150;
            calipaytotal.Name = "calipaytotal";
            calipaytotal.ReadOnly = true;
            calipaytotal.Width = 150;
            // 
            // cpremoney
            // 
            cpremoney.DataPropertyName = "cpremoney";
            cpremoney.HeaderText = "抹零金额";
            cpremoney.MinimumWidth = 150;
            cpremoney.Name = "cpremoney";
            cpremoney.ReadOnly = true;
            cpremoney.Width = 150;
            // 
            // cprefrencemoney
            // 
            cprefrencemoney.DataPropertyName = "cprefrencemoney";
            cprefrencemoney.HeaderText = "优惠金额";
            cprefrencemoney.MinimumWidth = 150;
            cprefrencemoney.Name = "cprefrencemoney";
            cprefrencemoney.ReadOnly = true;
            cprefrencemoney.Width = 150;
            // 
            // cchangemoney
            // 
            cchangemoney.DataPropertyName = "cchangemoney";
            cchangemoney.HeaderText = "找零金额";
            cchangemoney.MinimumWidth = 150;
            cchangemoney.Name = "cchangemoney";
            cchangemoney.ReadOnly = true;
            cchangemoney.Width = 150;
            // 
            // CustomPay1
            // 
            CustomPay1.DataPropertyName = "CustomPay1Money";
            CustomPay1.HeaderText = "一卡通";
            CustomPay1.Name = "CustomPay1";
            CustomPay1.ReadOnly = true;
            // 
            // CustomPay2
            // 
            CustomPay2.DataPropertyName = "CustomPay2Money";
            CustomPay2.HeaderText = "校园卡";
            CustomPay2.Name = "CustomPay2";
            CustomPay2.ReadOnly = true;
            // 
            // panelPos5
            // 
            panelPos5.BorderColor = Color.Empty;
            panelPos5.BorderVisible = true;
            panelPos5.Controls.Add(this.lblGridCoupon);
            panelPos5.Controls.Add(this.labelPos20);
            panelPos5.Controls.Add(this.LblGridCharge);
            panelPos5.Controls.Add(this.labelPos18);
            panelPos5.Controls.Add(this.labGrid2);
            panelPos5.Controls.Add(this.labelPos16);
            panelPos5.Controls.Add(this.labGrid1);
            panelPos5.Dock = System.Windows.Forms.DockStyle.Top;
            panelPos5.Location = new System.Drawing.Point(0, 0);
            panelPos5.Name = "panelPos5";
            panelPos5.Size = new System.Drawing.Size(902, 40);
            panelPos5.TabIndex = 8;
            // 
            // lblGridCoupon
            // 
            lblGridCoupon.BackColor = System.Drawing.Color.DarkGray;
            lblGridCoupon.Dock = System.Windows.Forms.DockStyle.Left;
            lblGridCoupon.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblGridCoupon.ForeColor = System.Drawing.Color.White;
            lblGridCoupon.Location = new System.Drawing.Point(324, 0);
            lblGridCoupon.Name = "lblGridCoupon";
            lblGridCoupon.Size = new System.Drawing.Size(100, 40);
            lblGridCoupon.TabIndex = 10;
            lblGridCoupon.Text = "优惠券明细";
            lblGridCoupon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPos20
            // 
            labelPos20.Dock = System.Windows.Forms.DockStyle.Left;
            labelPos20.Location = new System.Drawing.Point(316, 0);
            labelPos20.Name = "labelPos20";
            labelPos20.Size = new System.Drawing.Size(8, 40);
            labelPos20.TabIndex = 9;
            // 
            // LblGridCharge
            // 
            LblGridCharge.BackColor = System.Drawing.Color.DarkGray;
            LblGridCharge.Dock = System.Windows.Forms.DockStyle.Left;
            LblGridCharge.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            LblGridCharge.ForeColor = System.Drawing.Color.White;
            LblGridCharge.Location = new System.Drawing.Point(216, 0);
            LblGridCharge.Name = "LblGridCharge";
            LblGridCharge.Size = new System.Drawing.Size(100, 40);
            LblGridCharge.TabIndex = 7;
            LblGridCharge.Text = "充值明细";
            LblGridCharge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPos18
            // 
            labelPos18.Dock = System.Windows.Forms.DockStyle.Left;
            labelPos18.Location = new System.Drawing.Point(208, 0);
            labelPos18.Name = "labelPos18";
            labelPos18.Size = new System.Drawing.Size(8, 40);
            labelPos18.TabIndex = 8;
            // 
            // labGrid2
            // 
            labGrid2.BackColor = System.Drawing.Color.DarkGray;
            labGrid2.Dock = System.Windows.Forms.DockStyle.Left;
            labGrid2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labGrid2.ForeColor = System.Drawing.Color.White;
            labGrid2.Location = new System.Drawing.Point(108, 0);
            labGrid2.Name = "labGrid2";
            labGrid2.Size = new System.Drawing.Size(100, 40);
            labGrid2.TabIndex = 5;
            labGrid2.Text = "销售商品";
            labGrid2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPos16
            // 
            labelPos16.Dock = System.Windows.Forms.DockStyle.Left;
            labelPos16.Location = new System.Drawing.Point(100, 0);
            labelPos16.Name = "labelPos16";
            labelPos16.Size = new System.Drawing.Size(8, 40);
            labelPos16.TabIndex = 6;
            // 
            // labGrid1
            // 
            labGrid1.BackColor = System.Drawing.Color.DarkGray;
            labGrid1.Dock = System.Windows.Forms.DockStyle.Left;
            labGrid1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labGrid1.ForeColor = System.Drawing.Color.White;
            labGrid1.Location = new System.Drawing.Point(0, 0);
            labGrid1.Name = "labGrid1";
            labGrid1.Size = new System.Drawing.Size(100, 40);
            labGrid1.TabIndex = 4;
            labGrid1.Text = "流水号";
            labGrid1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelPos6
            // 
            panelPos6.BackColor = Color.Gainsboro;
            panelPos6.BorderColor = Color.Empty;
            panelPos6.BorderVisible = true;
            panelPos6.Controls.Add(this.ChkByBillTime);
            panelPos6.Controls.Add(this.ChkByBuisnessDate);
            panelPos6.Controls.Add(this.EndDateOfDay);
            panelPos6.Controls.Add(this.labelPos8);
            panelPos6.Controls.Add(this.DateOfDay);
            panelPos6.Location = new System.Drawing.Point(16, 49);
            panelPos6.Name = "panelPos6";
            panelPos6.Size = new System.Drawing.Size(902, 56);
            panelPos6.TabIndex = 26;
            // 
            // ChkByBillTime
            // 
            ChkByBillTime.AutoSize = true;
            ChkByBillTime.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            ChkByBillTime.ForeColor = System.Drawing.Color.Gray;
            ChkByBillTime.Location = new System.Drawing.Point(625, 18);
            ChkByBillTime.Name = "ChkByBillTime";
            ChkByBillTime.Size = new System.Drawing.Size(112, 20);
            ChkByBillTime.TabIndex = 21;
            ChkByBillTime.Text = "按单据时间";
            ChkByBillTime.UseVisualStyleBackColor = true;
            ChkByBillTime.CheckedChanged += new System.EventHandler(this.OnBillTimeChecked);
            // 
            // ChkByBuisnessDate
            // 
            ChkByBuisnessDate.AutoSize = true;
            ChkByBuisnessDate.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            ChkByBuisnessDate.ForeColor = System.Drawing.Color.Gray;
            ChkByBuisnessDate.Location = new System.Drawing.Point(510, 17);
            ChkByBuisnessDate.Name = "ChkByBuisnessDate";
            ChkByBuisnessDate.Size = new System.Drawing.Size(112, 20);
            ChkByBuisnessDate.TabIndex = 20;
            ChkByBuisnessDate.Text = "按业务时间";
            ChkByBuisnessDate.UseVisualStyleBackColor = true;
            ChkByBuisnessDate.CheckedChanged += new System.EventHandler(this.OnBuisnessChecked);
            // 
            // EndDateOfDay
            // 
            EndDateOfDay.CustomFormat = "yyyy-MM-dd HH:mm";
            EndDateOfDay.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            EndDateOfDay.Format = DateTimePickerFormat.Custom;
            EndDateOfDay.Location = new System.Drawing.Point(287, 11);
            EndDateOfDay.Name = "EndDateOfDay";
            EndDateOfDay.ShowUpDown = true;
            EndDateOfDay .Size = new System.Drawing.Size(215, 35);
            EndDateOfDay.TabIndex = 19;
            EndDateOfDay.CloseUp += new System.EventHandler(this.EndDateOfDay_CloseUp);
            EndDateOfDay.ValueChanged += new System.EventHandler(this.EndDateOfDay_ValueChanged);
            // 
            // labelPos8
            // 
            labelPos8.BackColor = System.Drawing.Color.Transparent;
            labelPos8.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            labelPos8.ForeColor = System.Drawing.Color.DimGray;
            labelPos8.Location = new System.Drawing.Point(247, 18);
            labelPos8.Name = "labelPos8";
            labelPos8.Size = new System.Drawing.Size(32, 24);
            labelPos8.TabIndex = 18;
            labelPos8.Text = "至";
            labelPos8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DateOfDay
            // 
            DateOfDay.CustomFormat = "yyyy-MM-dd HH:mm";
            DateOfDay.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            DateOfDay.Format = DateTimePickerFormat.Custom;
            DateOfDay.Location = new System.Drawing.Point(26, 11);
            DateOfDay.Name = "DateOfDay";
            DateOfDay.ShowUpDown = true;
            DateOfDay.Size = new System.Drawing.Size(218, 35);
            DateOfDay.TabIndex = 17;
            DateOfDay.CloseUp += new System.EventHandler(this.DateOfDay_CloseUp);
            DateOfDay.ValueChanged += new System.EventHandler(this.DateOfDay_ValueChanged);
            // 
            // DayBanalcesDetails
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(934, 749);
            CloseBoxSize = new System.Drawing.Size(40, 20);
            Controls.Add(panelPos3);
            Controls.Add(panelPos2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DayBanalcesDetails";
            ShowIcon = false;
            ShowInTaskbar = false;
            ShowTitle = true;
            StartPosition = FormStartPosition.CenterScreen;
            Shown += new System.EventHandler(this.DayBanalcesDetails_Load);
            KeyDown += new System.Windows.Forms.KeyEventHandler(this.DayBanalcesDetails_KeyDown);
            panelPos3.ResumeLayout(false);
            panelPos3.PerformLayout();
            panelPos2.ResumeLayout(false);
            panelPos2.PerformLayout();
            panelPos1.ResumeLayout(false);
            panelPos1.PerformLayout();
            panelPos4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridPtype)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridCharge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridCoupon)).EndInit();
            panelPos5.ResumeLayout(false);
            panelPos6.ResumeLayout(false);
            panelPos6.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
