/*
 * Implements the selling actions of the retail screen on the dgvMain grid: adding goods by code or
 * lookup, quantity changes, delete and correction, price changes and discounts, merging lines,
 * salesperson, serials, gifts, remarks, held bills and transaction lookup. Most actions check
 * RetailVar.RetailCurrState and, where needed, an operator limit with Authority as fallback. They
 * then edit grid cells directly or through EditBillClass, DoBalance and Calculator. Most edits end
 * in AfterGridEdit, so bill money is recalculated from the changed cells. Quantity edits reuse the
 * 修改数量 state: callers set it and put a value in txbInput, EditBillClass.EditGoodsCount consumes
 * it, and a state left unchanged signals a rejected value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI.UIHelper;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售界面的销售功能：录入商品、改数量、删除、更正、改价、折扣、合计、业务员、序列号、赠送、备注、挂单、交易查询
    /// </summary>
    public partial class RetailForm
    {
        #region 录入商品

        /// <summary>
        /// 按编码/条码（含称重条码）录入商品：找到一个直接加入单据，找到多个时弹出商品选择列表
        /// </summary>
        /// <returns>是否加入了商品</returns>
        internal bool AddGoodsByCode(string code)
        {
            // Null becomes empty and whitespace is trimmed; an empty code adds nothing and leaves
            // the tip unchanged.
            code = (code ?? string.Empty).Trim();
            if (code.Length == 0) return false;
            using (PtypeSelector selector = new PtypeSelector())
            {
                // BingGrid loads the matches for the code into cellCollection; with zero matches
                // the method stops here with a tip.
                selector.BingGrid(code);
                if (selector.cellCollection.Count == 0)
                {
                    lblTip.Text = string.Format("没有找到商品【{0}】", code);
                    return false;
                }
                // Exactly one match is added without showing the dialog; with several matches the
                // cashier must confirm in the dialog, and cancelling adds nothing and keeps the
                // input text.
                if (selector.cellCollection.Count > 1 && selector.ShowDialog(this) != DialogResult.OK)
                    return false;
                AddPtypeRows(selector);
            }
            // The input box is cleared only after a successful add.
            ClearInputText();
            return true;
        }

        /// <summary>
        /// 把商品选择列表选中的商品加入单据，数量1（退货状态为-1），称重条码取条码里的数量和金额
        /// </summary>
        internal void AddPtypeRows(PtypeSelector selector)
        {
            // Each entry in cellCollection becomes one new grid row; index and fullname end up
            // holding the last row added, which is selected afterwards and named in the tip.
            if (selector.cellCollection.Count == 0) return;
            int index = -1;
            string fullname = string.Empty;
            List<DataGridViewRow> added = new List<DataGridViewRow>();
            foreach (DataGridViewCellCollection cells in selector.cellCollection)
            {
                decimal retailprice = DigitUtils.ToPrice(cells["RetailPrice"].Value);
                decimal qty = 1;
                decimal total = retailprice;
                // Scale barcode example: elecQty 0.5, elecPrice 20, elecTotal 10 gives qty 0.5,
                // price 20, total 10. With elecQty 0 and elecTotal 10 it gives qty 1, price 10,
                // total 10. The total always comes from the barcode and is not recomputed as qty ×
                // price.
                if (selector.isElecCode)
                {
                    // 条码里有重量时取重量和单价，只有金额时按1件、单价为金额
                    if (selector.elecQty > 0)
                    {
                        qty = DigitUtils.ToQty(selector.elecQty);
                        retailprice = selector.elecPrice;
                    }
                    else
                        retailprice = selector.elecTotal;
                    total = selector.elecTotal;
                }
                // In BuyBack state quantity and total are negated, so return lines carry negative
                // qty and amount while the unit price stays positive.
                if (RetailVar.RetailCurrState == RetailState.BuyBack)
                {
                    qty = -qty;
                    total = -total;
                }
                // The selector's bound data row is used only for tax, because that column may be
                // absent; without it the tax is 0.
                DataRowView source = cells[0].OwningRow.DataBoundItem as DataRowView;
                index = dgvMain.Rows.Add();
                DataGridViewRow row = dgvMain.Rows[index];
                // Numeric cells go through CellNumber, so null, DBNull or empty become 0; text
                // cells turn null into an empty string.
                row.Cells["pid"].Value = (int)CellNumber(cells["PId"].Value);
                row.Cells["usercode"].Value = (cells["UserCode"].Value ?? string.Empty).ToString();
                row.Cells["fullname"].Value = fullname = (cells["FullName"].Value ?? string.Empty).ToString();
                row.Cells["name"].Value = (cells["name"].Value ?? string.Empty).ToString();
                row.Cells["standard"].Value = (cells["Standard"].Value ?? string.Empty).ToString();
                row.Cells["type"].Value = (cells["type"].Value ?? string.Empty).ToString();
                row.Cells["tax"].Value = source != null && source.Row.Table.Columns.Contains("tax") ? DigitUtils.ToTax(source["tax"]) : 0m;
                row.Cells["unitid"].Value = (int)CellNumber(cells["UnitsId"].Value);
                row.Cells["unitname"].Value = (cells["UnitName"].Value ?? string.Empty).ToString();
                row.Cells["unitrate"].Value = CellNumber(cells["UnitRate"].Value);
                row.Cells["barcode"].Value = (cells["EntryCode"].Value ?? string.Empty).ToString();
                row.Cells["ifserial"].Value = (int)CellNumber(cells["ifserial"].Value);
                row.Cells["isservice"].Value = (int)CellNumber(cells["isservice"].Value);
                row.Cells["iscombinationproduct"].Value = (int)CellNumber(cells["iscombinationproduct"].Value);
                row.Cells["ifusegoodsnum"].Value = (int)CellNumber(cells["ifusegoodsnum"].Value);
                // Retail price and actual price start equal with discount 1, which lets the later
                // price actions derive a discount from retailprice.
                row.Cells["retailprice"].Value = retailprice;
                row.Cells["price"].Value = retailprice;
                row.Cells["discount"].Value = DigitUtils.ToDiscount(1m);
                row.Cells["qty"].Value = qty;
                row.Cells["retailtotal"].Value = DigitUtils.ToTotal(total);
                row.Cells["total"].Value = DigitUtils.ToTotal(total);
                // The remaining columns get neutral defaults; state 0 and isgift 0 make the row
                // pass IsPriceRow, so it can be repriced or discounted.
                row.Cells["state"].Value = 0;
                row.Cells["itemid"].Value = 0;
                row.Cells["itemname"].Value = string.Empty;
                row.Cells["iscombined"].Value = 0;
                row.Cells["isgift"].Value = 0;
                row.Cells["promotype"].Value = 0;
                row.Cells["showpromoname"].Value = "无";
                row.Cells["serial"].Value = string.Empty;
                row.Cells["goodsnumber"].Value = string.Empty;
                row.Cells["producedate"].Value = string.Empty;
                row.Cells["validdate"].Value = string.Empty;
                row.Cells["goodscostprice"].Value = 0m;
                row.Cells["billcomment"].Value = string.Empty;
                row.Cells["couponcode"].Value = string.Empty;
                row.Cells["pricesource"].Value = string.Empty;
                // New rows take the salesperson last picked in Do_btnSaleManUpdate; SetRowSaleMan
                // leaves the cells empty when none has been picked.
                SetRowSaleMan(row, LastSelectedSaleMan);
                added.Add(row);
            }
            //单据上有会员卡时，新录入的商品同样取会员价
            if (RetailVar.VipCardTypeId > 0)
                DoBalance.GetVipPrice(added);
            // The first item moves an Empty bill to Write; other states, such as BuyBack, are
            // kept.
            if (RetailVar.RetailCurrState == RetailState.Empty)
                RetailVar.SetRetailCurrState(RetailState.Write);
            // Row numbering is refreshed before the last added row is selected and the money
            // recalculated.
            EditBillClass.UpdateMainFormGridRowIndex();
            SelectGridRow(index);
            AfterGridEdit();
            lblTip.Text = string.Format("{0} 已录入", fullname);
        }

        private static decimal CellNumber(object value)
        {
            // Converts a grid cell value to decimal, with null, DBNull and empty text as 0; any
            // other text that is not a number makes Convert.ToDecimal throw.
            return value == null || value == DBNull.Value || value.ToString().Length == 0 ? 0m : Convert.ToDecimal(value);
        }

        /// <summary>
        /// 商品查询：弹出商品选择列表，选中的商品加入单据
        /// </summary>
        partial void Do_buttonQueryPtype()
        {
            // Lookup works only in Empty, Write or BuyBack state; in BuyBack the picked goods are
            // added as negative return lines by AddPtypeRows.
            if (RetailVar.RetailCurrState != RetailState.Empty && RetailVar.RetailCurrState != RetailState.Write
                && RetailVar.RetailCurrState != RetailState.BuyBack)
            {
                lblTip.Text = "当前状态下【商品查询】功能无效！";
                return;
            }
            using (PtypeSelector selector = new PtypeSelector())
            {
                // Unlike AddGoodsByCode, the dialog is always shown and the input box is not
                // cleared.
                if (selector.ShowDialog(this) != DialogResult.OK) return;
                AddPtypeRows(selector);
            }
        }

        /// <summary>
        /// 编码条码：在编码条码录入和商品编码录入之间切换，保存到本机设置
        /// </summary>
        partial void Do_btnInputCodeExchange()
        {
            // Toggles between the two InputCodeType values and saves the choice as its int value
            // through CommonUtils.
            RetailVar.inputCodeType = RetailVar.inputCodeType == InputCodeType.BarCode ? InputCodeType.UserCode : InputCodeType.BarCode;
            CommonUtils.SaveBarcodeInputType((int)RetailVar.inputCodeType);
            ShowInputCodeType();
            lblTip.Text = RetailVar.inputCodeType == InputCodeType.BarCode ? "已切换到编码条码录入" : "已切换到商品编码录入";
        }

        /// <summary>
        /// 按本机设置恢复录入方式（没有设置时为编码条码录入）
        /// </summary>
        internal void InitInputCodeType()
        {
            // Any stored value other than UserCode, including one never saved, falls back to
            // BarCode.
            RetailVar.inputCodeType = CommonUtils.GetBarcodeInputType() == (int)InputCodeType.UserCode ? InputCodeType.UserCode : InputCodeType.BarCode;
            ShowInputCodeType();
        }

        private void ShowInputCodeType()
        {
            lblInputCodeType.Text = RetailVar.inputCodeType == InputCodeType.BarCode ? "编码条码" : "商品编码";
        }

        #endregion

        #region 数量、删除、更正

        /// <summary>
        /// 零售界面回车时先调用：修改数量、更正状态下的回车在这里处理
        /// </summary>
        /// <returns>回车已处理</returns>
        internal bool DoSellEnter()
        {
            // Any other state returns false, so the caller handles Enter as normal goods input.
            if (RetailVar.RetailCurrState == RetailState.修改数量)
            {
                EditBillClass.EditGoodsCount();
                // EditGoodsCount leaves the state unchanged when it rejects the quantity, so the
                // input caption is reset only after it has moved on.
                if (RetailVar.RetailCurrState != RetailState.修改数量)
                    SetInputDisplay("商品编码：");
            }
            else if (RetailVar.RetailCurrState == RetailState.选中已经添加的商品)
            {
                // Comparing the row count before and after shows whether the correction appended a
                // reversal row; if it did, the last row is completed from the row being corrected,
                // RetailVar.modifyRow.
                int count = dgvMain.Rows.Count;
                EditBillClass.DoEditDataAfterEnterCount();
                if (dgvMain.Rows.Count > count)
                    FillReversalRow(dgvMain.Rows[dgvMain.Rows.Count - 1], RetailVar.modifyRow);
            }
            else
                return false;
            AfterGridEdit();
            return true;
        }

        /// <summary>
        /// 更正生成的冲减行只带了数量、价格等列，其余列（赠品标记、商品编号、业务员、批次等）取原行的，
        /// 结算检查和保存时每行都有这些值；序列号不带过去
        /// </summary>
        private void FillReversalRow(DataGridViewRow row, DataGridViewRow source)
        {
            foreach (DataGridViewColumn column in dgvMain.Columns)
            {
                // Only empty cells are filled, so the reversal row's own qty, price and amounts
                // stay as they are; serial, oldserial and id are never copied.
                if (row.Cells[column.Index].Value != null || column.Name == "serial" || column.Name == "oldserial" || column.Name == "id")
                    continue;
                row.Cells[column.Index].Value = source.Cells[column.Index].Value;
            }
            EditBillClass.UpdateMainFormGridRowIndex();
            // The tip shows the negated row quantity, so a reversal row of -2 reads as corrected
            // by 2.
            lblTip.Text = string.Format("{0} 已更正{1}", row.Cells["fullname"].Value, DigitUtils.ToQtyText(-DigitUtils.ToQty(row.Cells["qty"].Value)));
        }

        /// <summary>
        /// 数量：进入修改数量状态，输入数量回车后修改当前行（EditBillClass.EditGoodsCount）
        /// </summary>
        partial void Do_btnQty()
        {
            if (!CanEditQty()) return;
            // PreviousSteps keeps the current Steps, so Esc in Do_ToolCancel or a rejected value
            // in ChangeQtyBy can restore it.
            RetailVar.PreviousSteps = RetailVar.Steps;
            RetailVar.SetRetailCurrState(RetailState.修改数量);
            ClearInputText();
            SetInputDisplay("数量：");
            SetLblTip("请输入数量，按回车确认");
            txbInput.Focus();
        }

        /// <summary>
        /// 双击明细行：修改该行数量
        /// </summary>
        partial void Do_dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header have RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
                Do_btnQty();
        }

        /// <summary>
        /// Ctrl++ 当前行数量加一
        /// </summary>
        partial void Do_AddQty()
        {
            ChangeQtyBy(1);
        }

        /// <summary>
        /// Ctrl+- 当前行数量减一
        /// </summary>
        partial void Do_SubQty()
        {
            ChangeQtyBy(-1);
        }

        /// <summary>
        /// 当前行数量加减，经修改数量的检查（EditBillClass.EditGoodsCount），退货行按绝对值加减
        /// </summary>
        private void ChangeQtyBy(decimal step)
        {
            if (!CanEditQty()) return;
            // Works on the absolute quantity: for a return line of -3, a step of +1 passes 4 as if
            // typed. A result of 0 or less, such as 1 minus 1, is refused before the state
            // changes.
            decimal qty = Math.Abs(DigitUtils.ToQty(dgvMain.CurrentRow.Cells["qty"].Value)) + step;
            if (qty <= 0)
            {
                lblTip.Text = "数量不能小于1！";
                return;
            }
            RetailVar.PreviousSteps = RetailVar.Steps;
            RetailVar.SetRetailCurrState(RetailState.修改数量);
            // The new quantity goes through txbInput, so EditGoodsCount applies the same checks as
            // to typed input.
            txbInput.Text = qty.ToString();
            EditBillClass.EditGoodsCount();
            // 没有通过检查时仍在修改数量状态，回到原来的状态
            if (RetailVar.RetailCurrState == RetailState.修改数量)
            {
                RetailVar.SetRetailCurrState(RetailVar.PreviousState);
                RetailVar.Steps = RetailVar.PreviousSteps;
                ClearInputText();
            }
            AfterGridEdit();
        }

        /// <summary>
        /// 可以修改当前行数量：销售或退货状态，有当前行，且不是删除、更正生成的冲减行
        /// </summary>
        private bool CanEditQty()
        {
            if (RetailVar.RetailCurrState != RetailState.Write && RetailVar.RetailCurrState != RetailState.BuyBack)
            {
                lblTip.Text = "当前状态下【数量】功能无效！";
                return false;
            }
            DataGridViewRow row = dgvMain.CurrentRow;
            if (row == null)
            {
                lblTip.Text = "没有可以修改数量的商品";
                return false;
            }
            // An empty state counts as an ordinary line; any non-empty state is passed to
            // EditBillClass.CheckAllowToChangeQty to decide.
            string state = (row.Cells["state"].Value ?? string.Empty).ToString();
            if (state.Length > 0 && !EditBillClass.CheckAllowToChangeQty(state))
            {
                lblTip.Text = "该商品已被删除或更正，不能修改数量";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 删除当前商品
        /// </summary>
        partial void Do_btnChange()
        {
            // The delete permission is asked only when there is a current row; without one,
            // ModifyGoodsRightNow is called directly.
            if (dgvMain.CurrentRow != null && !Limit.HasLimit(OperatorLimit.LIMIT_POS_DELETEDPTYPE) && !Authority(OperatorLimit.LIMIT_POS_DELETEDPTYPE))
                return;
            EditBillClass.ModifyGoodsRightNow();
        }

        /// <summary>
        /// 更正：进入选择商品状态，选中行、输入更正数量回车后生成冲减行（EditBillClass.DoEditDataAfterEnterCount）；再按一次取消
        /// </summary>
        partial void Do_UpdateP()
        {
            // ModifyGoods switches correction on or off; the prompt is set only when it leaves the
            // state at 选中已经添加的商品.
            EditBillClass.ModifyGoods();
            if (RetailVar.RetailCurrState == RetailState.选中已经添加的商品)
            {
                SetInputDisplay("更正数量：");
                SetLblTip("请选择要更正的商品，输入更正数量，按回车确认");
                txbInput.Focus();
            }
        }

        /// <summary>
        /// 返回（Esc）：退出修改数量、更正、交易查询、出入款金额录入，其它状态清空输入框
        /// </summary>
        partial void Do_ToolCancel()
        {
            switch (RetailVar.RetailCurrState)
            {
                case RetailState.修改数量:
                    // Quantity entry restores the state and step count saved when it began.
                    RetailVar.SetRetailCurrState(RetailVar.PreviousState);
                    RetailVar.Steps = RetailVar.PreviousSteps;
                    SetInputDisplay("商品编码：");
                    break;
                case RetailState.选中已经添加的商品:
                    // Correction always returns to Write, whatever the state before it.
                    RetailVar.SetRetailCurrState(RetailState.Write);
                    SetInputDisplay("商品编码：");
                    break;
                case RetailState.QuerySale:
                    // Leaving transaction lookup starts a new empty bill and does not restore the
                    // bill that was there before.
                    NewBill();
                    break;
                case RetailState.ReceiptMoney:
                case RetailState.Paid:
                    RefreshUI();
                    break;
            }
            // Every state, including the ones not listed, ends with the input box cleared.
            ClearInputText();
        }

        #endregion

        #region 改价、折扣、合计

        /// <summary>
        /// 手工改价：输入当前商品的单价
        /// </summary>
        partial void Do_ManulDiscountCalac()
        {
            // State and row checks come before the permission prompt, so Authority is not asked
            // for a row that could not be repriced.
            DataGridViewRow row = GetPriceRow("改价");
            if (row == null) return;
            if (!Limit.HasLimit(OperatorLimit.LIMIT_NPOS_CHANGEPRICE) && !Authority(OperatorLimit.LIMIT_NPOS_CHANGEPRICE))
                return;
            decimal price;
            // The dialog is prefilled with the current price and validated by
            // DoBalance.IsPriceNumeric; cancelling or bad input changes nothing.
            if (!InputDecimal("手工改价", "单价：", DigitUtils.ToPriceText(DigitUtils.ToPrice(row.Cells["price"].Value)), DoBalance.IsPriceNumeric, out price))
                return;
            decimal retailprice = DigitUtils.ToPrice(row.Cells["retailprice"].Value);
            // The discount is derived from the list price: retail 20 and new price 15 give 0.75. A
            // zero retail price gives 1 to avoid dividing by zero.
            decimal discount = retailprice == 0 ? 1m : price / retailprice;
            // Price rules are checked on the rounded price, and a refusal leaves the row
            // unchanged.
            if (!CheckPriceRule(row, DigitUtils.ToPrice(price))) return;
            SetRowPrice(row, price, discount);
            AfterGridEdit();
            lblTip.Text = string.Format("{0} 单价改为{1}", row.Cells["fullname"].Value, DigitUtils.ToPriceText(DigitUtils.ToPrice(price)));
        }

        /// <summary>
        /// 单项折扣：输入当前商品的折扣（0~1），单价=原价×折扣
        /// </summary>
        partial void Do_btnSingleDiscount()
        {
            DataGridViewRow row = GetPriceRow("单项折扣");
            if (row == null) return;
            if (!Limit.HasLimit(OperatorLimit.LIMIT_NPOS_INDIVIDUALDISCOUNT) && !Authority(OperatorLimit.LIMIT_NPOS_INDIVIDUALDISCOUNT))
                return;
            decimal discount;
            if (!InputDiscount("单项折扣", out discount)) return;
            // The new price is retail price × discount, rounded, so 19.90 × 0.8 gives 15.92; the
            // row's previous discount is replaced, not compounded.
            decimal price = DigitUtils.ToPrice(DigitUtils.ToPrice(row.Cells["retailprice"].Value) * discount);
            if (!CheckPriceRule(row, price)) return;
            SetRowPrice(row, price, discount);
            AfterGridEdit();
            lblTip.Text = string.Format("{0} 折扣为{1}", row.Cells["fullname"].Value, DigitUtils.ToDiscountText(DigitUtils.ToDiscount(discount)));
        }

        /// <summary>
        /// 整单折扣：输入折扣（0~1），单据里每个商品在现有折扣上再打折
        /// </summary>
        partial void Do_btnBillDiscount()
        {
            List<DataGridViewRow> rows = GetBillPriceRows("整单折扣");
            if (rows == null) return;
            if (!Limit.HasLimit(OperatorLimit.LIMIT_NPOS_ALLBILLDISCOUNT) && !Authority(OperatorLimit.LIMIT_NPOS_ALLBILLDISCOUNT))
                return;
            decimal discount;
            if (!InputDiscount("整单折扣", out discount)) return;
            decimal[] prices = new decimal[rows.Count];
            decimal[] discounts = new decimal[rows.Count];
            // Discounts compound on each row's current one: a row at 0.9 with a bill discount of
            // 0.8 gets 0.72 and price retail × 0.72. Every row is checked before any is written,
            // so one refused row leaves the whole bill unchanged.
            for (int i = 0; i < rows.Count; i++)
            {
                discounts[i] = DigitUtils.ToDiscount(rows[i].Cells["discount"].Value) * discount;
                prices[i] = DigitUtils.ToPrice(DigitUtils.ToPrice(rows[i].Cells["retailprice"].Value) * discounts[i]);
                if (!CheckPriceRule(rows[i], prices[i])) return;
            }
            for (int i = 0; i < rows.Count; i++)
                SetRowPrice(rows[i], prices[i], discounts[i]);
            AfterGridEdit();
            lblTip.Text = string.Format("整单折扣{0}", DigitUtils.ToDiscountText(DigitUtils.ToDiscount(discount)));
        }

        /// <summary>
        /// 整单折让：输入折让金额，按金额比例分摊到单据里的商品，尾差记在最后一个商品上
        /// </summary>
        partial void Do_btnBillTotal()
        {
            List<DataGridViewRow> rows = GetBillPriceRows("整单折让");
            if (rows == null) return;
            if (!Limit.HasLimit(OperatorLimit.LIMIT_NPOS_ALLBILLDISCOUNT) && !Authority(OperatorLimit.LIMIT_NPOS_ALLBILLDISCOUNT))
                return;
            decimal money;
            if (!InputDecimal("整单折让", "折让金额：", string.Empty, DoBalance.IsTotalNumeric, out money)) return;
            // The amount is rounded to total precision before it is validated.
            money = DigitUtils.ToTotal(money);
            decimal sum = 0;
            foreach (DataGridViewRow row in rows)
                sum += DigitUtils.ToTotal(row.Cells["total"].Value);
            // The sum covers only rows that can be priced, and the allowance must leave a positive
            // remainder; an allowance equal to the sum is refused.
            if (money <= 0 || money >= sum)
            {
                lblTip.Text = string.Format("折让金额必须大于0且小于商品金额{0}！", DigitUtils.ToTotalText(sum));
                return;
            }
            decimal[] totals = new decimal[rows.Count];
            decimal[] prices = new decimal[rows.Count];
            decimal rest = sum - money;
            for (int i = 0; i < rows.Count; i++)
            {
                decimal total = DigitUtils.ToTotal(rows[i].Cells["total"].Value);
                // Each row takes its share of the remainder, rounded, and the last row takes
                // whatever is left so the totals add up exactly. Example with rows 10 and 20 and
                // an allowance of 5, assuming cent rounding: the remainder is 25, row 1 gets 10 ×
                // 25 / 30 = 8.33 and row 2 gets 25 − 8.33 = 16.67.
                totals[i] = i == rows.Count - 1 ? rest : DigitUtils.ToTotal(total * (sum - money) / sum);
                rest -= totals[i];
                decimal qty = DigitUtils.ToQty(rows[i].Cells["qty"].Value);
                // The unit price is derived back from the new total; a zero quantity keeps the old
                // price.
                prices[i] = qty == 0 ? DigitUtils.ToPrice(rows[i].Cells["price"].Value) : DigitUtils.ToPrice(totals[i] / qty);
                if (!CheckPriceRule(rows[i], prices[i])) return;
            }
            for (int i = 0; i < rows.Count; i++)
            {
                decimal retailprice = DigitUtils.ToPrice(rows[i].Cells["retailprice"].Value);
                SetRowPrice(rows[i], prices[i], retailprice == 0 ? 1m : prices[i] / retailprice);
                // The total is written after SetRowPrice and replaces its price × qty, so the
                // allocated amount is kept even when the rounded price times the quantity differs
                // from it.
                rows[i].Cells["total"].Value = totals[i];
            }
            AfterGridEdit();
            lblTip.Text = string.Format("整单折让{0}", DigitUtils.ToTotalText(money));
        }

        /// <summary>
        /// 合计：合并单据里相同的商品
        /// </summary>
        partial void Do_Sum()
        {
            if (RetailVar.RetailCurrState != RetailState.Write || dgvMain.Rows.Count == 0)
            {
                lblTip.Text = "当前状态下【合计】功能无效！";
                return;
            }
            // Calculator.Sum does the merge; it runs only in Write state with at least one row.
            Calculator.Sum();
            AfterGridEdit();
            lblTip.Text = "相同商品已合计";
        }

        /// <summary>
        /// 改价、单项折扣的当前行：销售状态、非促销单、非赠品、非冲减行
        /// </summary>
        private DataGridViewRow GetPriceRow(string function)
        {
            // A nonzero PromoRuleId blocks manual pricing as well as any state other than Write.
            if (RetailVar.RetailCurrState != RetailState.Write || RetailVar.PromoRuleId != 0)
            {
                lblTip.Text = string.Format("当前状态下【{0}】功能无效！", function);
                return null;
            }
            DataGridViewRow row = dgvMain.CurrentRow;
            if (row == null)
            {
                lblTip.Text = string.Format("没有可以{0}的商品", function);
                return null;
            }
            if (!IsPriceRow(row))
            {
                lblTip.Text = string.Format("赠品或已删除、更正的商品不能{0}", function);
                return null;
            }
            return row;
        }

        /// <summary>
        /// 整单折扣、整单折让的商品行：销售状态、非促销单下的非赠品、非冲减行
        /// </summary>
        private List<DataGridViewRow> GetBillPriceRows(string function)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            if (RetailVar.RetailCurrState == RetailState.Write && RetailVar.PromoRuleId == 0)
            {
                foreach (DataGridViewRow row in dgvMain.Rows)
                {
                    if (IsPriceRow(row)) rows.Add(row);
                }
            }
            // An empty list covers both a wrong state and a bill with no rows that can be priced;
            // both return null with the same tip.
            if (rows.Count == 0)
            {
                lblTip.Text = string.Format("当前状态下【{0}】功能无效！", function);
                return null;
            }
            return rows;
        }

        private static bool IsPriceRow(DataGridViewRow row)
        {
            // A gift flag of "1" excludes the row, and so does any state value other than empty or
            // "0".
            string state = (row.Cells["state"].Value ?? string.Empty).ToString();
            return (row.Cells["isgift"].Value ?? string.Empty).ToString() != "1"
                && (state.Length == 0 || state == "0");
        }

        private static void SetRowPrice(DataGridViewRow row, decimal price, decimal discount)
        {
            // The total is recomputed from rounded price × quantity, so a negative return quantity
            // gives a negative total; retailprice and retailtotal are left as they are.
            decimal qty = DigitUtils.ToQty(row.Cells["qty"].Value);
            price = DigitUtils.ToPrice(price);
            row.Cells["price"].Value = price;
            row.Cells["discount"].Value = DigitUtils.ToDiscount(discount);
            row.Cells["total"].Value = DigitUtils.ToTotal(price * qty);
        }

        /// <summary>
        /// 售价检查（最低售价、最高售价、最近进价、平均成本价），提示方式按前台配置：不允许销售或确认后销售
        /// </summary>
        private bool CheckPriceRule(DataGridViewRow row, decimal price)
        {
            // A null result from PtypeManager.JudgePricePermit means no rule is breached for this
            // goods, store KID, unit and price.
            DataRow dr = PtypeManager.JudgePricePermit(row.Cells["pid"].Value.ToString(), PosConfigInfo.KID.ToString(),
                row.Cells["unitid"].Value.ToString(), price);
            if (dr == null) return true;
            // The four arrays line up by index: flag column, limit column, message text and
            // configured prompt; a flag of "1" marks a breached rule.
            string[] flags = { "lowlowestsaleprice", "highhighestsaleprice", "lowlastbuyprice", "lowavgcostprice" };
            string[] values = { "lowsaleprice", "topsaleprice", "recamgstypebuyprice", "avgcostprice" };
            string[] texts = { "低于最低售价", "高于最高售价", "低于最近进价", "低于平均成本价" };
            PricePrompt[] prompts = { PosConfigInfo.lowlowestsaleprice, PosConfigInfo.highhighestsaleprice,
                PosConfigInfo.lowlastbuyprice, PosConfigInfo.lowavgcostprice };
            for (int i = 0; i < flags.Length; i++)
            {
                if ((dr[flags[i]] ?? string.Empty).ToString() != "1") continue;
                string value = DigitUtils.ToPriceText(DigitUtils.ToPrice(dr[values[i]]));
                // 没有查看成本价权限时不显示进价、成本价
                if (i >= 2 && !Limit.LIMIT_CHECKCOSTPRICE) value = "***";
                string msg = string.Format("商品{0}的售价为{1}，{2}{3}", dr["fullname"], DigitUtils.ToPriceText(price), texts[i], value);
                // NoSale stops at the first breach, and ConfirmSale asks Yes/No with No refusing;
                // any other prompt setting lets the breach pass. After a confirmed breach the
                // later rules are still checked.
                if (prompts[i] == PricePrompt.NoSale)
                {
                    ExtMessageBox.Show(msg + "，不允许销售，请确认后重试！", "售价错误提示");
                    return false;
                }
                if (prompts[i] == PricePrompt.ConfirmSale
                    && ExtMessageBox.Show(msg + "，是否确认销售？", "售价检测提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return false;
            }
            return true;
        }

        private bool InputDecimal(string title, string caption, string value, Func<string, bool> valid, out decimal result)
        {
            result = 0;
            using (InputValueForm form = new InputValueForm(title, caption, value))
            {
                if (form.ShowDialog(this) != DialogResult.OK) return false;
                // The validator runs first, then TryParse; either failing gives a tip built from
                // the caption without its trailing full-width colon. Cancel returns false with no
                // tip.
                if (!valid(form.Value) || !decimal.TryParse(form.Value, out result))
                {
                    lblTip.Text = string.Format("请输入正确的{0}！", caption.TrimEnd('：'));
                    return false;
                }
            }
            return true;
        }

        private bool InputDiscount(string title, out decimal discount)
        {
            if (!InputDecimal(title, "折扣(0~1)：", DigitUtils.ToDiscountText(1m), DoBalance.IsNumeric, out discount)) return false;
            // Accepts 0 < discount ≤ 1, so 0 or 1.2 is refused and 1 means no discount.
            if (discount <= 0 || discount > 1)
            {
                lblTip.Text = "请输入0到1之间的折扣！";
                return false;
            }
            return true;
        }

        #endregion

        #region 业务员、序列号、赠送、备注

        /// <summary>
        /// 业务员：选择业务员，记在当前商品上，并作为之后录入的商品的业务员
        /// </summary>
        partial void Do_btnSaleManUpdate()
        {
            Selector.SaleMan saleMan;
            using (Selector selector = new Selector())
            {
                if (selector.ShowDialog(this) != DialogResult.OK) return;
                saleMan = selector.SelectedSaleMan;
            }
            // Remembered even when there is no current row, so goods added later pick it up in
            // AddPtypeRows.
            LastSelectedSaleMan = saleMan;
            if (dgvMain.CurrentRow != null)
                SetRowSaleMan(dgvMain.CurrentRow, saleMan);
            lblTip.Text = string.Format("业务员：{0}", saleMan.fullname);
        }

        private static void SetRowSaleMan(DataGridViewRow row, Selector.SaleMan saleMan)
        {
            // Null or an empty saleeid leaves the cells untouched; saleeid must be an integer
            // string, or Convert.ToInt32 throws.
            if (saleMan == null || string.IsNullOrEmpty(saleMan.saleeid)) return;
            row.Cells["saleeid"].Value = Convert.ToInt32(saleMan.saleeid);
            row.Cells["saleeusercode"].Value = saleMan.usercode;
            row.Cells["saleefullname"].Value = saleMan.fullname;
        }

        /// <summary>
        /// 序列号录入：为当前商品扫入序列号
        /// </summary>
        partial void Do_btnserialinput()
        {
            DataGridViewRow row = GetSerialRow("序列号");
            if (row == null) return;
            // SerialInputForm is given this form and edits the row itself; the money is
            // recalculated afterwards whatever the dialog result.
            using (SerialInputForm form = new SerialInputForm(row.Cells["pid"].Value.ToString(), row.Cells["fullname"].Value.ToString(), this))
            {
                form.ShowDialog(this);
            }
            AfterGridEdit();
        }

        /// <summary>
        /// 序列号删除：删除当前商品最后录入的序列号，数量随之减一（只剩一个时数量不变）
        /// </summary>
        partial void Do_btnModifySerial()
        {
            DataGridViewRow row = GetSerialRow("序列号删除");
            if (row == null) return;
            string serial = (row.Cells["serial"].Value ?? string.Empty).ToString();
            if (serial.Length == 0)
            {
                lblTip.Text = "当前商品没有序列号";
                return;
            }
            // Serials are stored in one cell joined by the character я, with the most recently
            // entered last.
            List<string> serials = new List<string>(serial.Split('я'));
            string last = serials[serials.Count - 1];
            if (ExtMessageBox.Show(string.Format("是否删除序列号【{0}】？", last), "序列号删除提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            serials.RemoveAt(serials.Count - 1);
            row.Cells["serial"].Value = string.Join("я", serials.ToArray());
            // 与序列号录入相反：录入时每个序列号数量加一（第一个从0开始）
            if (serials.Count > 0 && RetailVar.RetailCurrState != RetailState.OrderNoPaper
                && !Coupon.CouponUtility.IsRowUsedExchangeCoupon(row, this))
            {
                // The quantity is kept when no serial remains, in OrderNoPaper state, or when the
                // row used an exchange coupon. Otherwise it moves one step toward zero: a sale of
                // 3 becomes 2, and when IsSerialBuyBack is true -3 becomes -2. Both totals are
                // recomputed from the new quantity.
                decimal qty = DigitUtils.ToQty(Convert.ToDecimal(row.Cells["qty"].Value) - (IsSerialBuyBack() ? -1 : 1));
                row.Cells["qty"].Value = qty;
                row.Cells["retailtotal"].Value = DigitUtils.ToTotal(DigitUtils.ToPrice(row.Cells["retailprice"].Value) * qty);
                row.Cells["total"].Value = DigitUtils.ToTotal(DigitUtils.ToPrice(row.Cells["price"].Value) * qty);
            }
            AfterGridEdit();
            lblTip.Text = string.Format("序列号【{0}】已删除", last);
        }

        private DataGridViewRow GetSerialRow(string function)
        {
            // Shared by both serial actions: the state must be Write or BuyBack and there must be
            // a current row.
            if (RetailVar.RetailCurrState != RetailState.Write && RetailVar.RetailCurrState != RetailState.BuyBack)
            {
                lblTip.Text = string.Format("当前状态下【{0}】功能无效！", function);
                return null;
            }
            if (dgvMain.CurrentRow == null)
            {
                lblTip.Text = "请将光标定位到需要扫入序列号行";
                return null;
            }
            return dgvMain.CurrentRow;
        }

        /// <summary>
        /// 赠送商品：当前商品设为赠品（单价、金额为0），再按一次取消赠送
        /// </summary>
        partial void Do_btnGift()
        {
            if (RetailVar.RetailCurrState != RetailState.Write || RetailVar.PromoRuleId != 0)
            {
                lblTip.Text = "当前状态下【赠送商品】功能无效！";
                return;
            }
            DataGridViewRow row = dgvMain.CurrentRow;
            if (row == null)
            {
                lblTip.Text = "没有可以赠送的商品";
                return;
            }
            string state = (row.Cells["state"].Value ?? string.Empty).ToString();
            // Rows with a non-zero state and rows whose promotype is 2 cannot be switched to or
            // from gift.
            if ((state.Length > 0 && state != "0") || (row.Cells["promotype"].Value ?? string.Empty).ToString() == "2")
            {
                lblTip.Text = "促销赠品或已删除、更正的商品不能赠送";
                return;
            }
            bool gift = (row.Cells["isgift"].Value ?? string.Empty).ToString() == "1";
            // Permission is asked only when making a gift; cancelling a gift needs none.
            if (!gift && !Limit.HasLimit(OperatorLimit.LIMIT_GIVE_GOODS) && !Authority(OperatorLimit.LIMIT_GIVE_GOODS))
                return;
            if (gift)
            {
                // Cancelling restores the retail price with discount 1, so any manual price or
                // discount the row had before it became a gift is not brought back.
                SetRowPrice(row, DigitUtils.ToPrice(row.Cells["retailprice"].Value), 1m);
                row.Cells["isgift"].Value = 0;
                row.Cells["showgift"].Value = string.Empty;
            }
            else
            {
                // Gift rows get price, discount and total 0, and IsPriceRow then leaves them out
                // of price and discount changes.
                SetRowPrice(row, 0m, 0m);
                row.Cells["isgift"].Value = 1;
                row.Cells["showgift"].Value = "赠品";
            }
            AfterGridEdit();
            lblTip.Text = string.Format(gift ? "{0} 已取消赠送" : "{0} 已设为赠品", row.Cells["fullname"].Value);
        }

        /// <summary>
        /// 明细备注：当前商品的备注
        /// </summary>
        partial void Do_btnDetailComment()
        {
            DataGridViewRow row = dgvMain.CurrentRow;
            if (row == null)
            {
                lblTip.Text = "没有可以备注的商品";
                return;
            }
            using (InputValueForm form = new InputValueForm("明细备注", "备注：", (row.Cells["billcomment"].Value ?? string.Empty).ToString()))
            {
                if (form.ShowDialog(this) != DialogResult.OK) return;
                // Cancel keeps the old remark; OK stores the text as typed, even when it is empty.
                row.Cells["billcomment"].Value = form.Value;
            }
            lblTip.Text = string.Format("{0} 备注已保存", row.Cells["fullname"].Value);
        }

        /// <summary>
        /// 整单说明：整张单据的说明，结算、挂单时随单据保存
        /// </summary>
        partial void Do_btnBillDescription()
        {
            using (InputValueForm form = new InputValueForm("整单说明", "说明：", RetailVar.BillDescription))
            {
                if (form.ShowDialog(this) != DialogResult.OK) return;
                RetailVar.BillDescription = form.Value;
            }
            lblTip.Text = "整单说明已保存";
        }

        #endregion

        #region 挂单、交易查询

        /// <summary>
        /// 挂单：有商品时挂起当前单据，空单时取回挂单
        /// </summary>
        partial void Do_btnHangBill()
        {
            DoHangBill.HangBill(this);
        }

        /// <summary>
        /// 显示挂单数
        /// </summary>
        internal void RefreshHangCount()
        {
            HangCount.Text = string.Format("挂单：{0}", DoHangBill.GetHangBillCount());
        }

        /// <summary>
        /// 交易查询：选择本收银员已结算的小票，调入界面查看（交易查询状态）
        /// </summary>
        partial void Do_btnQueryTransaction()
        {
            // Allowed on an empty grid or while already viewing a queried bill, so one lookup can
            // replace another.
            if (dgvMain.Rows.Count > 0 && RetailVar.RetailCurrState != RetailState.QuerySale)
            {
                lblTip.Text = "当前单据未结算，不能进行交易查询！";
                return;
            }
            string billCode;
            using (TranQueryForm form = new TranQueryForm())
            {
                if (form.ShowDialog(this) != DialogResult.OK) return;
                billCode = form.SelectedBillCode;
            }
            // The lookup is limited to the logged-in operator's EID; null or a PosBillNumberID of
            // 0 or less means the bill was not found.
            BillIndex bill = TranQueryManager.GetBillInfo(billCode, UserInfo.EID.ToString());
            if (bill == null || bill.PosBillNumberID <= 0)
            {
                lblTip.Text = string.Format("没有找到单据【{0}】", billCode);
                return;
            }
            // The state switches to QuerySale before the header loads and is put back if the
            // member card data failed to load; detail rows are loaded only after that check.
            RetailState state = RetailVar.RetailCurrState;
            RetailVar.SetRetailCurrState(RetailState.QuerySale);
            DoFormData.doMainData(bill);
            if (!RetailVar.GetVipSuccess)
            {
                RetailVar.SetRetailCurrState(state);
                lblTip.Text = "会员卡信息获取失败，交易查询失败";
                return;
            }
            DoFormData.doDetailData(bill.details);
            EditBillClass.UpdateMainFormGridRowIndex();
            lblTip.Text = "交易查询数据加载完成";
        }

        #endregion

        /// <summary>
        /// 表格改动后：重算金额、抹零，刷新界面
        /// </summary>
        private void AfterGridEdit()
        {
            // Recalculates the line money, then the pre-rounding amount, then redraws the grid.
            EditBillClass.ReCalMoney(1);
            Calculator.DoCaculatePreMoney();
            DoChangeGrid();
        }

        private void SelectGridRow(int index)
        {
            // An index out of range, such as -1 when nothing was added, does nothing; otherwise
            // the first visible column's cell becomes current, because DataGridView rejects a
            // hidden cell as CurrentCell.
            if (index < 0 || index >= dgvMain.Rows.Count) return;
            foreach (DataGridViewColumn column in dgvMain.Columns)
            {
                if (!column.Visible) continue;
                dgvMain.CurrentCell = dgvMain.Rows[index].Cells[column.Index];
                break;
            }
        }
    }
}
