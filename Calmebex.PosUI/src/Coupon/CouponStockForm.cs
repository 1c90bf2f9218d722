/*
 * Sells coupons for cash, or takes sold coupons back for a cash refund, depending on isBackBill.
 * That flag also sets the title, the money label, the bill-code series and the sign of every saved
 * amount. btnAdd_Click asks CouponWebService for the coupons behind a code and puts each one that
 * passes its checks into the grid; only the Price column there can be edited. btnOk_Click checks
 * the cash, has the server generate the bill, builds a CouponBillIndex with one detail per row and
 * one cash line, and saves it through CouponManager. After a save the form starts a new bill and
 * stays open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel.Coupon;
using Calmebex.PosSkin;
using Calmebex.PosUI.Touch.VKeyBoard;
using ZalneVio.Controls;

namespace Calmebex.PosUI.Coupon
{
    /// <summary>
    /// 优惠券出库（售出券，收现金）/ 优惠券退库（收回券，退现金）。
    /// 录入券号或发券单号查出券，保存为本地优惠券单据（Coupon_BillIndex_Pos）。
    /// </summary>
    public class CouponStockForm : SkinForm
    {
        private LabelPos lblBillCode;
        private LabelPos labelPos1;
        private TextBoxPos txtCouponCode;
        private ButtonPos btnAdd;
        private ButtonPos btnDelete;
        private DataGridViewPos dgvCoupon;
        private LabelPos lblTotal;
        private LabelPos labelPos2;
        private TextBoxPos txtCashMoney;
        private LabelPos labelPos3;
        private TextBoxPos txtComment;
        private LabelPos lblTip;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;

        /// <summary>
        /// true 退库，false 出库
        /// </summary>
        private bool isBackBill;

        /// <summary>
        /// columns and headers are paired by index. InitializeComponent makes one grid column per
        /// entry, leaves only Price editable and hides CouponType, which is still read when saving.
        /// </summary>
        private static readonly string[] columns = { "CouponCode", "couponname", "CouponType", "CouponValue", "Price", "InvalidDate", "remark" };
        private static readonly string[] headers = { "券编码", "券名称", "券类型", "券面值", "金额", "失效日期", "备注" };

        public CouponStockForm(bool isBackBill)
        {
            InitializeComponent();
            this.isBackBill = isBackBill;
            this.Text = isBackBill ? "优惠券退库" : "优惠券出库";
            labelPos2.Text = isBackBill ? "退款金额：" : "收款金额：";
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            VkManager.Bind(this, new List<Control> { txtCouponCode, txtCashMoney, txtComment }, txtCouponCode);
            NewBill();
        }

        /// <summary>
        /// 新单：取单号，清空明细
        /// </summary>
        private void NewBill()
        {
            // The bill code lives only in this label behind its prefix. btnOk_Click strips the
            // same prefix to get the code back, so the two strings must match.
            lblBillCode.Text = "单据编号：" + CouponManager.GetCouponBillCode(isBackBill);
            dgvCoupon.Rows.Clear();
            txtCouponCode.Text = "";
            txtCashMoney.Text = "";
            txtComment.Text = "";
            RefreshTotal();
            this.ActiveControl = txtCouponCode;
        }

        /// <summary>
        /// Sums Price over all rows, with a null cell counting as 0, then rounds through
        /// DigitUtils.ToTotal. Rows of 10.00, 0.00 and 5.50 give 15.50.
        /// </summary>
        private decimal GetTotal()
        {
            decimal total = 0;
            foreach (DataGridViewRow row in dgvCoupon.Rows)
                total += Convert.ToDecimal(row.Cells["Price"].Value ?? "0");
            return DigitUtils.ToTotal(total);
        }

        private void RefreshTotal()
        {
            lblTotal.Text = string.Format("合计：{0}张  金额：{1}", dgvCoupon.Rows.Count, GetTotal().ToString("0.00"));
        }

        /// <summary>
        /// 按券号或发券单号查券，加入明细
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The tip is cleared once per click and each rejection overwrites it. Only the last
            // rejection stays visible, while the accepted coupons are still added.
            lblTip.Text = "";
            string code = txtCouponCode.Text.Trim();
            if (code == "")
                return;
            // One code may return several coupons. Null means not found or offline; an empty list
            // adds nothing.
            List<CouponCodeInfo> list = CouponWebService.GetCodeInfoes(code);
            if (list == null)
            {
                lblTip.Text = "优惠券不存在或联网失败！";
                return;
            }
            foreach (CouponCodeInfo info in list)
            {
                // Duplicates are checked against all rows, including those added earlier in this
                // same loop.
                if (Exists(info.code))
                {
                    lblTip.Text = string.Format("优惠券【{0}】已录入！", info.code);
                    continue;
                }
                if (info.couponstate != 0)
                {
                    lblTip.Text = string.Format("优惠券【{0}】已使用！", info.code);
                    continue;
                }
                // 出库只收没有售出的券，退库只收已售出的券：本机的优惠券单据和服务器（isOutBackBill 1 出库、2 退库）都要认可
                if (CouponManager.IsCouponOut(info.code) != isBackBill || CouponWebService.GetCodeInfo(info.code, isBackBill ? 2 : 1) == null)
                {
                    lblTip.Text = string.Format(isBackBill ? "优惠券【{0}】未出库！" : "优惠券【{0}】已出库！", info.code);
                    continue;
                }
                int index = dgvCoupon.Rows.Add();
                DataGridViewRow row = dgvCoupon.Rows[index];
                row.Cells["CouponCode"].Value = info.code;
                row.Cells["couponname"].Value = info.couponname;
                row.Cells["CouponType"].Value = info.coupontype;
                row.Cells["CouponValue"].Value = info.couponvalue;
                // 代金券按面值，其他券金额默认为0，可修改
                row.Cells["Price"].Value = DigitUtils.ToTotal(info.coupontype == CouponUtility.CashCoupon ? info.couponvalue : 0);
                row.Cells["InvalidDate"].Value = info.invaliddate;
                row.Cells["remark"].Value = info.remark;
            }
            // The input is cleared even when every coupon was rejected.
            txtCouponCode.Text = "";
            RefreshTotal();
        }

        private bool Exists(string code)
        {
            foreach (DataGridViewRow row in dgvCoupon.Rows)
                if (Convert.ToString(row.Cells["CouponCode"].Value) == code)
                    return true;
            return false;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvCoupon.CurrentRow == null)
                return;
            dgvCoupon.Rows.Remove(dgvCoupon.CurrentRow);
            RefreshTotal();
        }

        private void dgvCoupon_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = dgvCoupon.Rows[e.RowIndex].Cells[e.ColumnIndex];
            decimal price;
            // Price text that is not a number, or is negative, becomes 0; any other value is
            // rounded by DigitUtils.ToTotal. So "abc" and "-3" both end as 0.
            cell.Value = DigitUtils.ToTotal(decimal.TryParse(Convert.ToString(cell.Value), out price) && price >= 0 ? price : 0);
            RefreshTotal();
        }

        /// <summary>
        /// 保存单据
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            lblTip.Text = "";
            if (dgvCoupon.Rows.Count == 0)
            {
                lblTip.Text = "请先录入优惠券！";
                return;
            }
            decimal total = GetTotal();
            // cash starts equal to total, so a blank cash box means exact payment and a
            // ChangeMoney of 0. A take-back bill never reads the box.
            decimal cash = total;
            if (!isBackBill && txtCashMoney.Text.Trim() != "")
            {
                // Example: a total of 35.00 with cash 50 gives ChangeMoney 15.00. Cash of 30, or
                // text that is not a number, is refused before anything is generated.
                if (!decimal.TryParse(txtCashMoney.Text.Trim(), out cash) || cash < total)
                {
                    lblTip.Text = "收款金额不能小于合计金额！";
                    txtCashMoney.Focus();
                    return;
                }
                cash = DigitUtils.ToTotal(cash);
            }
            // The server bill is generated before the local save. On failure the grid and inputs
            // are kept.
            bool generated = isBackBill ? CouponWebService.GenarateCouponBackBill() : CouponWebService.GenarateCouponOutBill();
            if (!generated)
            {
                lblTip.Text = "生成优惠券单据失败！";
                return;
            }

            // A 20.00 take-back saves TotalInMoney -20.00 and a cash line of -20.00, while
            // ChangeMoney stays cash - total = 0.
            int sign = isBackBill ? -1 : 1;
            CouponBillIndex bill = new CouponBillIndex
            {
                BillCode = lblBillCode.Text.Replace("单据编号：", ""),
                BillType = isBackBill ? 426 : 424,
                IsBackBill = isBackBill,
                BtypeId = PosConfigInfo.BID.ToString(),
                KtypeId = PosConfigInfo.KID.ToString(),
                PosId = PosConfigInfo.ID,
                EID = UserInfo.EID,
                Comment = txtComment.Text.Trim(),
                TotalInMoney = sign * total,
                ChangeMoney = cash - total,
                OutDetails = new List<CouponBillOutDetail>(),
                BackDetails = new List<CouponBillBackDetail>(),
                MulAccounts = new List<CouponBillMulAccount>
                {
                    new CouponBillMulAccount { PaySTyle = PayStyle.Cash, StyleName = EnumDescription.GetFieldText(PayStyle.Cash), Money = sign * cash, ATypeID = PosConfigInfo.CashID }
                }
            };
            // Each row becomes one detail with quantity 1, and both Price and Total set to the
            // row's price. Discount carries the face value for discount coupons and 1 for other
            // types.
            foreach (DataGridViewRow row in dgvCoupon.Rows)
            {
                int type = Convert.ToInt32(row.Cells["CouponType"].Value);
                decimal value = Convert.ToDecimal(row.Cells["CouponValue"].Value);
                decimal price = Convert.ToDecimal(row.Cells["Price"].Value);
                if (isBackBill)
                    bill.BackDetails.Add(new CouponBillBackDetail { CouponCode = Convert.ToString(row.Cells["CouponCode"].Value), CouponType = type, CouponValue = value, Discount = type == CouponUtility.DiscountCoupon ? value : 1, Qty = 1, Price = price, Total = price, Comment = bill.Comment });
                else
                {
                    // An invalid date that is empty or does not parse is saved as
                    // DateTime.MaxValue.
                    DateTime invalid;
                    bill.OutDetails.Add(new CouponBillOutDetail
                    {
                        CouponCode = Convert.ToString(row.Cells["CouponCode"].Value), CouponType = type, CouponValue = value, Discount = type == CouponUtility.DiscountCoupon ? value : 1,
                        Qty = 1, Price = price, Total = price, OutDate = DateTime.Now,
                        InvalidDate = DateTime.TryParse(Convert.ToString(row.Cells["InvalidDate"].Value), out invalid) ? invalid : DateTime.MaxValue, Comment = bill.Comment
                    });
                }
            }
            if (!CouponManager.SaveCouponBill(bill))
            {
                lblTip.Text = "保存优惠券单据失败！";
                return;
            }
            ExtMessageBox.Show(isBackBill ? string.Format("退库成功，退款{0}元", total.ToString("0.00"))
                : string.Format("出库成功，找零{0}元", bill.ChangeMoney.ToString("0.00")));
            // Fetches a fresh bill code and clears the grid and inputs for the next bill.
            NewBill();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enter adds coupons only while the code box has focus; saving needs the button.
        /// </summary>
        private void CouponStockForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
            else if (e.KeyCode == Keys.Enter && txtCouponCode.Focused)
                btnAdd_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.lblBillCode = new LabelPos();
            this.labelPos1 = new LabelPos();
            this.txtCouponCode = new TextBoxPos();
            this.btnAdd = new ButtonPos();
            this.btnDelete = new ButtonPos();
            this.dgvCoupon = new DataGridViewPos();
            this.lblTotal = new LabelPos();
            this.labelPos2 = new LabelPos();
            this.txtCashMoney = new TextBoxPos();
            this.labelPos3 = new LabelPos();
            this.txtComment = new TextBoxPos();
            this.lblTip = new LabelPos();
            this.btnOk = new ButtonPos();
            this.btnCancel = new ButtonPos();
            ((System.ComponentModel.ISupportInitialize)this.dgvCoupon).BeginInit();
            this.SuspendLayout();
            System.Drawing.Font font = new System.Drawing.Font("宋体", 12F);
            // 
            // lblBillCode
            // 
            this.lblBillCode.AutoSize = true;
            this.lblBillCode.Font = font;
            this.lblBillCode.Location = new System.Drawing.Point(15, 40);
            this.lblBillCode.Name = "lblBillCode";
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = font;
            this.labelPos1.Location = new System.Drawing.Point(15, 75);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Text = "券号/发券单号：";
            // 
            // txtCouponCode
            // 
            this.txtCouponCode.Font = font;
            this.txtCouponCode.Location = new System.Drawing.Point(150, 71);
            this.txtCouponCode.Name = "txtCouponCode";
            this.txtCouponCode.Size = new System.Drawing.Size(220, 26);
            this.txtCouponCode.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(385, 67);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 34);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "添 加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(485, 67);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 34);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删 除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // dgvCoupon
            // 
            this.dgvCoupon.AllowUserToAddRows = false;
            this.dgvCoupon.AllowUserToDeleteRows = false;
            this.dgvCoupon.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgvCoupon.Location = new System.Drawing.Point(15, 110);
            this.dgvCoupon.MultiSelect = false;
            this.dgvCoupon.Name = "dgvCoupon";
            this.dgvCoupon.RowHeadersVisible = false;
            this.dgvCoupon.RowTemplate.Height = 30;
            this.dgvCoupon.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvCoupon.Size = new System.Drawing.Size(740, 280);
            this.dgvCoupon.TabIndex = 3;
            for (int i = 0; i < columns.Length; i++)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.Name = columns[i];
                col.HeaderText = headers[i];
                col.ReadOnly = columns[i] != "Price";
                col.Visible = columns[i] != "CouponType";
                this.dgvCoupon.Columns.Add(col);
            }
            this.dgvCoupon.CellEndEdit += new DataGridViewCellEventHandler(this.dgvCoupon_CellEndEdit);
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = font;
            this.lblTotal.Location = new System.Drawing.Point(15, 400);
            this.lblTotal.Name = "lblTotal";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Font = font;
            this.labelPos2.Location = new System.Drawing.Point(15, 435);
            this.labelPos2.Name = "labelPos2";
            // 
            // txtCashMoney
            // 
            this.txtCashMoney.Font = font;
            this.txtCashMoney.Location = new System.Drawing.Point(110, 431);
            this.txtCashMoney.Name = "txtCashMoney";
            this.txtCashMoney.Size = new System.Drawing.Size(150, 26);
            this.txtCashMoney.TabIndex = 4;
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Font = font;
            this.labelPos3.Location = new System.Drawing.Point(280, 435);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Text = "备注：";
            // 
            // txtComment
            // 
            this.txtComment.Font = font;
            this.txtComment.Location = new System.Drawing.Point(335, 431);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(420, 26);
            this.txtComment.TabIndex = 5;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(15, 475);
            this.lblTip.Name = "lblTip";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(505, 500);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(120, 40);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "保  存";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(635, 500);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 40);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消<ESC>";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // CouponStockForm
            // 
            this.ClientSize = new System.Drawing.Size(770, 555);
            this.Controls.AddRange(new Control[] { this.lblBillCode, this.labelPos1, this.txtCouponCode, this.btnAdd, this.btnDelete, this.dgvCoupon,
                this.lblTotal, this.labelPos2, this.txtCashMoney, this.labelPos3, this.txtComment, this.lblTip, this.btnOk, this.btnCancel });
            this.KeyPreview = true;
            this.Name = "CouponStockForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.KeyDown += new KeyEventHandler(this.CouponStockForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)this.dgvCoupon).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
