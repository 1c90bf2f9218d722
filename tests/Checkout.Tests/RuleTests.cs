/*
 * Checks the limits checkout enforces before a bill is saved, driving the sale screen and its
 * BalanceForm or BuyBackBalanceForm through the CheckoutTest helpers. Inside one dialog handler a
 * wrong entry is submitted first and its tip captured, then the entry is corrected so the same
 * dialog saves. The tips and the saved bill are asserted after Run returns. Settings under test
 * come from the SQL given to till.Open.
 */
using System.Linq;
using Calmebex.Enums;
using Calmebex.PosModel;
using Calmebex.PosUI;
using TestSupport;
using Xunit;

namespace Checkout.Tests
{
    /// <summary>The rules check-out rests on: change, rounding off (抹零), the cash-limit alert, refunds.</summary>
    public class RuleTests : CheckoutTest
    {
        public RuleTests(Till till) : base(till) { }

        /// <summary>Only cash gives change, and no more than 100.00.</summary>
        [Fact]
        public void Change_is_at_most_100_and_only_from_cash()
        {
            using (RetailForm retail = till.Open())
            {
                Sell(retail, Noodles, Noodles, Noodles);
                // A refused DoOk must leave the dialog open for the corrected entry that follows
                // it.
                string tooMuchChange = null, noncashOver = null;
                Run(retail, "Balance", Till.On<BalanceForm>(f =>
                {
                    // Three noodles make 13.50, so 114.00 in cash would give 100.50 change.
                    Row(f, "现金").Text = "114.00";
                    f.DoOk();
                    tooMuchChange = Tip(f);
                    // The 微信 row alone at 20.00 is more than the 13.50 due.
                    Pay(f, "3");
                    Row(f, "微信").Text = "20.00";
                    f.DoOk();
                    noncashOver = Tip(f);
                    Row(f, "微信").Text = "3.50";
                    // 3.50 by 微信 and 110.00 cash leave change of exactly 100.00, the largest
                    // allowed, which the saved bill records.
                    Row(f, "现金").Text = "110.00";
                    f.DoOk();
                }));

                Assert.Equal("找零金额不得大于100.00，请重新输入付款金额！", tooMuchChange);
                Assert.Equal("除现金外的付款合计不能大于应付金额！", noncashOver);
                BillIndex bill = Saved(retail);
                Assert.Equal(100m, bill.ChangeMoney);
                Assert.Equal(3.50m, Account(bill, "微信").ATotal);
            }
        }

        /// <summary>抹零 to the yuan: cut off (canclezerotype 0) or rounded (1, the customer may pay more).</summary>
        [Fact]
        public void Rounding_off_cuts_or_rounds_the_amount_due()
        {
            // Type 0 cuts 13.50 to 13.00 and stores 0.50 as PreMoney; type 1 rounds it up to 14.00
            // and stores -0.50. Against 20.00 tendered, the change is 7 or 6.
            foreach (var c in new[] { new { type = 0, due = "13.00", moling = 0.50m, change = 7m }, new { type = 1, due = "14.00", moling = -0.50m, change = 6m } })
            {
                using (RetailForm retail = till.Open("UPDATE PosConfigInfo SET canclezeroway=2, canclezerotype=" + c.type))
                {
                    Sell(retail, Noodles, Noodles, Noodles);
                    Run(retail, "Balance", Till.On<BalanceForm>(f =>
                    {
                        Assert.Equal(c.due, TillStart.Field<System.Windows.Forms.Control>(f, "lblDue").Text);
                        // key20 tenders 20.00 in cash, as SaleTests shows through CashMoney.
                        Till.Click(f, "key20");
                        f.DoOk();
                    }));
                    BillIndex bill = Saved(retail);
                    // TotalInMoney keeps the full 13.50 either way.
                    Assert.Equal(13.50m, bill.TotalInMoney);
                    Assert.Equal(c.moling, bill.PreMoney);
                    Assert.Equal(c.change, bill.ChangeMoney);
                }
            }
        }

