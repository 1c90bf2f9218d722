using System.Linq;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Calmebex.PosUI.Balance;
using Calmebex.PosUI.Coupon;
using Newtonsoft.Json.Linq;
using TestSupport;
using Xunit;
using ZalneVio.Controls;

namespace Checkout.Tests
{
    /// <summary>
    /// 结算 (RetailForm's Balance function → DoBalance.Balance → BalanceForm → DoBalance.DoAllBalance) with each tender:
    /// the saved bill and its accounts, the bill uploaded to the ERP stand-in, and what the devices received.
    /// </summary>
    public class SaleTests : CheckoutTest
    {
        public SaleTests(Till till) : base(till) { }

        [Fact]
        public void Cash_with_change_is_saved_uploaded_printed_and_shown()
        {
            // Each device file is read before the sale so that Till.Added gives only what this
            // sale appended.
            string receipts = Till.Read(till.Receipts), drawer = Till.Read(till.Drawer), display = Till.Read(till.Display);
            using (RetailForm retail = till.Open())
            {
                Sell(retail, Noodles, Noodles, Noodles);
                // key20 tenders 20.00 in cash against 13.50, leaving the 6.50 change asserted
                // below.
                Run(retail, "Balance", Till.On<BalanceForm>(f => { Till.Click(f, "key20"); f.DoOk(); }));

                BillIndex bill = Saved(retail);
                Assert.Equal(13.50m, bill.TotalInMoney);
                Assert.Equal(20m, bill.CashMoney);
                Assert.Equal(6.50m, bill.ChangeMoney);
                Assert.Equal("现金", bill.accounts.Single().Paystyle);
                JToken uploaded = till.UploadedBill(bill);
                Assert.Equal(bill.BillCode, (string)uploaded["BillCode"]);
                // The uploaded account carries 13.50, the amount kept after change, not the 20.00
                // tendered.
                Assert.Equal(13.50m, (decimal)uploaded["accounts"].Single()["ATotal"]);

                string receipt = Till.Added(till.Receipts, receipts);
                Assert.Contains("流水号：" + bill.BillCode, receipt);
                Assert.Contains("康师傅红烧牛肉面", receipt);
                Assert.Contains("现金：20.00", receipt);
                Assert.Contains("找零：6.50", receipt);
                Assert.Contains("钱箱打开", Till.Added(till.Drawer, drawer));
                Assert.Contains("找零 6.50", Till.Added(till.Display, display));
            }
        }

        [Fact]
        public void Bank_card()
        {
            using (RetailForm retail = till.Open())
            {
                Sell(retail, Noodles, Water);
                Run(retail, "Balance",
                    Till.On<BalanceForm>(f => { Pay(f, "10"); f.DoOk(); }),
                    Till.On<BankBalaceForm>(f =>
                    {
                        // Noodles and water make 6.50, which the bank dialog offers as the amount
                        // to charge.
                        Assert.Equal("6.50", f.BankMoney.Text);
                        TillStart.Field<TextBox>(f, "txtVoucher").Text = "000123";
                        Till.ClickText(f, "确  定");
                    }));

                BillAccout bank = Saved(retail).accounts.Single();
                Assert.Equal(PosConfigInfo.BankCardID, bank.ATypeID);
                Assert.Equal("银行卡", bank.Paystyle);
                Assert.Equal(6.50m, bank.ATotal);
                // The voucher number typed in the bank dialog is kept as the account's Comment.
                Assert.Equal("000123", bank.Comment);
            }
        }

