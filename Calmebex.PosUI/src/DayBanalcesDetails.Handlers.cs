using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    	/// <summary>
	/// Description of DayBanalcesDetails.
	/// </summary>
	public partial class DayBanalcesDetails : Calmebex.PosSkin.SkinForm
	{
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnExport_Click(object sender, EventArgs e)
        {
            // All four grids go into a single export, which runs if any one of them holds rows.
            DataGridView[] dgvList = new DataGridView[] { dgNo, dataGridPtype, GridCharge, GridCoupon };

            bool IsHaveData = false;
            foreach (DataGridView item in dgvList)
            {
                if (item.Rows.Count > 0)
                {
                    IsHaveData = true;
                    break;
                }
            }

            if (IsHaveData)
            {
                UIHelper.ExcelHelper.SaveAs(dgvList);
            }
            else
            {
                Calmebex.MessageBoxForm.ExtMessageBox.Show("没有需要导出的POS数据！", "系统提醒", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Formats cells by DataPropertyName. It only handles DataGridViewPos grids and leaves null
        /// values unchanged.
        /// </summary>
        void DoNumberCellFormatter(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridViewPos gridView = sender as DataGridViewPos;
            if (gridView == null)
                return;
            if (e.Value == null)
                return;
            // Columns in this list are always shown as totals and are never masked, even when
            // HideDayBalanceTotal is set.
            List<string> money = new List<string>() { "CashMoneyTotal", "totalinmoney", "VipCode", "Bank", "preferencemoney", "changemoney", "dealbtype", "Alipay", "WxPay", "JFPay", "Coupon", "SaveInCzMoney" };
            decimal value;
            // Text that fails to parse leaves value at 0, so a matched column shows a formatted
            // zero.
            decimal.TryParse(e.Value.ToString(), out value);
            if (money.Contains(gridView.Columns[e.ColumnIndex].DataPropertyName))
            {
                e.Value = Calmebex.PosBLL.DigitUtils.ToTotalText(value);
            }
            else if (gridView.Columns[e.ColumnIndex].DataPropertyName == "ptypeTotal")
            {
                // Only this product total and the two price columns are masked; discount and qty
                // are always shown.
                e.Value = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : PosBLL.DigitUtils.ToTotalText(value);
            }
            else if (gridView.Columns[e.ColumnIndex].DataPropertyName == "retailprice" || gridView.Columns[e.ColumnIndex].DataPropertyName == "price")
            {
                e.Value = PosBLL.PosComSysdataCache.HideDayBalanceTotal ?"*****": PosBLL.DigitUtils.ToPriceText(value);
            }
            else if (gridView.Columns[e.ColumnIndex].DataPropertyName == "discount")
            {
                e.Value = PosBLL.DigitUtils.ToDiscountText(value);
            }
            else if (gridView.Columns[e.ColumnIndex].DataPropertyName == "qty")
            {
                e.Value = PosBLL.DigitUtils.ToQtyText(value);
            }
        }

        private void OnBuisnessChecked(object sender, EventArgs e)
        {
            // The two checkboxes stay opposite. The second handler sets this box to the value it
            // already holds, which raises no further event.
            ChkByBillTime.Checked = !ChkByBuisnessDate.Checked;
        }

        private void OnBillTimeChecked(object sender, EventArgs e)
        {
            ChkByBuisnessDate.Checked = !ChkByBillTime.Checked;
        }

		void btnCannel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

        public delegate void updateDG(DataTable dt);

        /// <summary>
        /// Sums the payment columns of three tables into labels. Invoke runs each assignment on the
        /// UI thread and waits for it, so this can be called from a worker thread.
        /// </summary>
        public void VipStatisticalData(DataTable dt, DataTable dt2, DataTable dt3)
        {
            decimal vchargemoney = 0; decimal vcheckoutmoney = 0; decimal vwxtotal = 0; decimal vjftotal = 0;
            decimal valipaytotal = 0; decimal vallinpaytotal = 0; decimal vbanktotal = 0; decimal vpremoney = 0;
            decimal dealbtype = 0; decimal cashtotal = 0; decimal changemoney = 0; decimal couponmoney = 0;
            decimal CustomPay1Money = 0, CustomPay2Money = 0;
            if (dt != null)
            {
                foreach (DataRow rows in dt.Rows)
                {
                    // decimal.Parse throws on an empty or non-numeric cell in dt and dt2, and it
                    // reads numbers using the current culture.
                    vchargemoney += decimal.Parse(rows["vchargemoney"].ToString());
                    vcheckoutmoney += decimal.Parse(rows["vcheckoutmoney"].ToString());
                    vwxtotal += decimal.Parse(rows["vwxtotal"].ToString());
                    vallinpaytotal += decimal.Parse(rows["vallinpaytotal"].ToString());
                    valipaytotal += decimal.Parse(rows["valipaytotal"].ToString());
                    vbanktotal += decimal.Parse(rows["vbanktotal"].ToString());
                    vpremoney += decimal.Parse(rows["vpremoney"].ToString());
                    cashtotal += decimal.Parse(rows["vcashtotal"].ToString());
                    changemoney += decimal.Parse(rows["vchangemoney"].ToString());
                    CustomPay1Money += decimal.Parse(rows["CustomPay1Money"].ToString());
                    CustomPay2Money += decimal.Parse(rows["CustomPay2Money"].ToString());
                }
            }
            if (dt2 != null)
            {
                foreach (DataRow F in dt2.Rows)
                {
                    vpremoney += decimal.Parse(F["preferencemoney"].ToString());
                    vbanktotal += decimal.Parse(F["bank"].ToString());
                    valipaytotal += decimal.Parse(F["alipay"].ToString());
                    vwxtotal += decimal.Parse(F["wxpay"].ToString());
                    vallinpaytotal += decimal.Parse(F["allinpay"].ToString());
                    vjftotal += decimal.Parse(F["jfpay"].ToString());
                    dealbtype += decimal.Parse(F["dealbtype"].ToString());
                    cashtotal += decimal.Parse(F["CashMoneyTotal"].ToString());
                    changemoney += decimal.Parse(F["changemoney"].ToString());
                    CustomPay1Money += decimal.Parse(F["CustomPay1Money"].ToString());
                    CustomPay2Money += decimal.Parse(F["CustomPay2Money"].ToString());
                }
            }
            if (dt3 != null)
            {
                //优惠券   
                foreach (DataRow M in dt3.Rows)
                {
                    vpremoney += decimal.Parse(M["cpremoney"].ToString());
                    vbanktotal += decimal.Parse(M["cbanktotal"].ToString());
                    valipaytotal += decimal.Parse(M["calipaytotal"].ToString());
                    vwxtotal += decimal.Parse(M["cwxtotal"].ToString());
                    vallinpaytotal += decimal.Parse(M["callinpaymoney"].ToString());
                    cashtotal += decimal.Parse(M["ccashtotal"].ToString());
                    changemoney += decimal.Parse(M["cchangemoney"].ToString());
                    couponmoney += decimal.Parse(M["couponmoney"].ToString());
                    // Only in the coupon table do empty CustomPay cells count as 0.
                    CustomPay1Money += string.IsNullOrEmpty(M["CustomPay1"].ToString()) ? 0 : decimal.Parse(M["CustomPay1"].ToString());
                    CustomPay2Money += string.IsNullOrEmpty(M["CustomPay2"].ToString()) ? 0 : decimal.Parse(M["CustomPay2"].ToString());
                }
            }
            // Each label shows ***** when hidden, blank when the sum is 0, and the sum otherwise.
            this.Invoke(new MethodInvoker(() => tbCZtotal.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : (vchargemoney == 0 ? "" : vchargemoney.ToString())));
            this.Invoke(new MethodInvoker(() => textBoxPos1.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : (vcheckoutmoney == 0 ? "" : vcheckoutmoney.ToString())));
            this.Invoke(new MethodInvoker(() => sumWxpayMoney.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****": (vwxtotal == 0 ? "" : vwxtotal.ToString())));
            this.Invoke(new MethodInvoker(() => sumOneCardMoney.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****":(CustomPay1Money == 0 ? "" : CustomPay1Money.ToString())));
            this.Invoke(new MethodInvoker(() => sumCampusCardMoney.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" :(CustomPay2Money == 0 ? "" : CustomPay2Money.ToString())));
            this.Invoke(new MethodInvoker(() => sumAllInPayMoney.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" :(vallinpaytotal == 0 ? "" :vallinpaytotal.ToString())));
            this.Invoke(new MethodInvoker(() => sumJFPayMoney.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : (vjftotal == 0 ? "" : vjftotal.ToString())));
            this.Invoke(new MethodInvoker(() => sumAlipayMoney.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : (valipaytotal == 0 ? "": valipaytotal.ToString())));
            this.Invoke(new MethodInvoker(() => SumBankTotal.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : (vbanktotal == 0 ? "": vbanktotal.ToString())));
            // Preference money and change are never masked.
            this.Invoke(new MethodInvoker(() => sumPreferenceMoney.Text = vpremoney==0?"": vpremoney.ToString()));
            this.Invoke(new MethodInvoker(() => SumCashTotal.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : (cashtotal == 0 ? "" : cashtotal.ToString())));
            this.Invoke(new MethodInvoker(() => SumChangeMoney.Text = (changemoney == 0 ? "" : changemoney.ToString())));
            // The amount is sumTotalMoney minus sumPreferenceMoney, for example 1000 − 50 = 950,
            // and a difference of 0 shows blank. It reads sumPreferenceMoney as set by the Invoke
            // above, so that order must stay. The masked branch skips parsing.
            this.Invoke(new MethodInvoker(() => sumTotalInMoney.Text =
                PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" :
                (Convert.ToDecimal(sumTotalMoney.Text == "" ? "0" : sumTotalMoney.Text) -
                Convert.ToDecimal(sumPreferenceMoney.Text == "" ? "0" : sumPreferenceMoney.Text) == 0
                ? "" : (Convert.ToDecimal(sumTotalMoney.Text == "" ? "0" : sumTotalMoney.Text) -
                Convert.ToDecimal(sumPreferenceMoney.Text == "" ? "0" : sumPreferenceMoney.Text)).ToString()
                )));//销售合计(in合计)
        }
      
        private void LblGridCharge_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// This writes to the same labels as VipStatisticalData, so whichever runs last decides
        /// what is shown.
        /// </summary>
        void GridCoupon_SummaryValueChanged(object sender, SummaryValueEventArgs e)
        {
            // A zero summary shows blank, the same as in VipStatisticalData.
            string sumTotalValue = (e.SummaryTotalValue == 0) ? "" : e.SummaryTotalValue.ToString();
            switch (e.SummaryColumnsName)
            {
                case "couponmoney":
                    sumCouponOutMoney.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumTotalValue;
                    break;
                case "ccashtotal":
                    SumCashTotal.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumTotalValue;
                    break;
                case "cbanktotal":
                    SumBankTotal.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumTotalValue;
                    break;
                // This column is deliberately ignored; the preference label is filled only from
                // the vpremoney summary.
                case "cprefrencemoney":
                    break;
                // Change money is not masked, which matches VipStatisticalData.
                case "cchangemoney":
                    SumChangeMoney.Text = sumTotalValue;
                    break;
                case "calipaytotal":
                    sumAlipayMoney.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumTotalValue;
                    break;
                case "CustomPay1Money":
                    sumOneCardMoney.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumTotalValue;
                    break;
                case "CustomPay2Money":
                    sumCampusCardMoney.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumTotalValue;
                    break;
                case "cwxtotal":
                    sumWxpayMoney.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumTotalValue;
                    break;
                case "callinpaymoney":
                    sumAllInPayMoney.Text = PosBLL.PosComSysdataCache.HideDayBalanceTotal ? "*****" : sumTotalValue;
                    break;
                case "vpremoney":
                    sumPreferenceMoney.Text = sumTotalValue;
                    break;
            }
        }
	}
}
