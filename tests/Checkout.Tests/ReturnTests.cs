using System.Linq;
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
    }
}