        /// <summary>会员卡 (储值): the member card's stored value pays part of the bill; more than the card holds is refused.</summary>
        [Fact]
        public void Member_stored_value_goes_down_on_the_server_and_no_more_than_the_card_holds()
        {
            using (RetailForm retail = till.Open())
            {
                Run(retail, "InputVipCard", Till.On<VipCardInput>(f =>
                {
                    TillStart.Field<TextBox>(f, "txtTel").Text = "13800000001";
                    Till.Click(f, "btnOk");
                }));
                Assert.Equal("8001", retail.VipCardCode.Text);
                decimal before = (decimal)ErpRow("vipCards", "code", "8001")["balance"];
                // Eight cases at 78.00 make a 624.00 bill.
                Sell(retail, Enumerable.Repeat(ColaBox, 8).ToArray());

                string refused = null;
                Run(retail, "Balance", Till.On<BalanceForm>(f =>
                {
                    Pay(f, "5");
                    // The member card row starts at the card's whole balance.
                    Assert.Equal(before.ToString("0.00"), Row(f, "会员卡").Text);
                    // One yuan more than the balance is refused, with the tip captured below.
                    Row(f, "会员卡").Text = (before + 1).ToString("0.00");
                    f.DoOk();
                    refused = Tip(f);
                    // 100.00 is accepted, and cash covers TotalInMoney less 100.
                    Row(f, "会员卡").Text = "100.00";
                    f.DoOk();
                }));

                Assert.Contains("会员储值支付不能大于会员卡", refused);
                BillIndex bill = Saved(retail);
                Assert.Equal(1, bill.VipCardID);
                BillAccout card = Account(bill, "会员卡");
                Assert.Equal(100m, card.ATotal);
                Assert.Equal(PosConfigInfo.VIPMoneyID, card.ATypeID);
                Assert.Equal(bill.TotalInMoney - 100m, Account(bill, "现金").ATotal);
                Assert.Equal(before - 100m, (decimal)ErpRow("vipCards", "code", "8001")["balance"]);
            }
        }

        [Fact]
        public void Coupon_is_marked_used_on_the_server()
        {
            using (RetailForm retail = till.Open())
            {
                Sell(retail, Noodles, Noodles, Noodles);
                // Pay button 8 leads to CouponInputForm after DoOk. Q10-0001 takes 10.00 of the
                // 13.50, leaving 3.50 to cash.
                Run(retail, "Balance",
                    Till.On<BalanceForm>(f => { Pay(f, "8"); f.DoOk(); }),
                    Till.On<CouponInputForm>(f =>
                    {
                        TillStart.Field<TextBox>(f, "txtCouponCode").Text = "Q10-0001";
                        TillStart.Field<Button>(f, "btnOk").PerformClick();
                    }));

                BillIndex bill = Saved(retail);
                Assert.Equal("Q10-0001", bill.CouponCode);
                Assert.Equal(10m, Account(bill, "优惠券").ATotal);
                Assert.Equal(3.50m, Account(bill, "现金").ATotal);
                Assert.Equal(1, (int)ErpRow("coupons", "code", "Q10-0001")["state"]);
            }
        }

        /// <summary>兑换券 (更多 → 优惠券): the free goods it adds pass checkout like a gift; the bill, with nothing to pay, is uploaded.</summary>
        [Fact]
        public void Exchange_coupon_goods_pass_checkout()
        {
            using (RetailForm retail = till.Open())
            {
                // Entering QDH-0001 from the sale screen adds its goods at no charge, so the
                // BalanceForm is confirmed with nothing entered.
                Run(retail, "btnCouponInput", Till.On<CouponInputForm>(f =>
                {
                    TillStart.Field<TextBox>(f, "txtCouponCode").Text = "QDH-0001";
                    TillStart.Field<Button>(f, "btnOk").PerformClick();
                }));
                Run(retail, "Balance", Till.On<BalanceForm>(f => f.DoOk()));

                BillIndex bill = Saved(retail);
                // The detail row linked to the coupon code has a zero total, and so does the bill.
                Assert.Equal(0m, bill.details.Single(d => d.couponcode == "QDH-0001").Total);
                Assert.Equal(0m, bill.TotalInMoney);
                Assert.NotNull(till.UploadedBill(bill));
            }
        }

