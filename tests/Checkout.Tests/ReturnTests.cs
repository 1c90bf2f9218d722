using System.Linq;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Xunit;

namespace Checkout.Tests
{
    /// <summary>
    /// 退货 (RetailForm's btnReturnGoods → DoBuyBack, then 结算 → BuyBackBalanceForm). The returns by original bill and
    /// by receipt are in SaleTests, after the Alipay and AllInPay sales they refund.
    /// </summary>
    public class ReturnTests : CheckoutTest
    {
        public ReturnTests(Till till) : base(till) { }

        [Fact]
        public void Return_without_receipt_refunds_cash()
        {
            string receipts = Till.Read(till.Receipts);
            using (RetailForm retail = till.Open())
            {
                StartReturn(retail, BuyBackSteps.BuyBackForKC);
                Sell(retail, Water);
                Assert.Equal(-1m, decimal.Parse(retail.dgvMain.Rows[0].Cells["qty"].Value.ToString()));
                Run(retail, "Balance", Till.On<BuyBackBalanceForm>(f =>
                {
                    Assert.Equal("2.00", Row(f, "现金").Text);
                    f.DoOk();
                }));

                BillIndex back = Saved(retail);
                Assert.Equal((int)BillType.Backoff, back.BillType);
                Assert.Equal(2, back.BuyBackType);
                Assert.Equal(-2m, back.TotalInMoney);
                Assert.Equal(2m, Account(back, "现金").ATotal);
                Assert.Equal(0, (int)till.UploadedBill(back)["BackBillnumberID"]);
                string receipt = Till.Added(till.Receipts, receipts);
                Assert.Contains("单据类型：退货", receipt);
                Assert.Contains("退款：", receipt);
            }
        }

        /// <summary>
        /// A bill is returned no more than it was sold: a second return loads only what is left and refunds each payment only
        /// what is left of it; a bill returned in full is refused.
        /// </summary>
        [Fact]
        public void A_bill_is_returned_and_refunded_only_once()
        {
            using (RetailForm retail = till.Open())
            {
                Sell(retail, Noodles, Water);
                Run(retail, "Balance", Till.On<BalanceForm>(f => { Pay(f, "3"); Row(f, "微信").Text = "5.00"; f.DoOk(); }));
                BillIndex sale = Saved(retail);

                StartReturn(retail, BuyBackSteps.BuyBackForMJ, sale.BillCode);
                retail.dgvMain.CurrentCell = retail.dgvMain.Rows[0].Cells["fullname"];
                Run(retail, "btnChange", Till.OnMessage());
                Run(retail, "Balance", Till.On<BuyBackBalanceForm>(f => { Till.ClickText(f, "微信"); f.DoOk(); }));
                Assert.Equal(2m, Account(Saved(retail), "微信").ATotal);

                StartReturn(retail, BuyBackSteps.BuyBackForBill, sale.BillCode);
                Assert.Equal("康师傅红烧牛肉面", retail.dgvMain.Rows.Cast<DataGridViewRow>().Single().Cells["fullname"].Value);
                Run(retail, "Balance", Till.On<BuyBackBalanceForm>(f =>
                {
                    Till.ClickText(f, "微信");
                    Assert.Equal("3.00", Row(f, "微信").Text);
                    f.DoOk();
                }));

                StartReturn(retail, BuyBackSteps.BuyBackForBill, sale.BillCode);
                Assert.Equal(0, retail.dgvMain.Rows.Count);
                Assert.Equal(string.Format("原小票【{0}】已全部退货！", sale.BillCode), retail.lblTip.Text);
            }
        }
    }
}
