using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosUI;
using LitJson;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using TestSupport;
using Xunit;

namespace Stock.Tests
{
    /// <summary>
    /// Stock, store and delivery functions of the sale screen, as the cashier runs them against the ERP
    /// stand-in. Seed: P0004 has 3 in 总店前仓 (the till's warehouse) and none in 总店后仓; P0003 has 60 and 120.
    /// </summary>
    public class StockTests : IClassFixture<Till>
    {
        /// <summary>
        /// One Till per test class, as IClassFixture gives it: its setup and download run once, and
        /// every test starts from its own Open().
        /// </summary>
        private readonly Till till;

        public StockTests(Till till)
        {
            this.till = till;
        }

        /// <summary>
        /// Selector and query forms here keep their grid in a private field named grid; Field finds
        /// it on the form or a base type and throws MissingFieldException if none has it.
        /// </summary>
        private static DataGridView Grid(Form selector)
        {
            return TillStart.Field<DataGridView>(selector, "grid");
        }

        /// <summary>
        /// Gives one string per grid row, in grid order, made of the named columns' texts joined by
        /// single spaces. For example, cells 总店前仓, P0004 and 3.0000 give "总店前仓 P0004 3", the shape
        /// of the tests' expected arrays.
        /// </summary>
        private static string[] Rows(DataGridView grid, params string[] columns)
        {
            return grid.Rows.Cast<DataGridViewRow>()
                .Select(row => string.Join(" ", columns.Select(c => Text(row.Cells[c].Value))))
                .ToArray();
        }

        /// <summary>A cell's text, numbers without trailing zeros.</summary>
        private static string Text(object value)
        {
            decimal number;
            // A null cell becomes an empty string here, which does not parse and is returned as
            // is.
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            // Any text that parses as a decimal is rewritten with at most two decimals and no
            // trailing zeros: 48.000 gives 48, 2.50 gives 2.5 and 1.234 rounds to 1.23, while a
            // digits-only code such as 001 comes back as 1. The invariant culture keeps the parse
            // independent of the thread culture.
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out number) ? number.ToString("0.##", CultureInfo.InvariantCulture) : text;
        }

        /// <summary>A line of qty of the goods (code or barcode): entered, then 数量.</summary>
        private static void AddLine(RetailForm retail, string code, int qty)
        {
            // The goods line has to exist before 数量 runs, and the quantity is typed only after
            // btnQty, so the Enter that follows sets that line's quantity.
            Till.Enter(retail, code);
            Till.Run(retail, "btnQty");
            Till.Enter(retail, qty.ToString());
        }

        /// <summary>Sells a line and checks out in cash; the saved bill's code.</summary>
        private string Sell(RetailForm retail, string code, int qty)
        {
            // Read before the line is added, so the code returned is the one shown for this sale.
            string billCode = retail.BillCode.Text;
            AddLine(retail, code, qty);
            // Registered before Balance runs, since the checkout form opens inside that call;
            // returning true stops this answerer after one form.
            till.OnDialog<BalanceForm>(f => { f.DoOk(); return true; });
            Till.Run(retail, "Balance");
            return billCode;
        }

        /// <summary>Sells 4 P0002, then 寄存: 李四 deposits 3 of them; the sale's bill code.</summary>
        private string SellAndDeposit(RetailForm retail)
        {
            string billCode = Sell(retail, "P0002", 4);
            // Both answerers go in before btnDeposit runs. The selector is accepted as it opens,
            // then the goods dialog gets its first row ticked, 3 to deposit and 李四 as depositor.
            till.OnDialog<DepositBillSelector>(f => { Till.Click(f, "btnOk"); return true; });
            till.OnDialog<DepositGoods>(f =>
            {
                DataGridViewRow row = TillStart.Field<DataGridView>(f, "DetailGrid").Rows[0];
                row.Cells["ckAll"].Value = true;
                row.Cells["depositqty"].Value = "3";
                TillStart.Field<Control>(f, "txtDepositPerson").Text = "李四";
                // On this form the confirm button's field is named BtnOk, unlike btnOk elsewhere;
                // Field matches names exactly.
                Till.Click(f, "BtnOk");
                return true;
            });
            Till.Run(retail, "btnDeposit");
            return billCode;
        }

