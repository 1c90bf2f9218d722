/*
 * Drives the sale screen as a cashier would, through keys, the input box and footer buttons
 * inherited from SaleScreen, then reads back grid cells, Due, TotalQty, the tip line, RetailVar
 * state, local settings, hung bills and the recovery file. A modal dialog blocks the key or click
 * that opens it, so each test queues its answer with Answer, AnswerValue or AnswerBox before that
 * key. All tests share one logged-in till from SellFixture, but the SaleScreen constructor gives
 * each a new, empty sale screen. Bills saved or hung by earlier tests stay in the database, so
 * counts are taken relative to a reading made first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Xunit;
using static TestSupport.TillStart;
using ZalneVio.Controls;

namespace Sell.Tests
{
    /// <summary>
    /// Selling on the sale screen: each job through its key or button as the cashier gives it, the dialogs
    /// answered as the cashier would, the grid, totals, database and the stand-in read back.
    /// Goods of the stand-in: 可口可乐 6928804011173 3.50 (code P0001, also a 箱 of 78.00), 农夫山泉 6921168509256 2.00
    /// (lowest 1.50), 康师傅 6920152400012 4.50, 蓝牙耳机X1 6970000000018 199.00 with serials, 水杯 6970000000070 15.00
    /// (lowest 12.00), weighed apples P0006 (scale code 10006).
    /// </summary>
    public class SellTests : SaleScreen, IClassFixture<SellFixture>
    {
        /// <summary>
        /// Codes entered through Enter in barcode mode; they must match the goods the till
        /// downloaded.
        /// </summary>
        private const string Cola = "6928804011173", Water = "6921168509256", Noodles = "6920152400012",
            Earphone = "6970000000018", Cup = "6970000000070";

        /// <param name="till">set up, downloaded and logged in once for all tests</param>
        public SellTests(SellFixture till)
        {
        }

        /// <summary>The cashier taps a line of the bill (↑/↓ only highlight a line, see RetailHelper.SelectProductRow).</summary>
        private void SelectRow(int row)
        {
            SelectRow(retail.dgvMain, row);
        }

        private static void SelectRow(DataGridView grid, int row)
        {
            // The first visible cell is used because a DataGridView does not accept a hidden cell
            // as its current cell.
            grid.CurrentCell = grid.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        /// <summary>The cashier types into a value dialog (改价, 折扣, 折让, 备注, 说明) and confirms.</summary>
        private static void AnswerValue(string value)
        {
            // Queued before the caller's key, since InputValueForm is modal and the Answer timer
            // finds it inside that dialog's loop.
            Answer<InputValueForm>(form =>
            {
                Field<TextBoxPos>(form, "txtValue").Text = value;
                Field<ButtonPos>(form, "btnOk").PerformClick();
            });
        }

        /// <summary>
        /// Covers barcode, user code and scale-barcode entry, plus a code with two units that opens
        /// the selector.
        /// </summary>
        [Fact]
        public void EnterGoods_ByBarcodeCodeAndWeighedBarcode_SeveralMatchesOpenTheSelector()
        {
            Enter(Noodles);
            // 编码条码 → 商品编码 (Insert), kept in the local settings, and back
            Key(Keys.Insert);
            Assert.Equal("商品编码", Field<Label>(retail, "lblInputCodeType").Text);
            // GetBarcodeInputType reads the stored mode, so this checks the persisted setting as
            // well as the label.
            Assert.Equal((int)InputCodeType.UserCode, CommonUtils.GetBarcodeInputType());
            Enter("P0002");
            // Switching back to barcode mode matters because later tests share these local
            // settings and enter barcodes.
            Key(Keys.Insert);
            Assert.Equal((int)InputCodeType.BarCode, CommonUtils.GetBarcodeInputType());
            // price barcode of the label scale: 20 + code 10006 + 012.80 + check digit
            Enter("2010006012805");
            // P0001 has two units: the selector opens, the cashier takes the 箱
            Answer<PtypeSelector>(selector =>
            {
                // Index 1 is the second unit listed; the unitname assertion below expects it to be
                // the 箱.
                SelectRow(selector.dataGridViewPos1, 1);
                selector.GetResults();
            });
            Enter("P0001");

            // Lines keep entry order, so the scale-barcode line is third and the 箱 line last.
            Assert.Equal(new[] { "康师傅红烧牛肉面", "农夫山泉550ml", "散装红富士苹果", "可口可乐330ml" },
                retail.dgvMain.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["fullname"].Value));
            Assert.Equal(12.80m, Number(2, "total"));
            Assert.Equal("2010006012805", Cell(2, "barcode"));
            Assert.Equal("箱", Cell(3, "unitname"));
            // Due sums the line totals, 97.30 here.
            Assert.Equal(4.50m + 2.00m + 12.80m + 78.00m, Due);
            // Four lines count 1 each, so the weighed line counts as quantity 1, not its weight.
            Assert.Equal(4m, TotalQty);
            Assert.Equal(string.Empty, retail.txbInput.Text);
        }

        [Fact]
        public void EditLines_QuantityOneMoreOneLessCorrectAndDelete_UpdateGridAndTotals()
        {
            Enter(Water);
            Enter(Noodles);
            // F2 makes the next Enter a quantity for the current line, the noodles just entered: 3
            // × 4.50 = 13.50.
            Key(Keys.F2);       // 数量
            Enter("3");
            Assert.Equal(13.50m, Number(1, "total"));
            // Ctrl+Add and Ctrl+Subtract step the current line by one each, leaving it at 3, so
            // Due is 2.00 + 13.50.
            Key(Keys.Control | Keys.Add);
            Assert.Equal(4m, Number(1, "qty"));
            Key(Keys.Control | Keys.Subtract);
            Assert.Equal(3m, Number(1, "qty"));
            Assert.Equal(15.50m, Due);

            // Correcting 1 adds a reversal line of −1 instead of lowering the original, which is
            // marked G-1-2; Due falls 4.50 to 11.00 and TotalQty to 1 + 3 − 1.
            Key(Keys.F5);       // 更正 one of the current line: a reversal line
            Enter("1");
            Assert.Equal(3, Rows);
            Assert.Equal(-1m, Number(2, "qty"));
            Assert.Equal(-4.50m, Number(2, "total"));
            Assert.Equal("G-1-2", Cell(1, "state"));
            Assert.Equal(11.00m, Due);
            Assert.Equal(3m, TotalQty);

            SelectRow(0);
            // The delete confirmation is queued before F4. Removing the water leaves 13.50 − 4.50
            // = 9.00 and quantity 3 − 1 = 2.
            AnswerBox(DialogResult.OK);
            Key(Keys.F4);       // 删除 the water
            Assert.Equal(2, Rows);
            Assert.DoesNotContain(retail.dgvMain.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["fullname"].Value == "农夫山泉550ml");
            Assert.Equal(9.00m, Due);
            Assert.Equal(2m, TotalQty);
        }

        [Fact]
        public void QuantityChecks_RefuseBadQuantitiesAndLinesAlreadyCorrected()
        {
            Enter(Water);
            // With the only line at 1, Ctrl+Subtract is refused with a tip and the quantity is
            // unchanged.
            Key(Keys.Control | Keys.Subtract);
            Assert.Equal("数量不能小于1！", Tip);
            Key(Keys.F2);
            Enter("0");
            Assert.Equal("请输入正确的数量！", Tip);
            // After the refused 0 the quantity prompt stays open, so this Enter sets the line to
            // 3.
            Enter("3");
            Assert.Equal(3m, Number(0, "qty"));

            // Correcting 4 of 3 is refused and adds no row. The prompt stays open, so Enter("2")
            // then adds the reversal line.
            Key(Keys.F5);
            Enter("4");
            Assert.Equal("更正数量大于商品过机数量。", Tip);
            Assert.Equal(1, Rows);
            Enter("2");
            Assert.Equal(2, Rows);
            Key(Keys.Escape);

            // the line may not drop below what was corrected, the reversal line takes no quantity
            SelectRow(0);
            Key(Keys.F2);
            // 1 is below the 2 already corrected, so the original line keeps 3.
            Enter("1");
            Assert.Equal("输入的数量不能小于已更正的数量！", Tip);
            Assert.Equal(3m, Number(0, "qty"));
            Key(Keys.Escape);
            SelectRow(1);
            // On the reversal line F2 is refused at once, and the line keeps −2.
            Key(Keys.F2);
            Assert.Equal("该商品已被删除或更正，不能修改数量", Tip);
            Assert.Equal(-2m, Number(1, "qty"));
        }

        [Fact]
        public void ManualPriceAndLineDiscount_SetTheLinePrice()
        {
            Enter(Cup);
            Enter(Water);
            AnswerValue("1.80");
            // Multiply reprices the current line, the water, to the value queued above.
            Key(Keys.Multiply);     // 改价
            Assert.Equal(1.80m, Number(1, "price"));
            Assert.Equal(1.80m, Number(1, "total"));

            SelectRow(0);
            AnswerValue("0.9");
            // Divide applies the line discount to the selected cup: 15.00 × 0.9 = 13.50.
            Key(Keys.Divide);       // 单项折扣
            Assert.Equal(13.50m, Number(0, "price"));
            Assert.Equal(0.9m, Number(0, "discount"));
            // Due is 13.50 + 1.80. TotalMoney keeps the list prices 15.00 + 2.00, and
            // PreferenceMoney is the 1.70 between, so the manual price counts as preference too.
            Assert.Equal(15.30m, Due);
            Assert.Equal(17.00m, Convert.ToDecimal(retail.TotalMoney.Text));
            Assert.Equal(1.70m, Convert.ToDecimal(retail.PreferenceMoney.Text));
        }

        [Fact]
        public void PriceBelowTheLowestSalePrice_IsRefused()
        {
            Enter(Water);
            List<string> boxes = new List<string>();
            AnswerValue("1.20");
            // Both answers are queued: the value dialog first, then the refusal box it raises.
            // Single proves exactly one box appeared.
            AnswerBox(DialogResult.OK, boxes);
            Key(Keys.Multiply);
            Assert.Contains("低于最低售价1.50，不允许销售", Assert.Single(boxes));
            // After the refusal the price stays at the list price 2.00.
            Assert.Equal(2.00m, Number(0, "price"));
            Assert.Equal(2.00m, Due);
        }

        [Fact]
        public void BillDiscountAndAllowance_AreSpreadOverTheLines()
        {
            Enter(Cup);
            Enter(Water);
            Enter(Cola);
            AnswerValue("0.9");
            // 整单折扣 has neither button nor default key: the dispatcher runs it as a key set for it would
            typeof(RetailForm).GetMethod("RunFunction", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, new[] { typeof(string) }, null).Invoke(retail, new object[] { "btnBillDiscount" });
            // Each price is multiplied by 0.9: 15.00→13.50, 2.00→1.80, 3.50→3.15, so Due is 18.45.
            Assert.Equal(new[] { 13.50m, 1.80m, 3.15m }, Enumerable.Range(0, 3).Select(i => Number(i, "price")));
            Assert.Equal(18.45m, Due);

            AnswerValue("0.45");
            Key(Keys.Home);         // 整单折让 by the amounts, the rest on the last line
            // The 0.45 is shared by amount: 13.50 × 0.45 / 18.45 ≈ 0.33 and 1.80 × 0.45 / 18.45 ≈
            // 0.04, and the last line takes the 0.08 left.
            Assert.Equal(new[] { 13.17m, 1.76m, 3.07m }, Enumerable.Range(0, 3).Select(i => Number(i, "total")));
            Assert.Equal(18.00m, Due);
            // PreferenceMoney is the list total 20.50 minus the 18.00 due.
            Assert.Equal(2.50m, Convert.ToDecimal(retail.PreferenceMoney.Text));
        }

        [Fact]
        public void Sum_MergesEqualGoods()
        {
            Enter(Water);
            Enter(Cola);
            Enter(Water);
            // The two water lines merge into the first, with qty 2 and total 4.00. The cola line
            // stays, so Due is 4.00 + 3.50.
            Click("ToolSum");
            Assert.Equal(2, Rows);
            Assert.Equal(2m, Number(0, "qty"));
            Assert.Equal(4.00m, Number(0, "total"));
            Assert.Equal(7.50m, Due);
        }

        [Fact]
        public void Salesman_GoesOnTheLineAndTheGoodsEnteredAfter()
        {
            Enter(Water);
            Answer<Selector>(selector =>
            {
                DataGridView grid = Field<DataGridViewPos>(selector, "dgvSaleMan");
                // The salesman is picked by usercode Y002, not by row position.
                SelectRow(grid, grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["usercode"].Value == "Y002").Index);
                Field<ButtonPos>(selector, "btnOk").PerformClick();
            });
            Key(Keys.F10);
            Enter(Cola);
            // The salesman is set on the current line, the water, and carried to the cola entered
            // after; 12 is the id the downloaded data gives Y002.
            Assert.Equal("导购小陈", Cell(0, "saleefullname"));
            Assert.Equal("导购小陈", Cell(1, "saleefullname"));
            Assert.Equal(12, Convert.ToInt32(Cell(1, "saleeid")));
        }

        [Fact]
        public void Serials_CheckedWithTheServer_CountTheLine_AndTheLastOneDeletes()
        {
            Enter(Earphone);
            List<string> boxes = new List<string>();
            Answer<SerialInputForm>(form =>
            {
                TextBox serial = Field<TextBox>(form, "txb_Serial");
                foreach (string sn in new[] { "SN-X1-0001", "SN-X1-0002", "SN-NONE" })
                {
                    // The box is queued just before the unknown serial is confirmed, so it catches
                    // only that message.
                    if (sn == "SN-NONE") AnswerBox(DialogResult.OK, boxes);
                    serial.Text = sn;
                    Field<Button>(form, "BtnConfirm").PerformClick();
                }
                Field<Button>(form, "btnCancel").PerformClick();
            });
            Click("ToolSerial");
            Assert.Equal("序列号不存在！", Assert.Single(boxes));
            // Accepted serials share one cell joined by 'я', and the quantity equals their count:
            // 2 × 199.00 = 398.00.
            Assert.Equal("SN-X1-0001яSN-X1-0002", Cell(0, "serial"));
            Assert.Equal(2m, Number(0, "qty"));
            Assert.Equal(398.00m, Due);

            AnswerBox(DialogResult.OK);
            // After the queued OK confirmation, the last serial is removed and the quantity drops
            // to match.
            Click("ModifySerial");  // 序列号删除
            Assert.Equal("SN-X1-0001", Cell(0, "serial"));
            Assert.Equal(1m, Number(0, "qty"));
            Assert.Equal(199.00m, Due);
        }

        [Fact]
        public void GiftLineCommentAndBillDescription()
        {
            Enter(Cola);
            Enter(Water);
            // The current line, the water, becomes a gift with total 0, so Due is the cola alone.
            Click("ToolGift");
            Assert.Equal(1, Convert.ToInt32(Cell(1, "isgift")));
            Assert.Equal(0m, Number(1, "total"));
            Assert.Equal(3.50m, Due);

            AnswerValue("不要袋子");
            Click("RtoolBillComment");
            Assert.Equal("不要袋子", Cell(1, "billcomment"));
            AnswerValue("下午送货");
            Click("RtoolBillDescription");
            // The bill description goes to RetailVar.BillDescription, not to a grid line as the
            // comment did.
            Assert.Equal("下午送货", RetailVar.BillDescription);
        }

        [Fact]
        public void HangBill_StoresTheDraft_AndRecallRestoresTheLines()
        {
            // Counted first because earlier tests sharing the database may have left hung bills.
            int before = PosSaleBillManager.GetBills(1).Count;
            Enter(Cola);
            Enter(Water);
            // F6 on a filled screen hangs the bill and clears the grid. The newest bill by
            // PosBillNumberID is taken as this one.
            Key(Keys.F6);           // 挂单
            Assert.Equal(0, Rows);
            BillIndex hung = PosSaleBillManager.GetBills(1).OrderBy(b => b.PosBillNumberID).Last();
            Assert.Equal(before + 1, PosSaleBillManager.GetBills(1).Count);
            Assert.Equal(2, hung.details.Count);
            Assert.Equal(string.Format("挂单：{0}", before + 1), Field<Label>(retail, "HangCount").Text);

            Answer<HangBillForm>(form =>
            {
                DataGridView grid = Field<DataGridViewPos>(form, "dgvBills");
                SelectRow(grid, grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["billcode"].Value == hung.BillCode).Index);
                Field<ButtonPos>(form, "btnOk").PerformClick();
            });
            // On an empty screen F6 recalls instead, through HangBillForm.
            Key(Keys.F6);           // 取单 on the empty screen
            Assert.Equal(new[] { "可口可乐330ml", "农夫山泉550ml" },
                retail.dgvMain.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["fullname"].Value));
            Assert.Equal(5.50m, Due);
            // The recalled bill keeps its code and returns to Write state.
            Assert.Equal(hung.BillCode, retail.BillCode.Text);
            Assert.Equal(RetailState.Write, RetailVar.RetailCurrState);
        }

        [Fact]
        public void HangBill_IsRefusedAtTheMaximum()
        {
            PosComSysSataMD config = PosComSysdataManager.GetNormalConfigInfo();
            int max = config.MAXHangBillCount.Value;
            int count = PosSaleBillManager.GetBills(1).Count;
            // Setting the maximum to the current count makes the next hang one too many.
            config.MAXHangBillCount = count;
            PosComSysdataManager.SaveNormalConfigInfo(config);
            PosComSysdataCache.InvalidateCache();
            try
            {
                Enter(Cola);
                Key(Keys.F6);
                Assert.Equal(string.Format("挂单数已达到最大允许挂单数{0}，不能再挂单！", count), Tip);
                Assert.Equal(1, Rows);
                // After the refusal the line stays on screen and no bill is stored.
                Assert.Equal(count, PosSaleBillManager.GetBills(1).Count);
            }
            finally
            {
                // Restores the maximum and drops the cache so later tests sharing the till can
                // hang bills again.
                config.MAXHangBillCount = max;
                PosComSysdataManager.SaveNormalConfigInfo(config);
                PosComSysdataCache.InvalidateCache();
            }
        }

        [Fact]
        public void TradeQuery_BrowsesPreviousAndNext_AndLoadsTheBillIntoTheScreen()
        {
            // two sales paid in cash (结算, the cash due confirmed), a second apart as bills are ordered by time
            string eid = UserInfo.EID.ToString();
            string[] codes = new string[2];
            foreach (int i in new[] { 0, 1 })
            {
                if (i == 1) System.Threading.Thread.Sleep(1100);
                Enter(i == 0 ? Water : Cola);
                Answer<BalanceForm>(form => form.DoOk());
                // Add settles the bill through the BalanceForm answer queued just above.
                Key(Keys.Add);
                // Reads back the code of the bill just saved for this cashier.
                codes[i] = (string)TranQueryManager.GetLastBillCode(eid).Rows[0]["billcode"];
            }
            Assert.NotEqual(codes[0], codes[1]);

            List<string> shown = new List<string>();
            Answer<TranQueryForm>(form =>
            {
                DataGridView grid = Field<DataGridViewPos>(form, "dgvBills");
                shown.Add((string)grid.Rows[0].Cells["billcode"].Value);
                foreach (string button in new[] { "btnPre", "btnNext", "btnPre" })
                {
                    Field<ButtonPos>(form, button).PerformClick();
                    shown.Add((string)grid.Rows[0].Cells["billcode"].Value);
                }
                Field<ButtonPos>(form, "btnOk").PerformClick();
            });
            Key(Keys.F12);
            // The query opens on the newer bill. btnPre steps to the older and btnNext back again.
            Assert.Equal(new[] { codes[1], codes[0], codes[1], codes[0] }, shown);
            Assert.Equal(RetailState.QuerySale, RetailVar.RetailCurrState);
            // btnOk loads the bill last shown, the older water sale, in QuerySale state.
            Assert.Equal(codes[0], retail.BillCode.Text);
            Assert.Equal("农夫山泉550ml", Cell(0, "fullname"));
            Assert.Equal(2.00m, Due);
        }

        /// <summary>A saved bill shown by the trade query is no open sale: nothing is kept to bring back after a crash.</summary>
        [Fact]
        public void TradeQuery_LeavesNoOpenSaleToRecover()
        {
            Enter(Water);
            Answer<BalanceForm>(form => form.DoOk());
            Key(Keys.Add);
            Answer<TranQueryForm>(form => Field<ButtonPos>(form, "btnOk").PerformClick());
            Key(Keys.F12);
            Assert.Equal(RetailState.QuerySale, RetailVar.RetailCurrState);
            Assert.Equal("农夫山泉550ml", Cell(0, "fullname"));
            // The recovery file is absent while a queried bill is shown.
            Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RetailData.xml")));
        }

        [Fact]
        public void OpenSale_IsOfferedAgainAfterACrash()
        {
            Enter(Cola);
            Enter(Water);
            Key(Keys.F2);
            Enter("2");
            string code = retail.BillCode.Text;
            // the program dies with the sale open: the next start offers it
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RetailData.xml")));
            // Hiding keeps the first screen undisposed and the recovery file in place while a
            // second RetailForm starts.
            retail.Hide();
            List<string> boxes = new List<string>();
            // Queued before Open because the new screen asks its recovery question while starting.
            AnswerBox(DialogResult.Yes, boxes);
            using (RetailForm restarted = Open())
            {
                Assert.Equal("系统检测到上次有未完成的交易，是否恢复？", Assert.Single(boxes));
                Assert.Equal(2, restarted.dgvMain.Rows.Count);
                // The restored water line keeps quantity 2, so Due is 3.50 + 2 × 2.00 = 7.50 under
                // the same bill code.
                Assert.Equal(2m, Convert.ToDecimal(restarted.dgvMain.Rows[1].Cells["qty"].Value));
                Assert.Equal(7.50m, Convert.ToDecimal(restarted.TotalInMoney.Text));
                Assert.Equal(code, restarted.BillCode.Text);
                Assert.Equal(RetailState.Write, RetailVar.RetailCurrState);
            }
        }
    }
}
