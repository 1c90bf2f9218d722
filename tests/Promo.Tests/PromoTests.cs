using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosUI;
using Calmebex.PosUI.Promo;
using Xunit;
using ZalneVio.Controls;
using static Promo.Tests.TillFixture;
using static TestSupport.TillStart;

namespace Promo.Tests
{
    /// <summary>
    /// 促销 on the sale screen, with the nine promotions CX001–CX009 of the stand-in's seed as the till's F3 download
    /// leaves them in posdata.s3db (a rule changed for a test is changed there with SQL, as a later download would).
    /// Goods: 可乐 can 6928804011173 3.50 / box of 24 16928804011170 78.00 (pid 1), water 6921168509256 2.00 (pid 2),
    /// noodles bag 6920152400012 4.50 / box of 12 16920152400019 50.00 (pid 3), the gift cup P0007 (pid 7).
    /// </summary>
    public class PromoTests : IClassFixture<TillFixture>
    {
        private const string ColaCan = "6928804011173", ColaBox = "16928804011170", Water = "6921168509256",
            NoodleBag = "6920152400012", NoodleBox = "16920152400019";

        private readonly TillFixture till;

        public PromoTests(TillFixture till)
        {
            this.till = till;
            till.Reset();
        }

        /// <summary>
        /// Sells the lines as a cashier does: the code and Enter, for a quantity 数量 (F2), the quantity and Enter.
        /// "code*3" is 3 of it; "code@10" a line whose batch expires in 10 days (the batch picker the program would
        /// fill validdate from has no batches here, so the line's validdate is set as it would).
        /// </summary>
        private static void Sell(RetailForm retail, params string[] lines)
        {
            MethodInfo enter = typeof(RetailForm).GetMethod("RetailForm_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (string line in lines)
            {
                string[] parts = line.Split('*', '@');
                retail.txbInput.Text = parts[0];
                enter.Invoke(retail, new object[] { retail, new KeyEventArgs(Keys.Enter) });
                DataGridViewRow row = retail.dgvMain.Rows[retail.dgvMain.Rows.Count - 1];
                Assert.Equal(parts[0], row.Cells["barcode"].Value);
                if (line.Contains("*"))
                {
                    Field<Button>(retail, "ToolModifyQty").PerformClick();
                    retail.txbInput.Text = parts[1];
                    enter.Invoke(retail, new object[] { retail, new KeyEventArgs(Keys.Enter) });
                }
                if (line.Contains("@"))
                    row.Cells["validdate"].Value = DateTime.Today.AddDays(int.Parse(parts[1])).ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Runs one listed promotion as the automatic promotion at checkout runs each (PromoForBillRun): its pager
        /// without its page; true when it was met and applied.
        /// </summary>
        private static bool Run(RetailForm retail, string billCode)
        {
            DataRow promo = PromoHelper.GetPromoList(retail).Rows.Cast<DataRow>().Single(r => (string)r["billcode"] == billCode);
            bool applied = PromoHelper.CreatePager(promo, retail).ExecuteAuto();
            retail.DoChangeGrid();
            return applied;
        }

        [Fact]
        public void ByHand_PromotionListThenRulePageOk_DiscountsTheLines()
        {
            using (RetailForm retail = till.NewSale())
            {
                Sell(retail, ColaBox);
                string[] listed = null;
                using (When<PromoSelector>(selector =>
                {
                    DataGridView list = Field<DataGridViewPos>(selector, "dgvPromo");
                    listed = list.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["billcode"].Value).ToArray();
                    list.CurrentCell = list.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["billcode"].Value == "CX001").Cells[0];
                    Field<ButtonPos>(selector, "btnOk").PerformClick();
                }))
                using (When<EnoughDiscountShow>(page => Field<ButtonPos>(page, "btnEnter").PerformClick()))
                    Field<Button>(retail, "ToolPromo").PerformClick();

                // the rules for 可乐 and for any goods, at this stock, in code order
                Assert.Equal(new[] { "CX001", "CX002", "CX004", "CX005", "CX007", "CX008" }, listed);
                DataGridViewRow row = retail.dgvMain.Rows[0];
                Assert.Equal(0.9m, Convert.ToDecimal(row.Cells["discount"].Value));
                Assert.Equal(70.20m, Convert.ToDecimal(row.Cells["total"].Value));
                Assert.Equal("70.20", retail.TotalInMoney.Text);
                Assert.Equal(1m, RetailVar.PromoRuleId);
                Assert.Equal(RetailState.Promo, RetailVar.RetailCurrState);
            }
        }

        [Fact]
        public void AtCheckout_MetPromotionIsAppliedBeforePaymentAndSavedWithTheBill()
        {
            using (RetailForm retail = till.NewSale())
            {
                Sell(retail, ColaBox);
                string due = null;
                using (When<BalanceForm>(form =>
                {
                    due = Field<LabelPos>(form, "lblDue").Text;
                    form.DoOk();
                }))
                    Field<Button>(retail, "ToolBalance").PerformClick();

                // CX001 (9折 from 50) is met; the 可乐 rules after it no longer take the discounted line
                Assert.Equal("70.20", due);
                DataRow bill = Query("SELECT TotalInMoney, PromoRuleId, PromoIDs FROM PosSaleBillIndex ORDER BY PosBillNumberID DESC LIMIT 1");
                Assert.Equal(70.20m, Convert.ToDecimal(bill["TotalInMoney"]));
                Assert.Equal(1, Convert.ToInt32(bill["PromoRuleId"]));
                Assert.Equal("1", Convert.ToString(bill["PromoIDs"]));
            }
        }

        /// <summary>Each promotion type (PromoHelper.GetPromoStyle) on a bill that meets it and one that does not.</summary>
        [Theory]
        [InlineData("CX001", ColaBox, true, "70.20", 1)]              // 满折: 78 ≥ 50 → 9折
        [InlineData("CX001", ColaCan, false, "3.50", 1)]
        [InlineData("CX002", ColaCan + "*9", true, "27.00", 1)]       // 满特价: 可乐 31.50 ≥ 30 → 3.00 each
        [InlineData("CX002", ColaCan + "*2", false, "7.00", 1)]
        [InlineData("CX003", NoodleBox, true, "42.50", 1)]            // 买满折: 方便面 50 ≥ 20 → 85折
        [InlineData("CX003", NoodleBag, false, "4.50", 1)]
        [InlineData("CX004", ColaBox, true, "73.00", 1)]              // 买满减: 可乐 78 ≥ 50 → −5
        [InlineData("CX004", ColaCan, false, "3.50", 1)]
        [InlineData("CX005", ColaBox + "," + NoodleBox, true, "128.00", 3)] // 买满赠: 128 ≥ 100 → the cup
        [InlineData("CX005", ColaBox, false, "78.00", 1)]
        [InlineData("CX006", NoodleBag + "*3", true, "13.50", 2)]    // 买够数量赠送: 3 bags → the cup
        [InlineData("CX006", NoodleBag + "*2", false, "9.00", 1)]
        [InlineData("CX007", ColaCan + "*2", true, "8.00", 2)]       // 捆绑: 2 cans → the cup for 1.00
        [InlineData("CX007", ColaCan, false, "3.50", 1)]
        [InlineData("CX008", Water + "@10", true, "1.00", 1)]         // 近效期打折: expires within 30 days → 5折
        [InlineData("CX008", Water + "@60", false, "2.00", 1)]
        [InlineData("CX009", NoodleBag + "@10", true, "3.00", 1)]     // 近效期特价: → 3.00
        [InlineData("CX009", NoodleBag + "@60", false, "4.50", 1)]
        public void EachType_ChangesTheBillOnlyWhenMet(string billCode, string lines, bool met, string total, int rows)
        {
            using (RetailForm retail = till.NewSale())
            {
                Sell(retail, lines.Split(','));
                Assert.Equal(met, Run(retail, billCode));
                Assert.Equal(total, retail.TotalInMoney.Text);
                Assert.Equal(rows, retail.dgvMain.Rows.Count);
                if (rows > lines.Split(',').Length)
                {
                    DataGridViewRow gift = retail.dgvMain.Rows[rows - 1];
                    Assert.Equal(7, Convert.ToInt32(gift.Cells["pid"].Value));
                    Assert.Equal("1", Convert.ToString(gift.Cells["isgift"].Value));
                }
            }
        }

        /// <summary>捆绑 with a row for other goods that sets no buy quantity: the row is passed over, and 2 cans still get the cup.</summary>
        [Fact]
        public void Bundle_RowOfOtherGoodsWithoutABuyQuantity_IsPassedOver()
        {
            Sql("INSERT INTO PromoRule_Detail_PromotConfig (ID,PromoRuleID,PromoStylePtype,PromoStyleDiscount,BuyTotal,BuyQty,DisCount,Pid,Qty,OtherTotal,BindPid) "
                + "SELECT 20,PromoRuleID,PromoStylePtype,PromoStyleDiscount,BuyTotal,0,DisCount,3,Qty,OtherTotal,BindPid FROM PromoRule_Detail_PromotConfig WHERE ID=8");
            using (RetailForm retail = till.NewSale())
            {
                Sell(retail, ColaCan + "*2");
                Assert.True(Run(retail, "CX007"));
                Assert.Equal("8.00", retail.TotalInMoney.Text);
            }
        }

        /// <summary>DoubleDiscount 0: a line already discounted (here by CX003) takes no part in CX001; 1: it is discounted again.</summary>
        [Theory]
        [InlineData(0, "112.70")] // 可乐 78 alone reaches 50 → 70.20; 方便面 stays 42.50
        [InlineData(1, "96.40")]  // 78 + 42.50 reaches 100 → 8折 on both: 62.40 + 34.00
        public void DoubleDiscount_DecidesWhetherDiscountedLinesTakePart(int doubleDiscount, string total)
        {
            Sql("UPDATE PromoRule SET DoubleDiscount=" + doubleDiscount + " WHERE BillCode='CX001'");
            using (RetailForm retail = till.NewSale())
            {
                Sell(retail, NoodleBox, ColaBox);
                Assert.True(Run(retail, "CX003"));
                Assert.True(Run(retail, "CX001"));
                Assert.Equal(total, retail.TotalInMoney.Text);
            }
        }

        /// <summary>PConfig 1: only the rule's goods take part (CX003: 方便面); 0: every line does.</summary>
        [Theory]
        [InlineData(1, "120.50")] // 42.50 + 78
        [InlineData(0, "108.80")] // 128 × 0.85
        public void PConfig_LimitsTheGoods(int pconfig, string total)
        {
            Sql("UPDATE PromoRule SET PConfig=" + pconfig + " WHERE BillCode='CX003'");
            using (RetailForm retail = till.NewSale())
            {
                Sell(retail, NoodleBox, ColaBox);
                Assert.True(Run(retail, "CX003"));
                Assert.Equal(total, retail.TotalInMoney.Text);
            }
        }

        /// <summary>买满减 with AccumulatedProfits (每满50减5): 156 takes off 3 × 5; without, 5 once.</summary>
        [Theory]
        [InlineData(1, "141.00")]
        [InlineData(0, "151.00")]
        public void MoneyOff_AccumulatesPerReachedMultiple(int accumulated, string total)
        {
            Sql("UPDATE PromoRule SET AccumulatedProfits=" + accumulated + " WHERE BillCode='CX004'");
            using (RetailForm retail = till.NewSale())
            {
                Sell(retail, ColaBox + "*2");
                Assert.True(Run(retail, "CX004"));
                Assert.Equal(total, retail.TotalInMoney.Text);
            }
        }

        /// <summary>
        /// A gift promotion with a second gift under 自由项 management (water): the cashier cancels the 自由项 choice,
        /// so every gift of the promotion is removed again and the promotion is not recorded.
        /// </summary>
        [Theory]
        [InlineData("CX005", 5, ColaBox + "," + NoodleBox)] // 买满赠 (BuyOverHandselGifPager)
        [InlineData("CX006", 6, NoodleBag + "*3")]          // 买够数量赠送 (EnoughGiftPager)
        public void GiftWithCustomItemsCancelled_RemovesAllItsGifts(string billCode, int ruleId, string lines)
        {
            Sql("UPDATE Sysdata SET SubValue='1' WHERE SubName='isfreeitem'");
            Sql("UPDATE Ptype SET customitemid=1, customitemfrom=0 WHERE pid=2");
            Sql("INSERT INTO PromoRule_Detail_PromotConfig (ID,PromoRuleID,PromoStylePtype,PromoStyleDiscount,BuyTotal,BuyQty,DisCount,Pid,Qty,OtherTotal) "
                + "SELECT 20,PromoRuleID,PromoStylePtype,PromoStyleDiscount,BuyTotal,BuyQty,DisCount,2,1,0 FROM PromoRule_Detail_PromotConfig WHERE PromoRuleID=" + ruleId);
            Calmebex.PosBLL.SysDataCache.InvalidateCache();
            using (RetailForm retail = till.NewSale())
            {
                Sell(retail, lines.Split(','));
                int sold = retail.dgvMain.Rows.Count;
                using (When<FreeCustomItemSelector>(selector => Field<ButtonPos>(selector, "btnCancel").PerformClick()))
                    Assert.False(Run(retail, billCode));
                Assert.Equal(sold, retail.dgvMain.Rows.Count);
                Assert.Equal("自由项管理商品必须选择自由项！", retail.lblTip.Text);
                Assert.Equal("", RetailVar.PromoIDs);
            }
        }

        /// <summary>The promotion list (GetPromoList) leaves out a rule out of date or time, member-only without a member, or for other cashiers.</summary>
        [Theory]
        [InlineData("UPDATE PromoRule SET EndDate=date('now','localtime','-1 day') WHERE ID=1", false, false)]
        [InlineData("UPDATE PromoRule SET StartTime=strftime('%H:%M','now','localtime','+1 hour'), EndTime=strftime('%H:%M','now','localtime','+2 hours') WHERE ID=1", false, false)]
        [InlineData("UPDATE PromoRule SET VipConfig=1 WHERE ID=1", false, false)]
        [InlineData("UPDATE PromoRule SET VipConfig=1 WHERE ID=1", true, true)]
        [InlineData("UPDATE PromoRule SET EConfig=1 WHERE ID=1; INSERT INTO PromoRule_Detail_EConfig VALUES (1,1,2)", false, false)]
        [InlineData("UPDATE PromoRule SET EConfig=1 WHERE ID=1; INSERT INTO PromoRule_Detail_EConfig VALUES (1,1,1)", false, true)]
        public void List_FiltersByDateTimeMemberAndCashier(string rule, bool member, bool listed)
        {
            Sql(rule);
            using (RetailForm retail = till.NewSale())
            {
                Sell(retail, ColaBox);
                if (member)
                {
                    // as 会员录入 leaves it for card 8001 (金卡)
                    RetailVar.VipCardId = 1;
                    RetailVar.VipCardTypeId = 1;
                }
                Assert.Equal(listed, PromoHelper.GetPromoList(retail).Rows.Cast<DataRow>().Any(r => (string)r["billcode"] == "CX001"));
            }
        }
    }
}