        /// <summary>
        /// 微信, 积分收款, custom pay 1 and 2 and 挂往来 are recorded as they are entered; with 多账户 (a bank account) and cash
        /// they pay one bill together.
        /// </summary>
        [Fact]
        public void Recorded_tenders_and_several_accounts_pay_one_bill()
        {
            using (RetailForm retail = till.Open())
            {
                // Choosing 会员客户 as the customer gives the bill the BID 2 asserted below.
                Run(retail, "SwitchKh", Till.On<BtypeSelector>(f =>
                {
                    DataGridView grid = TillStart.Field<DataGridView>(f, "grid");
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["fullname"].Value.ToString() == "会员客户").Cells["usercode"];
                    TillStart.Field<Button>(f, "btnOk").PerformClick();
                }));
                // Four cups at 15.00 make 60.00.
                Sell(retail, Cup, Cup, Cup, Cup);
                Run(retail, "Balance",
                    Till.On<BalanceForm>(f =>
                    {
                        // Each entry is a pay button, its row caption and an amount. Together
                        // these five rows pay 40.00.
                        foreach (string[] tender in new[] { new[] { "3", "微信", "10" }, new[] { "9", "积分收款", "5" }, new[] { "998", "购物卡", "8" },
                            new[] { "999", "提货券", "7" }, new[] { "6", "挂往来", "10" } })
                        {
                            Pay(f, tender[0]);
                            Row(f, tender[1]).Text = tender[2];
                        }
                        // The multi-account button adds a bank account whose 5.00 is entered in
                        // BankBalaceForm after DoOk. Before that, the cash row already shows
                        // 15.00.
                        Pay(f, BalanceHelper.MultAccountCode);
                        Assert.Equal("15.00", Row(f, "现金").Text);
                        f.DoOk();
                    }),
                    Till.On<BankBalaceForm>(f => { f.BankMoney.Text = "5.00"; Till.ClickText(f, "确  定"); }));

                BillIndex bill = Saved(retail);
                Assert.Equal(2, bill.BID);
                // Accounts become strings of payment, ATypeID and amount, and both sides are
                // sorted, so the check ignores order. The seven amounts add up to the 60.00 of the
                // cups.
                var accounts = bill.accounts.Select(a => a.Paystyle + " " + a.ATypeID + " " + a.ATotal.ToString("0.00")).OrderBy(a => a);
                Assert.Equal(new[] { "挂往来 -1 10.00", "银行卡 2 5.00", "购物卡 40 8.00", "积分收款 39 5.00", "提货券 41 7.00", "微信 36 10.00", "现金 1 15.00" }.OrderBy(a => a), accounts);
                Assert.Equal(7, ((JArray)till.UploadedBill(bill)["accounts"]).Count);
            }
        }

        /// <summary>支付宝: the customer's payment code is charged on the gateway; the bill is returned by its original receipt
        /// (按原单退货) and refunded to Alipay.</summary>
        [Fact]
        public void Alipay_then_return_by_original_bill_refunded_to_Alipay()
        {
            using (RetailForm retail = till.Open())
            {
                Sell(retail, Noodles, Noodles);
                // Two noodles make 9.00; pay button 4 opens AliPayForm for the customer's payment
                // code.
                Run(retail, "Balance",
                    Till.On<BalanceForm>(f => { Pay(f, "4"); f.DoOk(); }),
                    Till.On<AliPayForm>(f =>
                    {
                        TillStart.Field<TextBox>(f, "TxtPayCode").Text = "281234567890120001";
                        Till.ClickText(f, "确  定");
                    }));
                BillIndex sale = Saved(retail);
                BillAccout alipay = sale.accounts.Single();
                Assert.Equal("支付宝", alipay.Paystyle);
                Assert.Equal(PosConfigInfo.AlipayID, alipay.ATypeID);
                JToken order = JObject.Parse(Till.Read(till.AlipayState))["orders"][alipay.Comment];
                Assert.Equal("TRADE_SUCCESS", (string)order["status"]);
                Assert.Equal("9.00", (string)order["amount"]);

                StartReturn(retail, BuyBackSteps.BuyBackForBill, sale.BillCode);
                // Returning by original bill loads the sale with its total negated.
                Assert.Equal(-9m, decimal.Parse(retail.TotalInMoney.Text));
                // acc0 is the refund dialog's button used here for the original payment.
                // AliBuyBack must come with the sale's trade number already filled in, and a final
                // message is answered.
                Run(retail, "Balance",
                    Till.On<BuyBackBalanceForm>(f => { Pay(f, "acc0"); f.DoOk(); }),
                    Till.On<AliBuyBack>(f =>
                    {
                        Assert.Equal(alipay.Comment, TillStart.Field<TextBox>(f, "WIDout_trade_no").Text);
                        TillStart.Field<TextBox>(f, "WIDrefund_amount").Text = "9.00";
                        Till.Click(f, "BtnConfirm");
                    }),
                    Till.OnMessage());

                BillIndex back = Saved(retail);
                Assert.Equal((int)BillType.Backoff, back.BillType);
                Assert.Equal(9m, Account(back, "支付宝").ATotal);
                order = JObject.Parse(Till.Read(till.AlipayState))["orders"][alipay.Comment];
                Assert.Equal("9.00", (string)order["refunded"]);
                JToken uploaded = till.UploadedBill(back);
                Assert.Equal((int)BillType.Backoff, (int)uploaded["BillType"]);
                // The uploaded return points back at the sale through BackBillnumberID.
                Assert.Equal(sale.PosBillNumberID, (int)uploaded["BackBillnumberID"]);
            }
        }

