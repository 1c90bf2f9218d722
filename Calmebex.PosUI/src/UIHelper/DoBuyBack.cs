/*
 * Starts a return on the retail screen. BuyBack checks state and permissions, then asks for the
 * return type and the original receipt. A return without a receipt enters return state with an
 * empty grid. Otherwise LoadBill loads the original bill's unreturned quantities as negative rows.
 * StartBuyBack sets the shared RetailVar return state and fetches a new flow number. Retail is set
 * on each BuyBack call and used by the private methods after it.
 */
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 退货：按原单退货（原小票整张退回，退款不含原单抹零）、按小票退货（原小票载入后可减少数量、删去不退的商品）、
    /// 无小票退货（录入退货商品）。进入退货状态后由【结算】（DoBalance.Balance → BuyBackBalanceForm）退款。
    /// </summary>
    static class DoBuyBack
    {
        private static RetailForm Retail;

        /// <summary>
        /// 原小票号（无小票退货为空）
        /// </summary>
        public static string code { get; set; }

        /// <summary>
        /// 【退货】：空单时选择退货方式并载入原小票；退货状态下没有商品时再按一次退出退货
        /// </summary>
        internal static void BuyBack(RetailForm retail)
        {
            Retail = retail;
            // Pressing Return again while in return state with no rows leaves return mode.
            if (RetailVar.RetailCurrState == RetailState.BuyBack && Retail.dgvMain.Rows.Count == 0)
            {
                Retail.NewBill();
                Retail.lblTip.Text = "已退出退货";
                return;
            }
            // A return can only start from an empty bill.
            if (RetailVar.RetailCurrState != RetailState.Empty || Retail.dgvMain.Rows.Count > 0)
            {
                Retail.lblTip.Text = "当前状态下【退货】功能无效，请先完成当前交易！";
                return;
            }
            // Without the right, Retail.Authority is asked; if it returns false, nothing happens.
            if (!Limit.HasLimit(OperatorLimit.LIMIT_NPOS_BACKBILL) && !Retail.Authority(OperatorLimit.LIMIT_NPOS_BACKBILL))
                return;
            BuyBackSteps type;
            string billCode;
            using (BuyBackTypeForm form = new BuyBackTypeForm())
            {
                if (form.ShowDialog(Retail) != DialogResult.OK)
                    return;
                type = form.BuyBackType;
                billCode = form.BillCode;
            }
            // Each return type needs its own right: whole bill (BuyBackForBill), by receipt
            // (BuyBackForMJ) or without a receipt.
            OperatorLimit limit = type == BuyBackSteps.BuyBackForBill ? OperatorLimit.LIMIT_POS_ALLBILLRETURN
                : type == BuyBackSteps.BuyBackForMJ ? OperatorLimit.LIMIT_POS_PARTBILLRETURN : OperatorLimit.LIMIT_POS_UNBILLRETURN;
            if (!Limit.HasLimit(limit) && !Retail.Authority(limit))
                return;

            // Without a receipt there is no bill to load, and the original bill id is cleared.
            if (type == BuyBackSteps.BuyBackForKC)
            {
                code = string.Empty;
                RetailVar.backBillNumberID = 0;
                StartBuyBack(type);
                Retail.PreMoney = DigitUtils.ToTotalText(0m);
                Retail.lblTip.Text = "无小票退货：请录入退货商品，再按【结算】退款";
                return;
            }
            LoadBill(type, billCode);
        }

        /// <summary>
        /// 载入原小票：明细未退的数量、金额取负数（未退数量记在 oldqty，退货数量不能超过它），原单的会员卡、客户、优惠券一并带出
        /// </summary>
        private static void LoadBill(BuyBackSteps type, string billCode)
        {
            BillIndex bill = TranQueryManager.GetBillInfo(billCode);
            if (bill == null || bill.PosBillNumberID <= 0)
            {
                Retail.lblTip.Text = string.Format("原小票【{0}】不存在！", billCode);
                return;
            }
            if (bill.BillType != (int)BillType.Retail)
            {
                Retail.lblTip.Text = string.Format("【{0}】不是销售小票，不能退货！", billCode);
                return;
            }
            // 只载入还没有退的数量（BackQty 为以前的退货已退的数量），全部退完的小票不能再退
            bill.details.RemoveAll(d => d.Qty == d.BackQty);
            if (bill.details.Count == 0)
            {
                Retail.lblTip.Text = string.Format("原小票【{0}】已全部退货！", billCode);
                return;
            }
            foreach (BillDetail detail in bill.details)
            {
                // Amounts are prorated by the unreturned share: Qty 4, BackQty 1 and Total 100
                // give left = 3 and Total = 75.
                decimal left = detail.Qty - detail.BackQty;
                detail.Total = DigitUtils.ToTotal(detail.Total * left / detail.Qty);
                detail.RetailTotal = DigitUtils.ToTotal(detail.RetailTotal * left / detail.Qty);
                detail.Qty = left;
            }
            // If RetailVar.GetVipSuccess is false after the header data is applied, loading stops
            // before any detail rows are added.
            DoFormData.doMainData(bill);
            if (!RetailVar.GetVipSuccess)
                return;
            DoFormData.doDetailData(bill.details);
            foreach (DataGridViewRow row in Retail.dgvMain.Rows)
            {
                decimal qty = DigitUtils.ToQty(row.Cells["qty"].Value);
                // Quantities and totals become negative for the return, and oldqty takes the same
                // negative quantity.
                row.Cells["qty"].Value = -qty;
                row.Cells["oldqty"].Value = -qty;
                row.Cells["total"].Value = -DigitUtils.ToTotal(row.Cells["total"].Value);
                row.Cells["retailtotal"].Value = -DigitUtils.ToTotal(row.Cells["retailtotal"].Value);
            }
            code = bill.BillCode;
            // These tie the return to the original bill.
            RetailVar.backBillNumberID = bill.PosBillNumberID;
            RetailVar.BID = bill.BID;
            StartBuyBack(type);
            // Cash and change are reset so nothing from an earlier sale is carried over.
            Retail.CashMoney.Text = DigitUtils.ToTotalText(0m);
            Retail.ChangeMoney = DigitUtils.ToTotalText(0m);
            if (type == BuyBackSteps.BuyBackForBill)
            {
                // 原单抹零不退：退款 = 退货金额 - 原单抹零
                Retail.PreMoney = DigitUtils.ToTotalText(-bill.PreMoney);
                Retail.lblTip.Text = string.Format("按原单退货：原小票【{0}】，请按【结算】退款", bill.BillCode);
            }
            else
            {
                Retail.PreMoney = DigitUtils.ToTotalText(0m);
                // Partial returns deduct no rounding-off, so its labels are hidden.
                Retail.lbMoling.Visible = Retail.lbmolingshow.Visible = false;
                Retail.lblTip.Text = string.Format("按小票退货：原小票【{0}】，可修改退货数量或删除不退的商品，再按【结算】退款", bill.BillCode);
            }
            Retail.DoChangeGrid();
        }

        /// <summary>
        /// 进入退货状态：新单号，单据类型为退货
        /// </summary>
        private static void StartBuyBack(BuyBackSteps type)
        {
            // The bill id is reset to 0 before the return starts.
            RetailVar.posBillNumberID = 0;
            RetailVar.BillType = BillType.Backoff;
            RetailVar.BuyBackType = type;
            RetailVar.SetRetailCurrState(RetailState.BuyBack);
            try
            {
                Retail.BillCode.Text = Calmebex.PosBLL.PosFlowNoConfig.GetPosFlowNo();
            }
            catch (System.Exception ex)
            {
                // 没有下载流水号设置时，保存单据时再取
                Calmebex.AppUtils.Logging.Log.Error("取流水号失败", ex);
                Retail.BillCode.Text = string.Empty;
            }
        }
    }
}