        [Fact]
        public void StockQuery_ShowsTheGoodsStockInTheTillsWarehouse()
        {
            // Disposing the screen at the end of the using stops and drops every answerer
            // registered during the test.
            using (RetailForm retail = till.Open())
            {
                string[] rows = null;
                till.OnDialog<StockQueryFrm>(f =>
                {
                    TillStart.Field<Control>(f, "txtPtype").Text = "P0004";
                    Till.Click(f, "btnFilter");
                    rows = Rows(Grid(f), "kfullname", "pusercode", "qty");
                    // The query form has nothing to confirm, so the answer closes it itself once
                    // the grid is read.
                    f.Close();
                    return true;
                });
                Till.Run(retail, "btnstockquery");
                Assert.Equal(new[] { "总店前仓 P0004 3" }, rows);
            }
        }

        [Fact]
        public void TransferGoods_AsksThenSendsARequestForTheShortfallFromTheOtherWarehouse()
        {
            using (RetailForm retail = till.Open())
            {
                int sent = till.Kept("transferApplies").Count;
                AddLine(retail, "6920152400012", 65);   // P0003 by the bag: 5 more than 总店前仓 holds
                string qty = null;
                string[] rows = null;
                till.OnDialog<StockQueryFrm>(f =>
                {
                    // txtQty holds the shortfall the form proposes: 65 asked minus 60 in 总店前仓
                    // gives 5.
                    qty = TillStart.Field<Control>(f, "txtQty").Text;
                    // Only the other warehouse is listed, with its 120 of P0003.
                    rows = Rows(Grid(f), "kfullname", "qty");
                    Till.Click(f, "btnOk");
                    return true;
                });
                Till.Run(retail, "TransferGoods");

                // The question comes first and is confirmed with Yes by Open's answerer, which
                // lets the request go out.
                Assert.Equal("当前商品'P0003'库存不足，是否发起调货申请？", till.Messages.First());
                Assert.Equal("5", qty);
                Assert.Equal(new[] { "总店后仓 120" }, rows);
                Assert.Contains("调货申请已发送！", till.Messages);
                // Skips past the baseline and requires exactly one new apply, whose four fields,
                // read in order, must be 3, 5, 2 and 1. Here 2 is the warehouse id the SwitchStock
                // test finds for 总店后仓.
                JsonData apply = till.Kept("transferApplies").Skip(sent).Single();
                Assert.Equal("3 5 2 1", string.Join(" ", new[] { "ptypeid", "qty", "outkid", "inkid" }.Select(k => apply[k].ToString())));
            }
        }

        [Fact]
        public void TransferGoods_IsNotMadeWhileTheTillHasEnough_NorFromAWarehouseWithTooLittle()
        {
            using (RetailForm retail = till.Open())
            {
                int sent = till.Kept("transferApplies").Count;
                AddLine(retail, "P0004", 2);
                // With 2 of the 3 held, the function only reports on the tip line and shows no
                // message box, so Messages, cleared by Open, stays empty.
                Till.Run(retail, "TransferGoods");
                Assert.Equal("当前商品'P0004'库存充足，不需要调货！", retail.lblTip.Text);
                Assert.Empty(till.Messages);

                // 5: 2 short, and 总店后仓 has none to give
                Till.Run(retail, "btnQty");
                // No code is entered: btnQty and this Enter change the quantity of the line
                // already on the screen.
                Till.Enter(retail, "5");
                string qty = null;
                till.OnDialog<StockQueryFrm>(f =>
                {
                    qty = TillStart.Field<Control>(f, "txtQty").Text;
                    Till.Click(f, "btnOk");
                    // Close follows OK so the form is gone whichever way OK ends.
                    f.Close();
                    return true;
                });
                Till.Run(retail, "TransferGoods");
                Assert.Equal("2", qty);
                Assert.Contains("仓库'总店后仓'的库存不足，不能从该仓库调货！", till.Messages);
                // Unchanged count: the refusal sent no apply.
                Assert.Equal(sent, till.Kept("transferApplies").Count);
            }
        }

