/*
 * Runs the retail form's stock, goods-transfer, warehouse and customer switching, deposit and
 * delivery-report functions, each reached by name through the form's function table. Most actions
 * first pass a permission gate: the operator's own permission from Limit.HasLimit, or else an
 * AuthorityForm in which someone who holds that permission approves. If both fail, the action
 * returns without doing anything. Switching warehouse writes PosConfigInfo.KID and KFullName, and
 * switching customer writes RetailVar.BID, so later bills read these values. The report actions
 * open PtypeDeliveryStatForm modally with a title and field names.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosUI.UIHelper;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 销售界面的库存、寄存、配送功能
    /// </summary>
    public partial class RetailForm
    {
        /// <summary>
        /// 库存查询
        /// </summary>
        partial void Do_btnstockquery()
        {
            // The using block disposes the dialog once ShowDialog returns, so every press builds a
            // new query form.
            using (StockQueryFrm frm = new StockQueryFrm(this))
                frm.ShowDialog();
        }

        /// <summary>
        /// 调货申请：选中的商品行在本仓库库存不足时为它发起调货；没有选中行时输入商品再申请
        /// </summary>
        partial void Do_TransferGoods()
        {
            DataGridViewRow row = dgvMain.CurrentRow;
            // With no current grid row there is no goods to check, so the query dialog opens with
            // 0 and an empty string and the goods are entered there.
            if (row == null)
            {
                using (StockQueryFrm frm = new StockQueryFrm(0, string.Empty, this))
                    frm.ShowDialog();
                return;
            }
            // 库存按基本单位：数量×单位换算率
            decimal qty = Convert.ToDecimal(row.Cells["qty"].Value) * Convert.ToDecimal(row.Cells["unitrate"].Value);
            string usercode = Convert.ToString(row.Cells["usercode"].Value);
            // The quantity passed is in base units, e.g. a row of 2 in a unit with rate 12 checks
            // 24. When stock covers it, only the tip changes and no transfer is raised.
            if (StockQueryForTransfer.CheckEditGoodsCountIsEnough(qty, usercode, this))
            {
                SetLblTip("当前商品'" + usercode + "'库存充足，不需要调货！");
                return;
            }
            StockQueryForTransfer.TransferGoods(qty, usercode, this);
        }

        /// <summary>
        /// 切换仓库：之后的单据按选中的仓库出库
        /// </summary>
        partial void Do_SwitchStock()
        {
            // The same gate is used by the deposit actions below: having the permission skips the
            // dialog, and without it the AuthorityForm must return OK.
            if (!Limit.HasLimit(OperatorLimit.LIMIT_POS_CHANGESTOCK) && !Authority(OperatorLimit.LIMIT_POS_CHANGESTOCK)) return;
            using (KtypeSelector selector = new KtypeSelector(this))
            {
                // Cancelling the selector leaves the current warehouse unchanged.
                if (selector.ShowDialog() != DialogResult.OK) return;
                // The selector returns semicolon-joined lists, and only the first entry is used,
                // e.g. "3;5" sets KID to 3. The name list is cut the same way so the two stay
                // paired.
                PosConfigInfo.KID = Convert.ToInt32(selector.ktypeidlist.ToString().Split(';')[0]);
                PosConfigInfo.KFullName = selector.kfullnamelist.ToString().Split(';')[0];
            }
            SetLblTip("当前仓库：" + PosConfigInfo.KFullName);
        }

        /// <summary>
        /// 切换客户：本单的往来单位
        /// </summary>
        partial void Do_SwitchKh()
        {
            // The feature switch is tested before the permission, so no authorisation prompt
            // appears when customers are disabled.
            if (!PosConfigInfo.enablebtype)
            {
                SetLblTip("没有启用往来单位功能，不能切换客户！");
                return;
            }
            if (!Limit.HasLimit(OperatorLimit.LIMIT_POS_CHANGECUSTOMER) && !Authority(OperatorLimit.LIMIT_POS_CHANGECUSTOMER)) return;
            using (BtypeSelector selector = new BtypeSelector())
            {
                if (selector.ShowDialog() != DialogResult.OK) return;
                // Only the id is stored; the name appears in the tip and is not kept.
                RetailVar.BID = selector.BID;
                SetLblTip("当前客户：" + selector.BFullName);
            }
        }

        /// <summary>
        /// 寄存
        /// </summary>
        partial void Do_btnDeposit()
        {
            if (!Limit.HasLimit(OperatorLimit.LIMIT_POS_DEPOSIT) && !Authority(OperatorLimit.LIMIT_POS_DEPOSIT)) return;
            DoDepositBill.ShowDepositBill();
        }

        /// <summary>
        /// 寄存取货
        /// </summary>
        partial void Do_btnDepositGet()
        {
            if (!Limit.HasLimit(OperatorLimit.LIMIT_POS_DEPOSITMILKRUN) && !Authority(OperatorLimit.LIMIT_POS_DEPOSITMILKRUN)) return;
            DoDepositBill.ShowPickUpBill();
        }

        /// <summary>
        /// 寄存查询
        /// </summary>
        partial void Do_btnDepositSearch()
        {
            if (!Limit.HasLimit(OperatorLimit.LIMIT_POS_DEPOSITQUERY) && !Authority(OperatorLimit.LIMIT_POS_DEPOSITQUERY)) return;
            DoDepositBill.ShowDepositSearch();
        }

        /// <summary>
        /// 要货申请单：本仓库的要货与配送数量
        /// </summary>
        partial void Do_btnDeliveryApplyQuery()
        {
            // Same report form as the delivery statistics, given the title "要货申请单" and the request
            // and delivery quantity fields.
            using (PtypeDeliveryStatForm frm = new PtypeDeliveryStatForm("要货申请单", "UserCode", "fullname", "unit", "ApplyQty", "DeliveryQty"))
                frm.ShowDialog();
        }

        /// <summary>
        /// 门店配送验收：配送到本仓库的商品的验收、退货和在途数量
        /// </summary>
        partial void Do_btnDeliveryCheckQuery()
        {
            // Adds check, return and in-transit quantity fields after the delivered quantity.
            using (PtypeDeliveryStatForm frm = new PtypeDeliveryStatForm("门店配送验收", "UserCode", "fullname", "unit", "DeliveryQty", "CheckQty", "BackQty", "OnWayQty"))
                frm.ShowDialog();
        }

        /// <summary>
        /// 商品配送统计
        /// </summary>
        partial void Do_btnPtypeDeliveryStat()
        {
            // Built with no arguments, unlike the two reports above.
            using (PtypeDeliveryStatForm frm = new PtypeDeliveryStatForm())
                frm.ShowDialog();
        }
    }
}
