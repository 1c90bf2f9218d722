/*
 * Edits the line items of the sale shown in a retail form's main grid: deleting a row, marking
 * rows as corrected, changing a row's quantity, renumbering rows and recomputing the money labels.
 * Each method works on the form stored by NewEditBillClass, so that call must come first, and on
 * the shared RetailVar state, whose current state decides which edits are allowed. A correction
 * keeps the original row's quantity and totals. It appends a negative copy and tags the pair in
 * the state cell as "G-index-1" (the copy) and "G-index-2" (the original), or "J-..." for a
 * cancellation. Later quantity checks group rows by these tags.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosUI.Coupon;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosDAL;
using Calmebex.Enums;
using Calmebex.Peripheral;

namespace Calmebex.PosUI
{
    /// <summary>
    /// POS主窗体里编辑单据的方法
    /// </summary>
    public static class EditBillClass
    {
        /// <summary>
        /// The form every method reads and writes. It stays null until NewEditBillClass runs, so
        /// any other method called before that fails on its first access.
        /// </summary>
        private static RetailForm mainForm = null;

        public static void NewEditBillClass(Form form)
        {
            // The cast throws if the given form is not a RetailForm, so only the retail main form
            // can be registered.
            mainForm = (RetailForm)form;
        }
        /// <summary>
        /// 删除当前商品
        /// </summary>
        internal static void ModifyGoodsRightNow()
        {
            #region 可以删除商品的前提判断
            // Deletion is allowed only in the selection, consumption, initial or return states;
            // any other state just shows a tip and leaves the grid untouched.
            if (RetailState.选中已经添加的商品 != RetailVar.RetailCurrState && 
                RetailState.消费状态 != RetailVar.RetailCurrState && 
                RetailState.初始状态 != RetailVar.RetailCurrState &&
                RetailState.退货状态 != RetailVar.RetailCurrState)
            {
                mainForm.lblTip.Text = "当前操作无效，不能进行删除操作";
                return;
            }
            // In return state with a whole-bill return, single rows cannot be removed, so the
            // returned bill stays complete.
            if (RetailState.退货状态 == RetailVar.RetailCurrState &&
                BuyBackSteps.整单退货 == RetailVar.BuyBackType)
            {
                mainForm.lblTip.Text = "整单退货，不能进行删除操作";
                return;
            }
            DataGridViewRow row = mainForm.dgvMain.CurrentRow;
            if (row == null)
            {
                mainForm.lblTip.Text = "当前操作无效，没有删除的商品";
                return;
            }
            // Rows redeemed through an exchange coupon are protected; removing one would leave the
            // coupon applied without its item.
            if (row != null && CouponUtility.IsRowUsedExchangeCoupon(row,mainForm))
            {
                mainForm.lblTip.Text = "不能删除兑换商品！";
                return;
            }
            DialogResult result = ExtMessageBox.Show(string.Format("是否删除商品【{0}】？",
                                              row.Cells["fullname"].Value.ToString()), "系统提示",
                                          MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
            {
                return;
            }
            // This check runs only after the user confirms, so under an active promotion rule the
            // dialog is shown and then the delete is still refused.
            if (RetailVar.PromoRuleId != 0)
            {
                mainForm.lblTip.Text = "促销状态下不能删除商品";
                return;
            }
            #endregion

            #region 处理商品行的删除操作,并更改右下角的显示
            // The index and name are read before RemoveAt, because afterwards CurrentRow points at
            // a different row and the tip would name the wrong item.
            int rowIndex = mainForm.dgvMain.CurrentRow.Index;
            string title = mainForm.dgvMain.CurrentRow.Cells["fullname"].Value.ToString();
            // Outside return state the state passes through 更正状态 while the row is removed and then
            // settles on 消费状态; in return state it is left unchanged.
            if (RetailState.退货状态 != RetailVar.RetailCurrState)
                RetailVar.SetRetailCurrState(RetailState.更正状态);
            if (RetailState.退货状态 != RetailVar.RetailCurrState)
                RetailVar.Steps = FastEidtStep.无步骤;
            mainForm.dgvMain.Rows.RemoveAt(rowIndex);
            // Type 1 rebuilds the totals by summing the grid, which now lacks the removed row.
            EditBillClass.ReCalMoney(1);
            UIHelper.Calculator.DoCaculatePreMoney();
            RetailVar.perInterface.PosScreenOut(ScreenAType.显示金额, mainForm.TotalInMoney.Text);
            if (RetailState.退货状态 != RetailVar.RetailCurrState)
                RetailVar.SetRetailCurrState(RetailState.消费状态);
            mainForm.lblTip.Text = string.Format("{0} 商品已被删除", title);
            // Renumbering closes the gap left by the removed row, e.g. rows 1,2,3 with row 2
            // deleted become 1,2 instead of 1,3.
            UpdateMainFormGridRowIndex();
            mainForm.DoChangeGrid();
            #endregion
        }

        /// <summary>
        /// 更新mainForm dgvMain DataGridView 显示的行号(原来的逻辑是添加一行就增加一个行号,
        /// 但是有可能出现删除行的逻辑，所以需要重新设置行号，行号可能从1~N,N=count)
        /// </summary>
        public static void UpdateMainFormGridRowIndex()
        {
            // Every row is rewritten from its position, so the numbers always run 1..N whatever
            // order rows were added or removed in.
            if (mainForm.dgvMain.Rows != null && mainForm.dgvMain.Rows.Count > 0)
            {
                for (int i = 0; i < mainForm.dgvMain.Rows.Count; i++)
                {
                    //行号从1开始
                    mainForm.dgvMain.Rows[i].Cells["rowindex"].Value = i + 1;
                }
            }
        }

        /// <summary>
        /// 是否是人民币
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private static bool IsCurrencyCash(DataGridViewRow row)
        {
            // A substring match, so any pay style whose text contains 现金 counts as cash, not only
            // an exact match.
            if (row.Cells["paystyle"].Value.ToString().Contains("现金"))
                return true;
            return false;
        }

        /// <summary>
        /// 重新计算商品,折扣金额，应收金额，优惠金额
        /// </summary>
        /// <param name="type">1.重新计算 0.重新获取</param>
        public static void ReCalMoney(int type)
        {
            // CashMoney is never assigned after this line, so the cash label is always written as
            // zero by this method.
            decimal CashMoney = 0;               //现金金额
            decimal Remainder = 0;               //找零

            decimal RetailTotal1 = 0;            //单品折扣合计   折扣后
            decimal Total1 = 0;                  //合计                    折扣前
            decimal discount = 0;                //优惠
            decimal qty = 0;                     //数量
            // Type 1 sums the RetailTotal, Total and qty cells of every row. Example: one row with
            // RetailTotal 10.00, Total 8.00 and qty 2 gives TotalMoney 10.00, TotalInMoney 8.00,
            // PreferenceMoney 2.00 and a quantity label of 2.
            if (type == 1)//商品数量变化了，需要重新计算
            {
                foreach (DataGridViewRow dgvr in mainForm.dgvMain.Rows)
                {
                    RetailTotal1 += System.Convert.ToDecimal(dgvr.Cells["RetailTotal"].Value);
                    Total1 += System.Convert.ToDecimal(dgvr.Cells["Total"].Value);
                    qty += Convert.ToDecimal(dgvr.Cells["qty"].Value);
                }

                discount = RetailTotal1 - Total1;
            }

            // Type 0 reads the amounts back from the labels and rewrites them rounded. qty is not
            // read here, so the quantity label is set from zero. Any other type value leaves every
            // amount at zero.
            if (type == 0)//支付情况变化了，不需要重新计算
            {
                Total1 =DigitUtils.ToTotal(mainForm.TotalInMoney.Text);
                RetailTotal1 =DigitUtils.ToTotal( mainForm.TotalMoney.Text);
                discount = DigitUtils.ToTotal(mainForm.PreferenceMoney.Text);
            }

            mainForm.lblTotalQty.Text = DigitUtils.ToQty(qty).ToString();
            Remainder = DigitUtils.ToTotal(Total1 - CashMoney);

            mainForm.TotalMoney.Text = DigitUtils.ToTotal(RetailTotal1).ToString();
            mainForm.TotalInMoney.Text = DigitUtils.ToTotal(Total1).ToString();
            mainForm.PreferenceMoney.Text = DigitUtils.ToTotal(discount).ToString();
            mainForm.CashMoney.Text = DigitUtils.ToTotal(CashMoney).ToString();
        }

        /// <summary>
        /// 获取可以更正的最后一行商品
        /// </summary>
        /// <returns>最后一行未被更正过的商品行，没有时返回null</returns>
        private static DataGridViewRow GetModifyRow()
        {
            // Only the last grid row is ever a candidate. An empty grid, or a last row that
            // already carries a state mark, yields null.
            if (mainForm.dgvMain.Rows.Count < 1)
                return null;
            DataGridViewRow lastRow = mainForm.dgvMain.Rows[mainForm.dgvMain.Rows.Count - 1];
            if (lastRow != null && !IsRowModify(mainForm.dgvMain, lastRow))
                return lastRow;
            return null;
        }

        /// <summary>
        /// 取消商品，生成一行冲减行
        /// </summary>
        /// <param name="modifyRow">要取消的商品行</param>
        private static void doCancelGoods(DataGridViewRow modifyRow)
        {
            // The index is taken before Rows.Add, so it is the index of the row that was last
            // before the new row is appended.
            string modifyIndex = (mainForm.dgvMain.Rows.Count - 1).ToString();
            int insertIndex = mainForm.dgvMain.Rows.Add();
            DataGridViewRow insertRow = mainForm.dgvMain.Rows[insertIndex];
            insertRow.Cells["pid"].Value = modifyRow.Cells["pid"].Value;
            insertRow.Cells["tax"].Value = modifyRow.Cells["tax"].Value;
            insertRow.Cells["fullname"].Value = modifyRow.Cells["fullname"].Value;
            insertRow.Cells["standard"].Value = modifyRow.Cells["standard"].Value;
            insertRow.Cells["itemname"].Value = modifyRow.Cells["itemname"].Value;
            insertRow.Cells["unitname"].Value = modifyRow.Cells["unitname"].Value;
            insertRow.Cells["retailprice"].Value = modifyRow.Cells["retailprice"].Value;
            insertRow.Cells["discount"].Value = modifyRow.Cells["discount"].Value;
            insertRow.Cells["price"].Value = modifyRow.Cells["price"].Value;
            // Quantity and both totals are negated, so the new row and the row it cancels sum to
            // zero. Example: qty 2, total 10.00 gives qty -2 and total "-10.00".
            insertRow.Cells["qty"].Value = -Convert.ToDecimal(modifyRow.Cells["qty"].Value);
            insertRow.Cells["retailtotal"].Value = (-Convert.ToDecimal(modifyRow.Cells["retailtotal"].Value)).ToString("0.00");
            insertRow.Cells["total"].Value = (-Convert.ToDecimal(modifyRow.Cells["total"].Value)).ToString("0.00");
            insertRow.Cells["unitid"].Value = modifyRow.Cells["unitid"].Value;
            insertRow.Cells["unitrate"].Value = modifyRow.Cells["unitrate"].Value;
            // The new row gets suffix 1 and the row just before it gets suffix 2 with the same
            // index. If the last row had index 4, the new row is "J-4-1" and row 4 becomes
            // "J-4-2". IsFastEditRow and CheckAllowToChangeQty then treat both as cancellation
            // rows.
            insertRow.Cells["state"].Value = string.Format("J-{0}-{1}", modifyIndex, "1");
            insertRow.Cells["itemid"].Value = modifyRow.Cells["itemid"].Value;
            insertRow.Cells["iscombined"].Value = modifyRow.Cells["iscombined"].Value;

            decimal money = 0;
            // TotalMoney is rebuilt from the total column of all rows, including the new negative
            // row, and is written without the 0.00 formatting used elsewhere.
            for (int i = 0; i < mainForm.dgvMain.Rows.Count; i++)
            {
                money += Convert.ToDecimal(mainForm.dgvMain.Rows[i].Cells["total"].Value);
            }
            mainForm.TotalMoney.Text = money.ToString();

            mainForm.dgvMain.Rows[mainForm.dgvMain.Rows.Count - 2].Cells["state"].Value =
                string.Format("J-{0}-{1}", modifyIndex, "2");
        }

        /// <summary>
        /// 判断行是否已经被更正过
        /// </summary>
        /// <param name="grid">所在表格</param>
        /// <param name="rowData">要判断的行</param>
        /// <returns>是否已经被更正过</returns>
        private static bool IsRowModify(DataGridView grid, DataGridViewRow rowData)
        {
            bool isModify = true;
            switch (grid.Name)
            {
                // IsRowModify reports true for an unknown grid name, because isModify starts as
                // true and only these two cases can clear it.
                case "dgvMain":
                    // This reads the state column, where doModifyGoods writes the mark. An
                    // empty state or "0" counts as not corrected.
                    if (rowData.Cells["state"].Value == null || rowData.Cells["state"].Value.ToString() == "0")
                        isModify = false;
                    break;
                case "dgvPay":
                    // The pay grid keeps its mark in the fifth column, read by position rather
                    // than by name.
                    if (rowData.Cells[4].Value == null || rowData.Cells[4].Value.ToString() == "0")
                        isModify = false;
                    break;
            }
            return isModify;
        }

        #region 更正操作
        /// <summary>
        /// 更正商品
        /// </summary>
        internal static void ModifyGoods()
        {
            // Pressing correction again while a row is selected acts as a toggle: it returns to
            // 消费状态 and cancels the selection.
            if (RetailVar.RetailCurrState == RetailState.选中已经添加的商品)
            {
                RetailVar.SetRetailCurrState(RetailState.消费状态);
                mainForm.lblTip.Text = "已取消更正操作";
                return;
            }

            // Correction can start only from 消费状态 with at least one row; this also excludes return
            // and initial states.
            if (RetailVar.RetailCurrState != RetailState.消费状态 ||
                mainForm.dgvMain.Rows.Count == 0)
            {
                mainForm.lblTip.Text = "当前操作无效，没有需要更正的商品";
                return;
            }

            RetailVar.SetRetailCurrState(RetailState.选中已经添加的商品);
            RetailVar.Steps = AnyTimeEidtStep.无步骤;
            // The row numbers are refreshed when correction mode is entered so the user can pick
            // rows by the number shown.
            UpdateMainFormGridRowIndex();
        }

        /// <summary>
        /// 输入数量之后的操作
        /// </summary>
        internal static void DoEditDataAfterEnterCount()
        {
            // Rows tagged "J-" are rejected before anything is stored, so a cancelled row is never
            // corrected again.
            if (IsFastEditRow(mainForm.dgvMain.CurrentRow))
            {
                RetailVar.OnStateTipChanged();
                mainForm.lblTip.Text = "此商品已经被删除过，无法进行更正操作。";
                return;
            }

            // The row, its index and the raw count text are kept in RetailVar because
            // HasEnoughGoods and doModifyGoods read them from there, not from parameters.
            RetailVar.modifyRow = mainForm.dgvMain.CurrentRow;
            RetailVar.modifyIndex = mainForm.dgvMain.CurrentCell.RowIndex;
            RetailVar.modifyCount = mainForm.txbInput.Text;

            mainForm.txbInput.Text = string.Empty;
            // The input box is already cleared at this point, so outside the selection state the
            // entered count is discarded without any tip.
            if (RetailVar.RetailCurrState == RetailState.选中已经添加的商品)
            {
                // The count is checked against what is still on the bill; only if enough remains
                // is the negative correction row added.
                if (!HasEnoughGoods())
                {
                    mainForm.lblTip.Text = "更正数量大于商品过机数量。";
                    return;
                }
                doModifyGoods();
                RetailVar.OnStateTipChanged();
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// 判断该商品是否为删除时生成的多余行
        /// </summary>
        /// <param name="row">当前行</param>
        /// <returns></returns>
        private static bool IsFastEditRow(DataGridViewRow row)
        {
            // Any state text containing "J-" counts, whatever its suffix, so both the cancellation
            // row and the row it cancels match.
            bool bIsFastEditRow = false;
            if (row.Cells["state"].Value != null)
            {
                bIsFastEditRow = row.Cells["state"].Value.ToString().Contains("J-");
            }

            return bIsFastEditRow;
        }

        /// <summary>
        /// 判断是否有足够的同款商品进行更正
        /// </summary>
        /// <returns>是否有足够的同款商品进行更正</returns>
        private static bool HasEnoughGoods()
        {
            bool hasEnough = true;
            DataGridViewRow modifyRow = RetailVar.modifyRow;

            //需要更正的数量
            decimal needValue = 0;
            //商品过机的数量
            decimal bgValue = 0;

            // An unparsable or non-positive count fails the check.
            if (!decimal.TryParse(RetailVar.modifyCount, out needValue) || needValue <= 0)
                return false;
            // A quantity that does not parse leaves bgValue at zero, so any positive count then
            // fails.
            decimal.TryParse(modifyRow.Cells["Qty"].Value.ToString(), out bgValue);

            // An unmarked row can be corrected up to its own quantity, e.g. qty 5 allows a count
            // of 5 but not 6.
            if (modifyRow.Cells["state"].Value == null || modifyRow.Cells["state"].Value.ToString().Equals("0"))
            {
                hasEnough = bgValue >= needValue;
            }
            else
            {
                // For a marked row, the other rows sharing its tag letter and index are added in.
                // Their correction rows hold negative quantities and so reduce what is left.
                // Example: original "G-3-2" with qty 5 and one correction "G-3-1" with qty -2
                // leaves 3, so a count of 4 fails and 3 passes.
                string[] state = modifyRow.Cells["state"].Value.ToString().Split('-');
                string[] that;
                foreach (DataGridViewRow row in mainForm.dgvMain.Rows)
                {
                    if (row.Index == RetailVar.modifyIndex)
                    {
                        continue;
                    }
                    if (row.Cells["state"].Value != null)
                    {
                        that = row.Cells["state"].Value.ToString().Split('-');
                        // Marks without at least two dash-separated parts, such as "0", cannot
                        // belong to a group and are skipped.
                        if (that.Length < 2)
                        {
                            continue;
                        }
                        //更正商品的起始位置与上面行相同，说明是同种商品
                        if (state[0] == that[0] && state[1] == that[1])
                        {
                            bgValue += Convert.ToDecimal(row.Cells["Qty"].Value);
                        }
                    }
                }
                hasEnough = bgValue >= needValue;
            }

            return hasEnough;
        }

        /// <summary>
        /// 执行更正
        /// </summary>
        private static void doModifyGoods()
        {
            DataGridViewRow modifyRow = RetailVar.modifyRow;

            // Price is the discounted unit price and retailprice the reference unit price; a
            // DBNull cell counts as zero, which makes that negative total zero.
            decimal price = modifyRow.Cells["Price"].Value == DBNull.Value ? 0 : Convert.ToDecimal(modifyRow.Cells["Price"].Value);//折扣价
            decimal referPrice = modifyRow.Cells["retailprice"].Value == DBNull.Value ? 0 : Convert.ToDecimal(modifyRow.Cells["retailprice"].Value);//原价
            // 复制选中的行
            int insertIndex = mainForm.dgvMain.Rows.Add();
            DataGridViewRow insertRow = mainForm.dgvMain.Rows[insertIndex];
            insertRow.Cells["pid"].Value = modifyRow.Cells["pid"].Value;
            insertRow.Cells["tax"].Value = modifyRow.Cells["tax"].Value;
            insertRow.Cells["fullname"].Value = modifyRow.Cells["fullname"].Value;
            insertRow.Cells["standard"].Value = modifyRow.Cells["standard"].Value;
            insertRow.Cells["itemname"].Value = modifyRow.Cells["itemname"].Value;
            insertRow.Cells["unitname"].Value = modifyRow.Cells["unitname"].Value;
            insertRow.Cells["retailprice"].Value = modifyRow.Cells["retailprice"].Value;
            insertRow.Cells["discount"].Value = modifyRow.Cells["discount"].Value;
            insertRow.Cells["price"].Value = modifyRow.Cells["price"].Value;
            // The count text was validated as a positive decimal by HasEnoughGoods before this
            // runs. Example: count 2, price 8, retailprice 10 gives qty -2, retailtotal "-20.00",
            // total "-16.00".
            insertRow.Cells["qty"].Value = -Convert.ToDecimal(RetailVar.modifyCount);
            insertRow.Cells["retailtotal"].Value = (-Convert.ToDecimal(referPrice*Convert.ToDecimal(RetailVar.modifyCount))).ToString("0.00");
            insertRow.Cells["total"].Value = (-Convert.ToDecimal(price * Convert.ToDecimal(RetailVar.modifyCount))).ToString("0.00");        //以单品折扣计算方式判断用来折扣的金额
            insertRow.Cells["unitid"].Value = modifyRow.Cells["unitid"].Value;
            insertRow.Cells["unitrate"].Value = modifyRow.Cells["unitrate"].Value;
            // Both rows share the index of the corrected row: the new row gets suffix 1 and the
            // original gets suffix 2. Correcting row 3 gives "G-3-1" and "G-3-2". A later
            // correction of the same row adds another "G-3-1" row, which HasEnoughGoods and
            // CheckModifyQty sum.
            insertRow.Cells["state"].Value =
                string.Format("G-{0}-{1}", RetailVar.modifyIndex, "1");
            insertRow.Cells["itemid"].Value = modifyRow.Cells["itemid"].Value;
            insertRow.Cells["iscombined"].Value = modifyRow.Cells["iscombined"].Value;

            mainForm.dgvMain.Rows[RetailVar.modifyIndex].Cells["state"].Value = string.Format("G-{0}-{1}", RetailVar.modifyIndex, "2");
        }
        #endregion

        #region 改数量
        /// <summary>
        /// 修改商品数量
        /// </summary>
        internal static void EditGoodsCount()
        {
            // This runs only in 修改数量 state; otherwise the call does nothing and shows no tip.
            if (RetailVar.RetailCurrState != RetailState.修改数量)
            {
                return;
            }
            if (string.IsNullOrEmpty(mainForm.txbInput.Text) ||
                !UIHelper.DoBalance.IsQtyNumeric(mainForm.txbInput.Text) ||
                mainForm.txbInput.Text.Equals("0"))
            {
                mainForm.lblTip.Text = "请输入正确的数量！";
                return;
            }

            decimal qty=decimal.Zero;
            decimal.TryParse(mainForm.txbInput.Text,out qty);
            // The limit is one million exclusive, i.e. at most six integer digits; the tip shows
            // the number of decimals from DigitUtils.QtyDigit.
            if (qty >= 1000000)
            {

                mainForm.lblTip.Text = string.Format("数量最大支持6位整数{0}位小数，请重新输入！",DigitUtils.QtyDigit);
                return;
            }
            if (qty <= 0)
            {
                mainForm.lblTip.Text = "请录入正确的数量或重量！";
                mainForm.txbInput.Text = string.Empty;
                return;
            }

            DataGridViewRow row = mainForm.dgvMain.CurrentRow;
            if (row == null)
            {
                return;
            }

            decimal price = 0;
            decimal retailPrice = 0;
            decimal inputValue = 0;
            decimal.TryParse(row.Cells["Price"].Value.ToString(), out price);
            decimal.TryParse(row.Cells["RetailPrice"].Value.ToString(), out retailPrice);
            bool isSerial = PtypeManager.IfPtypeSerial(row.Cells["pid"].Value.ToString());

            if (!decimal.TryParse(mainForm.txbInput.Text, out inputValue))
            {
                mainForm.lblTip.Text = "请输入正确的数量！";
                return;
            }
            // The new quantity cannot fall below what has already been corrected off this row, or
            // the correction rows would exceed the original.
            if (!CheckModifyQty(row, inputValue))
            {
                mainForm.lblTip.Text = "输入的数量不能小于已更正的数量！";
                return;
            }

            // Serial-tracked goods take whole quantities only: the value is rounded away from zero
            // and made positive, so 2.5 becomes 3. A value that rounds to 0, such as 0.4, is
            // refused.
            if (isSerial)
            {
                inputValue = Math.Abs(Math.Round(inputValue, 0, MidpointRounding.AwayFromZero));
                if (inputValue == 0)
                {
                    mainForm.lblTip.Text = "请输入正确的数量！";
                    return;
                }
            }

            if (RetailVar.PreviousState == RetailState.退货状态)
            {
                if (row.Cells["oldqty"].Value != null)
                {
                    // The typed value is compared negated against oldqty. Example: with oldqty -3,
                    // an input of 5 gives -5, which is below -3 and is refused, while an input of
                    // 2 gives -2 and is accepted.
                    if (-DigitUtils.ToQty(mainForm.txbInput.Text) < DigitUtils.ToQty(row.Cells["oldqty"].Value))
                    {
                        mainForm.lblTip.Text = "退货数量不能大于原数量！";
                        return;
                    }
                }
            }

            // In return state the stored quantity is negative, so the positive input is flipped
            // before the stock check and the write.
            if (RetailVar.PreviousState == RetailState.退货状态)
                inputValue *= (-1);

            //判断强制库存问题
            if (PosConfigInfo.ForeFroegroundStock)
            {
                BillDetail detail = new BillDetail();
                detail.PID = Convert.ToInt32(row.Cells["pid"].Value);
                detail.UserCode = row.Cells["usercode"].Value.ToString();
                detail.FullName = row.Cells["fullname"].Value.ToString();
                detail.itemid = Convert.ToInt32(row.Cells["itemid"].Value);
                detail.iscombined = row.Cells["iscombined"].Value == DBNull.Value ? 0 : Convert.ToInt32(row.Cells["iscombined"].Value);
                detail.producedate = row.Cells["producedate"].Value == DBNull.Value ? "" : Convert.ToString(row.Cells["producedate"].Value);
                detail.validdate = row.Cells["validdate"].Value == DBNull.Value ? "" : Convert.ToString(row.Cells["validdate"].Value);
                detail.goodsnumber = row.Cells["goodsnumber"].Value == DBNull.Value ? "" : Convert.ToString(row.Cells["goodsnumber"].Value);
                detail.Qty = Convert.ToDecimal(row.Cells["qty"].Value);
                detail.UnitRate = Convert.ToDecimal(row.Cells["unitrate"].Value);

                // Service and combination goods skip the stock query. A null stock result also
                // skips the check, so the change is allowed.
                if (!PtypeManager.IsService(detail.PID.ToString()) &&
                  !PtypeManager.IsCombination(detail.PID.ToString()))
                {
                    decimal? stockValue = Calmebex.PosBLL.PosSaleBillManager.QueryGoodsStockByDetail(detail);
                    if (stockValue != null)
                    {
                       // The required stock is the sum over all rows with the same pid and
                       // itemname, converted by unitrate, adjusted by this row's change. Example:
                       // rows of 2 and 3 at rate 1 total 5; changing the 2 to 4 needs 5 + 2 = 7,
                       // which fails against a stock of 6.
                       decimal totalQty = GetSameCellTotalQty(row);
                       totalQty += (inputValue - Convert.ToDecimal(row.Cells["qty"].Value)) * Convert.ToDecimal(row.Cells["unitrate"].Value);
                         if (stockValue.Value < totalQty)
                        {
                            UIHelper.MainFormMessager.ShowMessage(string.Format("系统启用前台强制库存管理，商品[{0}]库存不足，修改数量失败!", detail.FullName));
                            return;
                        }
                    }
                }
            }

          
            inputValue= DigitUtils.ToQty(inputValue);

            // Both totals are recomputed from the stored unit prices times the new quantity, so a
            // discount kept in the row's price carries over.
            row.Cells["qty"].Value = DigitUtils.ToQty(inputValue);

            row.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal((retailPrice * inputValue).ToString()));
            row.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal((price * inputValue).ToString()));

            Peripheral.PerInterface mainFormScreen = new Peripheral.PerInterface();
            // The display shows TotalInMoney as it stands at this point; this method does not
            // recompute the totals labels.
            mainFormScreen.PosScreenOut(ScreenAType.显示金额, mainForm.TotalInMoney.Text);

            mainForm.txbInput.Text = string.Empty;
            // The state and steps saved before entering 修改数量 are restored, so the user returns to
            // selling or returning as before.
            RetailVar.SetRetailCurrState(RetailVar.PreviousState);
            RetailVar.Steps = RetailVar.PreviousSteps;
            if (RetailVar.PreviousState == RetailState.退货状态)
                mainForm.lblTip.Text = "退货中";
            else
                mainForm.lblTip.Text = "销售中";
            mainForm.ClearInputText();
            // A zero-price row triggers a save of the form's data to file through
            // UIHelper.DataToFile.
            if (price == 0)
                UIHelper.DataToFile.SaveFileData(mainForm);
        }
        /// <summary>
        /// 获取相同商品的总数量
        /// </summary>
        /// <param name="cell"></param>
        private static decimal GetSameCellTotalQty(DataGridViewRow cell)
        {
            decimal totalQty = 0;
            for (int i = 0; i < mainForm.dgvMain.Rows.Count; i++)
            {
                DataGridViewRow row = mainForm.dgvMain.Rows[i];
                // Rows match on pid and on itemname, with null itemname treated as an empty
                // string. Each matching quantity is multiplied by its unitrate so that rows in
                // different units add up. The row passed in is also counted.
                if (cell.Cells["pid"].Value.Equals(row.Cells["pid"].Value) && (cell.Cells["itemname"].Value ?? "").Equals(row.Cells["itemname"].Value ?? ""))
                {
                    totalQty = totalQty + (Convert.ToDecimal(row.Cells["qty"].Value) * Convert.ToDecimal(row.Cells["unitrate"].Value));
                }
            }
            return totalQty;
        }

        /// <summary>
        /// 行操作后是否允许修改数量
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        internal static bool CheckAllowToChangeQty(string state)
        {
            // Cancellation rows ("J...") and correction rows ("G...-1") may not change quantity.
            // Unmarked rows ("0") and corrected originals ("G...-2") may. The test uses the first
            // and last characters only.
            if (state.Substring(0, 1).Equals("J") || (state.Substring(0, 1).Equals("G") && state.Substring(state.Length - 1, 1).Equals("1")))
                return false;
            return true;
        }
        /// <summary>
        /// 验证修改的数量是否小于已更正的数量
        /// </summary>
        /// <returns></returns>
        private static bool CheckModifyQty(DataGridViewRow selectedRow, decimal modifyQty)
        {
            // Only rows whose mark contains "G" are limited; every other row accepts any quantity.
            if (selectedRow.Cells["state"].Value.ToString().Contains("G"))
            {
                decimal totalQty = 0;
                // The key is the index part between the dashes, and the suffix is the last part.
                // For example, in "G-3-1" the key is '3' and the suffix is '1'.
                string key = selectedRow.Cells["state"].Value.ToString().Split('-')[1];
                foreach (DataGridViewRow row in mainForm.dgvMain.Rows)
                {
                    string value = row.Cells["state"].Value.ToString();
                    // The correction rows of this index are summed with their sign flipped.
                    // Example: original "G-3-2" with one correction row "G-3-1" of qty -2 gives
                    // totalQty 2, so a new quantity of 1 is refused and 2 is allowed.
                    if (value != "0" && key == value.Split('-')[1] && value.Split('-')[2] == "1")
                    {
                        totalQty += -decimal.Parse(row.Cells["qty"].Value.ToString());
                    }
                }
                return (modifyQty >= totalQty);
            }
            else
                return true;
        }
        #endregion
    }
}