        /// <summary>易支付 (AllInPay): the payment code is charged on the gateway; the bill is returned by receipt (按小票退货)
        /// and refunded through AllInPay.</summary>
        [Fact]
        public void AllInPay_then_return_by_receipt_refunded_through_AllInPay()
        {
            using (RetailForm retail = till.Open())
            {
                // Two waters make 4.00; pay button 2 opens AllInPayForm.
                Sell(retail, Water, Water);
                Run(retail, "Balance",
                    Till.On<BalanceForm>(f => { Pay(f, "2"); f.DoOk(); }),
                    Till.On<AllInPayForm>(f =>
                    {
                        TillStart.Field<TextBox>(f, "TxtPayCode").Text = "134567890123450002";
                        Till.Click(f, "BtnConfirm");
                    }));
                BillIndex sale = Saved(retail);
                BillAccout allinpay = sale.accounts.Single();
                Assert.Equal("易支付", allinpay.Paystyle);
                Assert.Equal(PosConfigInfo.AllInPayID, allinpay.ATypeID);
                JToken order = JObject.Parse(Till.Read(till.AllInPayState))["orders"][allinpay.Comment];
                Assert.Equal("0000", (string)order["status"]);
                Assert.Equal(400, (int)order["amount"]);

                // Here the trade number is not expected to be filled in; it is typed into the
                // refund dialog below.
                StartReturn(retail, BuyBackSteps.BuyBackForMJ, sale.BillCode);
                Run(retail, "Balance",
                    Till.On<BuyBackBalanceForm>(f => { Pay(f, "acc0"); f.DoOk(); }),
                    Till.On<AllInPayBuyBack>(f =>
                    {
                        TillStart.Field<TextBox>(f, "WIDout_trade_no").Text = allinpay.Comment;
                        TillStart.Field<TextBox>(f, "WIDrefund_amount").Text = "4.00";
                        Till.Click(f, "BtnConfirm");
                    }));

                BillIndex back = Saved(retail);
                Assert.Equal((int)BillType.Backoff, back.BillType);
                // A return by receipt saves BuyBackType 1, whereas the return without a receipt in
                // ReturnTests saves 2.
                Assert.Equal(1, back.BuyBackType);
                Assert.Equal(4m, Account(back, "易支付").ATotal);
                order = JObject.Parse(Till.Read(till.AllInPayState))["orders"][allinpay.Comment];
                // The whole 400 is recorded as refunded.
                Assert.Equal(400, (int)order["refunded"]);
            }
        }
    
        [Fact]
        public void Print_last_bill_and_open_the_drawer()
        {
            using (RetailForm retail = till.Open())
            {
                Sell(retail, Water);
                // The sale's receipt is captured so the reprint can be compared with it exactly.
                string before = Till.Read(till.Receipts), drawer = Till.Read(till.Drawer);
                Run(retail, "Balance", Till.On<BalanceForm>(f => f.DoOk()));
                string receipt = Till.Added(till.Receipts, before);
                // The sale's drawer output is read off before the reprint; its text is not checked
                // here.
                Till.Added(till.Drawer, drawer);

                before = Till.Read(till.Receipts);
                Run(retail, "btnPrintLastBill");
                // Reprinting the last bill appends the same text the sale printed.
                Assert.Equal(receipt, Till.Added(till.Receipts, before));

                drawer = Till.Read(till.Drawer);
                // Opening the drawer from the sale screen writes to the drawer file and shows
                // 钱箱已打开.
                Run(retail, "OpenCashBox");
                Assert.Equal("钱箱已打开", retail.lblTip.Text);
                Assert.Contains("钱箱打开", Till.Added(till.Drawer, drawer));
            }
        }
    }
}
