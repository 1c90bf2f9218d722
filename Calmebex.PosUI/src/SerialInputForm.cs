/*
 * A dialog reads one serial number for a product row in the retail form's grid, checks it, and
 * adds it to that row. Confirming, by button or by Enter after an online check, rejects blank
 * input and serials already present in any row. It then needs a current grid row and a product
 * that PtypeManager accepts, and asks the GoodsnumberDataService for the serial's details. The
 * reply must match the row, and the match is stricter when SysDataCache.serialrelation is set. On
 * success the serial is appended to the row, whose quantity and totals change by one, or by minus
 * one for a buyback.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LitJson;
using Calmebex.AppUtils;
using Calmebex.PosModel.Selector;
using Calmebex.PosBLL;
using Calmebex.PosUI.Touch.VKeyBoard;
using Calmebex.PosUI.Properties;

namespace Calmebex.PosUI
{
    public partial class SerialInputForm : Calmebex.PosSkin.SkinForm
    {
        /// <summary>
        /// pid and pfullname describe the product the dialog was opened for, while retail is the
        /// owning form whose dgvMain grid this dialog reads and edits directly.
        /// </summary>
        string pid = "";
        string pfullname = "";
        RetailForm retail = null;

        public SerialInputForm(string _pid, string _pfullname, RetailForm _retail)
        {
            InitializeComponent();
            pid = _pid;
            retail = _retail;
            pfullname = _pfullname;
            lblpfullname.Text = string.Format("商    品：{0}", _pfullname);
            lblstock.Text = string.Format("仓    库：{0}", PosConfigInfo.KFullName);

            UIHelper.UICtrl.InitOkCancelClickedBg(BtnConfirm, btnCancel);
            // txb_Serial is passed to VkManager.Bind both as the only listed control and as the
            // target control.
            VkManager.Bind(this, new List<Control>() { txb_Serial }, txb_Serial);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SerialInputForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 查找序列号是否已经存在
        /// </summary>
        /// <param name="serial"></param>
        /// <returns></returns>
        private bool ContainsSerial(string serial)
        {
            // Every row is scanned, not just the current one, so a serial can appear once per
            // sale. A serial cell holds several serials joined by the separator character, and
            // case is ignored, so "ab1" matches "AB1".
            for (int i = 0; i < retail.dgvMain.Rows.Count; i++)
            {
                string s = (retail.dgvMain.Rows[i].Cells["serial"].Value??"").ToString();
                string[] serials = s.Split('я');
                foreach (string sr in serials)
                {
                    if (sr.ToLower() == serial.ToLower())
                        return true;
                }
            }
            return false;
        }

        private void txb_Serial_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter submits, and nothing is sent when RetailUIUtils.CheckConnectInternet
            // returns false.
            if (Keys.Return != e.KeyCode)
                return;
                
            bool validQH = RetailUIUtils.CheckConnectInternet();
            if (!validQH)
                return;

            BtnConfirm_Click(BtnConfirm, new EventArgs());
        }

        private void BtnConfirm_Click(object sender, EventArgs e)
        {
            // Input is trimmed, and blank input returns without any message.
            string serial = txb_Serial.Text.Trim();
            if (string.IsNullOrEmpty(serial))
                return;
            if (ContainsSerial(serial))
            {
                MessageBoxForm.ExtMessageBox.Show(string.Format("该序列号【{0}】已经录入", serial),"序列号录入提示");
                txb_Serial.ResetText();
                return;
            }
            // The target row is the grid's current row, while the product check below uses pid
            // from the constructor.
            DataGridViewCell cell = retail.dgvMain.CurrentCell;
            if (cell == null || cell.RowIndex < 0)
            {
                MessageBoxForm.ExtMessageBox.Show("请将光标定位到需要扫入序列号行","序列号录入提示");
                txb_Serial.ResetText();
                return;
            }
            int rowIndex = cell.RowIndex;
            bool validpid= PtypeManager.IfPtypeSerial(pid);
            if (!validpid)
            {
                MessageBoxForm.ExtMessageBox.Show(string.Format("光标定位行商品【{0}】不是序列号商品!", pfullname), "序列号录入提示");
                txb_Serial.ResetText();
                return;
            }
            JsonData jd = new JsonData();
            jd["database"] = MasterFormManager.DataBase;
            jd["serial"] = serial;
            jd["kid"] = PosConfigInfo.KID;
            // isbackbill is 1 when the sale is a serial buyback and 0 otherwise.
            jd["isbackbill"] = retail.IsSerialBuyBack() ? 1 : 0;
            jd["posid"] = PosConfigInfo.ID;
            var result = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
            {
                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.GoodsnumberDataService.ajax/GetSerialPtypeInfo", MasterFormManager.ServiceUrl),
                MethodParams = jd,
                Timeout=30000
            });
            if (!result.Status)
            {
                MessageBox.Show("联网失败！");
            }
            //没有序列号返回数据
            if (string.IsNullOrEmpty(result.Value) || result.Value.ToLower() == "null")
            {
                txb_Serial.ResetText();
                return;
            }
            // The reply is parsed into SerialInfo, and a reply of type "error" is shown with the
            // server's message.
            SerialInfo si = JsonUtils<SerialInfo>.FromJson(result.Value);
            if (si == null || string.IsNullOrEmpty(serial))
                return;
            if (si.type=="error")
            {
                MessageBoxForm.ExtMessageBox.Show(si.message, "序列号录入提示");
                txb_Serial.ResetText();
                return;
            }

            DataGridViewRow dgvr = retail.dgvMain.Rows[rowIndex];
            string producedate = (dgvr.Cells["producedate"].Value??"").ToString();
            int itemid = Convert.ToInt32(dgvr.Cells["itemid"].Value ?? "0");
            string validdate = (dgvr.Cells["validdate"].Value??"").ToString();
            string goodsnumber = (dgvr.Cells["goodsnumber"].Value ?? "").ToString();
            decimal costprice = DigitUtils.ToPrice(dgvr.Cells["goodscostprice"].Value ?? "0");
            // Without serialrelation, only the product id must match. With it, itemid,
            // producedate, validdate and goodsnumber must also equal the row's values, with null
            // reply fields read as empty. Under ItemCost the cost price must match as well.
            if (!SysDataCache.serialrelation)
            {
                if (si.pid.ToString() != pid)
                {
                    MessageBoxForm.ExtMessageBox.Show("您所录入的序列号与当前行商品不一致，请确认后再试！", "序列号录入提示");
                    txb_Serial.ResetText();
                    return;
                }
                
            }
            else 
            {
                if ((si.pid.ToString() != pid)
                    || (si.itemid != itemid)
                    || ((si.producedate??"") != producedate)
                    || ((si.validdate??"") != validdate)
                    || ((si.goodsnumber ?? "") != goodsnumber)
                    || (SysDataCache.costway == Calmebex.Enums.CostWay.ItemCost
                    && DigitUtils.ToPrice(si.costprice) != costprice))
                {
                    MessageBoxForm.ExtMessageBox.Show("您所录入的序列号与当前行商品不一致，请确认后再试！", "序列号录入提示");
                    txb_Serial.ResetText();
                    return;
                }
            }
          
            // signal makes a buyback count downward, so one scan moves qty by -1 instead of +1.
            decimal signal = retail.IsSerialBuyBack() ? -1 : 1;
                // For the first serial on a row, qty is reset to 0 unless the row uses an exchange
                // coupon or the state is OrderNoPaper. The increment below then makes qty equal
                // the serial count: 0 becomes 1, or -1 for a buyback.
                if (string.IsNullOrEmpty((dgvr.Cells["serial"].Value ?? "").ToString()))
                {
                    dgvr.Cells["serial"].Value = si.serial;
                    if (!Coupon.CouponUtility.IsRowUsedExchangeCoupon(dgvr,retail))
                    {
                        if (RetailVar.RetailCurrState != Calmebex.Enums.RetailState.OrderNoPaper)
                            dgvr.Cells["qty"].Value=DigitUtils.ToQty(0);
                    }
                    
                }
                else
                    dgvr.Cells["serial"].Value = dgvr.Cells["serial"].Value + "я" + si.serial;

                // Rows under an exchange coupon and OrderNoPaper orders keep their quantity, and
                // only their serial list grows.
                if (RetailVar.RetailCurrState != Calmebex.Enums.RetailState.OrderNoPaper
                    && !Coupon.CouponUtility.IsRowUsedExchangeCoupon(dgvr, retail))
                {
                    decimal num = DigitUtils.ToQty(Convert.ToDecimal(dgvr.Cells["qty"].Value) + (signal * 1));
                    dgvr.Cells["qty"].Value = num;
                    decimal retailprice = DigitUtils.ToPrice(Convert.ToDecimal(dgvr.Cells["retailprice"].Value ?? "0"));
                    decimal price = DigitUtils.ToPrice(Convert.ToDecimal(dgvr.Cells["price"].Value ?? "0"));
                    // Totals are recomputed from the new quantity: retailprice 10.00 and qty 2
                    // give retailtotal 20.00, and total uses price the same way.
                    dgvr.Cells["retailtotal"].Value = DigitUtils.ToTotal(retailprice * num);
                    dgvr.Cells["total"].Value = DigitUtils.ToTotal(price * num);
                }
            // The box is cleared and the dialog stays open, so several serials can be scanned one
            // after another.
            txb_Serial.ResetText();
        }
    }
}