        /// <summary>When the drawer holds the set amount after a sale the cashier is asked to take cash out; 不再提示 silences it.</summary>
        [Fact]
        public void Cash_limit_alert()
        {
            // With PromptMoney at 10, the 13.50 cash sale leaves enough in the drawer to raise the
            // alert.
            using (RetailForm retail = till.Open("UPDATE PosComSysdata SET PromptMoney=10"))
            {
                string alert = null;
                Sell(retail, Noodles, Noodles, Noodles);
                Run(retail, "Balance",
                    Till.On<BalanceForm>(f => { Till.Click(f, "key20"); f.DoOk(); }),
                    Till.OnMessage(text => alert = text, "不再提示"));
                Assert.Contains("您的钱箱现金已经达到设置值10", alert);

                // No message step is given for this sale, since the alert was answered with 不再提示.
                Sell(retail, Water);
                Run(retail, "Balance", Till.On<BalanceForm>(f => f.DoOk()));
                Assert.Equal(2m, Saved(retail).TotalInMoney);
            }
        }

        /// <summary>
        /// A refund may not exceed what the original bill took: not through one of its payments (原路退回) beyond that payment,
        /// and not in all when the bill was rounded off and is returned by receipt at full price.
        /// </summary>
        [Fact]
        public void A_refund_larger_than_the_original_payment_is_refused()
        {
            using (RetailForm retail = till.Open("UPDATE PosConfigInfo SET canclezeroway=2, canclezerotype=0"))
            {
                // Rounded off with type 0, the three noodles are due 13.00: 5.00 by 微信 and the
                // rest in cash.
                Sell(retail, Noodles, Noodles, Noodles);
                Run(retail, "Balance", Till.On<BalanceForm>(f =>
                {
                    Pay(f, "3");
                    Row(f, "微信").Text = "5.00";
                    f.DoOk();
                }));
                BillIndex sale = Saved(retail);
                Assert.Equal(13m, sale.TotalInMoney - sale.PreMoney);

                string overPayment = null;
                // By original bill, 6.00 to 微信 is more than the 5.00 it took and is refused. Then
                // 5.00 is accepted and 8.00 goes back in cash.
                StartReturn(retail, BuyBackSteps.BuyBackForBill, sale.BillCode);
                Run(retail, "Balance", Till.On<BuyBackBalanceForm>(f =>
                {
                    Till.ClickText(f, "微信");
                    Row(f, "微信").Text = "6.00";
                    f.DoOk();
                    overPayment = Tip(f);
                    Row(f, "微信").Text = "5.00";
                    f.DoOk();
                }));
                Assert.Equal("【微信】退款不能大于原单该付款的金额5.00！", overPayment);
                BillIndex back = Saved(retail);
                Assert.Equal((int)BillType.Backoff, back.BillType);
                Assert.Equal(5m, Account(back, "微信").ATotal);
                Assert.Equal(8m, Account(back, "现金").ATotal);

                string overBill = null;
                // A cash sale due 13.00 after rounding, returned by receipt, reloads its goods at
                // the full 13.50.
                Sell(retail, Noodles, Noodles, Noodles);
                Run(retail, "Balance", Till.On<BalanceForm>(f => f.DoOk()));
                sale = Saved(retail);
                StartReturn(retail, BuyBackSteps.BuyBackForMJ, sale.BillCode);
                Run(retail, "Balance", Till.On<BuyBackBalanceForm>(f =>
                {
                    // The refusal is read as soon as the dialog opens, and DoCancel then closes
                    // it.
                    overBill = Tip(f);
                    f.DoOk();
                    f.DoCancel();
                }));
                Assert.Equal("退款金额13.50大于原单实收金额13.00，不能退货！", overBill);
                // The last saved bill is still the sale, so the refused return saved nothing.
                Assert.Equal(sale.PosBillNumberID, Saved(retail).PosBillNumberID);
            }
        }
    }
}