        [Fact]
        public void SwitchStock_TheChosenWarehouseBecomesTheTills()
        {
            using (RetailForm retail = till.Open())
            {
                till.OnDialog<KtypeSelector>(f =>
                {
                    // This selector's grid is the public field dataGridViewPos1, so it is used
                    // directly.
                    DataGridView grid = f.dataGridViewPos1;
                    // Choosing means making a cell of the 总店后仓 row current; Single fails the test
                    // if that name is missing or listed twice.
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["kfullname"].Value == "总店后仓").Cells["kfullname"];
                    Till.Click(f, "btnOk");
                    return true;
                });
                Till.Run(retail, "SwitchStock");
                Assert.Equal("当前仓库：总店后仓", retail.lblTip.Text);
                // The choice reaches the program's settings, not only the tip line.
                Assert.Equal("总店后仓", PosConfigInfo.KFullName);

                string billCode = Sell(retail, "P0002", 1);
                // The bill sold after the switch is saved with warehouse id 2.
                Assert.Equal(2, TranQueryManager.GetBillInfo(billCode).KID);
            }
        }

        [Fact]
        public void SwitchKh_TheChosenCustomerIsOnTheSavedBill()
        {
            using (RetailForm retail = till.Open())
            {
                till.OnDialog<BtypeSelector>(f =>
                {
                    // Grid is called twice but returns the same field, so setting CurrentCell
                    // selects the 会员客户 row.
                    Grid(f).CurrentCell = Grid(f).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["fullname"].Value == "会员客户").Cells["fullname"];
                    Till.Click(f, "btnOk");
                    return true;
                });
                Till.Run(retail, "SwitchKh");
                Assert.Equal("当前客户：会员客户", retail.lblTip.Text);

                string billCode = Sell(retail, "P0002", 1);
                Assert.Equal(2, TranQueryManager.GetBillInfo(billCode).BID);
            }
        }

        [Fact]
        public void Deposit_PickUp_Query()
        {
            using (RetailForm retail = till.Open())
            {
                int uploaded = till.Kept("depositBills").Count;
                string billCode = SellAndDeposit(retail);
                Assert.Contains("寄存保存成功！", till.Messages);

                till.OnDialog<PickUpSelector>(f => { Till.Click(f, "btnOk"); return true; });
                till.OnDialog<PickUpGoods>(f =>
                {
                    // Picks up 2 of the 3 deposited, leaving 1, as the query then shows.
                    Grid(f).Rows[0].Cells["pickupqty"].Value = "2";
                    Till.Click(f, "btnOk");
                    return true;
                });
                Till.Run(retail, "btnDepositGet");
                Assert.Contains("寄存取货成功！", till.Messages);

                string[] rows = null;
                till.OnDialog<PickUpQuery>(f =>
                {
                    rows = Rows(Grid(f), "BillCode", "DepositPerson", "UserCode", "depositedqty", "pickedupqty", "remainqty");
                    f.Close();
                    return true;
                });
                Till.Run(retail, "btnDepositSearch");
                // One row for the sale's bill: 3 deposited, 2 picked up, so 3 − 2 = 1 remains.
                Assert.Equal(new[] { billCode + " 李四 P0002 3 2 1" }, rows);

                // the deposit and the pick-up were both uploaded
                TillStart.WaitFor(() => till.Kept("depositBills").Count == uploaded + 2, 10, "deposit uploads");
                // The last upload is the pick-up, so its first line carries both the deposited and
                // the picked-up count.
                JsonData detail = till.Kept("depositBills").Last()["details"][0];
                Assert.Equal("3 2", detail["depositedqty"] + " " + detail["pickedupqty"]);
            }
        }

        [Fact]
        public void Deposit_LeavesAllItDepositedToPickUp()
        {
            using (RetailForm retail = till.Open())
            {
                int uploaded = till.Kept("depositBills").Count;
                string billCode = SellAndDeposit(retail);
                // Right after the deposit nothing has been picked up, so the remainder in the
                // till's own database equals the 3 deposited.
                Assert.Equal(3m, DepositBillManager.GetBill(billCode).details[0].remainqty);
                // The upload arrives after the local save, so the count is polled instead of read
                // at once.
                TillStart.WaitFor(() => till.Kept("depositBills").Count == uploaded + 1, 10, "deposit upload");
                Assert.Equal("3", till.Kept("depositBills").Last()["details"][0]["remainqty"].ToString());
            }
        }

        [Fact]
        public void PickUp_MoreThanDeposited_IsRefusedAndNothingSaved()
        {
            using (RetailForm retail = till.Open())
            {
                string billCode = SellAndDeposit(retail);
                till.OnDialog<PickUpSelector>(f => { Till.Click(f, "btnOk"); return true; });
                till.OnDialog<PickUpGoods>(f =>
                {
                    // 4 is more than the 3 deposited.
                    Grid(f).Rows[0].Cells["pickupqty"].Value = "4";
                    Till.Click(f, "btnOk");
                    // Cancel after OK ends the dialog without a pick-up, whether or not the
                    // refused OK kept it open.
                    Till.Click(f, "btnCancel");
                    return true;
                });
                Till.Run(retail, "btnDepositGet");
                Assert.Contains("第1行商品本次取货数量大于可取货数量！", till.Messages);
                Assert.DoesNotContain("寄存取货成功！", till.Messages);
                // Nothing was saved locally: pickedupqty is still 0.
                Assert.Equal(0m, DepositBillManager.GetBill(billCode).details[0].pickedupqty);
            }
        }

        /// <summary>
        /// Both functions open the same stat form, each with its own quantity column: applyqty for
        /// the apply query, checkqty for the check query. expected holds the usercode-and-quantity
        /// rows for that column.
        /// </summary>
        [Theory]
        [InlineData("btnDeliveryApplyQuery", "applyqty", "P0001 48", "P0003 24")]
        [InlineData("btnDeliveryCheckQuery", "checkqty", "P0001 24", "P0003 20")]
        public void DeliveryQuery_ShowsTheDeliveriesIntoTheTillsWarehouse(string function, string column, params string[] expected)
        {
            using (RetailForm retail = till.Open())
            {
                string[] rows = null;
                till.OnDialog<PtypeDeliveryStatForm>(f =>
                {
                    TillStart.Field<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2024, 5, 1);
                    Till.Click(f, "btnQuery");
                    DataGridView grid = TillStart.Field<DataGridView>(f, "dataGridViewPos1");
                    // rows stays null when the column is hidden, and Assert.Equal then fails, so
                    // the test also checks that the function shows its own column.
                    if (grid.Columns[column].Visible)
                        rows = Rows(grid, "usercode", column);
                    f.Close();
                    return true;
                });
                Till.Run(retail, function);
                Assert.Equal(expected, rows);
            }
        }

        [Fact]
        public void PtypeDeliveryStat_ShowsTheChosenWarehousesDeliveries_AndExportsThem()
        {
            // A unique file name under the temp folder, so one run never saves over another run's
            // export.
            string file = Path.Combine(Path.GetTempPath(), "PtypeDeliveryStat" + Guid.NewGuid().ToString("N") + ".xls");
            using (RetailForm retail = till.Open())
            {
                till.OnDialog<KtypeSelector>(f => { Till.Click(f, "btnOk"); return true; });   // 总店前仓, the first
                // This answerer matches any form, so the name check keeps it waiting, by returning
                // false, until the save dialog appears.
                till.OnDialog<Form>(f =>
                {
                    if (f.GetType().Name != "DialogForm") return false;   // 另存为
                    // The file-name box is the one ComboBox whose text ends in .xls; the path set
                    // there is where the export is written.
                    f.Controls.OfType<ComboBox>().Single(c => c.Text.EndsWith(".xls")).Text = file;
                    f.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                    return true;
                });
                till.OnDialog<EtypeSelector>(f => { Till.Click(f, "btnOk"); return true; });   // 导购小刘, the first
                string[] rows = null, byHandler = null;
                till.OnDialog<PtypeDeliveryStatForm>(f =>
                {
                    TillStart.Field<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2024, 5, 1);
                    // The double-click opens the warehouse selector answered above with its first
                    // row, 总店前仓, and the query then runs for it.
                    Till.DoubleClick(TillStart.Field<Control>(f, "txtInktype"));
                    Till.Click(f, "btnQuery");
                    rows = Rows(TillStart.Field<DataGridView>(f, "dataGridViewPos1"), "usercode", "deliveryqty", "onwayqty");
                    // Export opens the save dialog answered above; 导出成功！ in Messages confirms it.
                    Till.Click(f, "btnExport");
                    // The handler box works the same way: its selector is answered with its first
                    // row, and the second query keeps only that handler's deliveries.
                    Till.DoubleClick(TillStart.Field<Control>(f, "txtEtype"));
                    Till.Click(f, "btnQuery");
                    byHandler = Rows(TillStart.Field<DataGridView>(f, "dataGridViewPos1"), "usercode", "deliveryqty", "onwayqty");
                    f.Close();
                    return true;
                });
                Till.Run(retail, "btnPtypeDeliveryStat");
                // For 总店前仓: P0001 has 48 delivered with 24 on the way, and P0003 has 20 with none.
                Assert.Equal(new[] { "P0001 48 24", "P0003 20 0" }, rows);
                Assert.Equal(new[] { "P0001 48 24" }, byHandler);   // 经手人
                Assert.Contains("导出成功！", till.Messages);
            }
            using (FileStream stream = File.OpenRead(file))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                // Row 2 is the sheet's third row; with one heading row above the data, it is the
                // grid's second line, P0003.
                Assert.Equal("P0003", sheet.GetRow(2).GetCell(0).StringCellValue);
            }
            File.Delete(file);
        }
    }
}
