using System;
using System.Linq;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Newtonsoft.Json.Linq;
using TestSupport;
using Xunit;
using ZalneVio.Controls.TouchScreenControl;

namespace Checkout.Tests
{
    /// <summary>
    /// What the tests share: goods by barcode (no promotion applies), the 结算/退货 functions with their dialogs answered,
    /// the pay buttons and payment rows of the checkout dialog, and the saved bill.
    /// </summary>
    [Collection("till")]
    public abstract class CheckoutTest
    {
        /// <summary>康师傅红烧牛肉面 4.50 / 农夫山泉 2.00 / 促销赠品水杯 15.00 / 可口可乐 箱 78.00</summary>
        protected const string Noodles = "6920152400012", Water = "6921168509256", Cup = "6970000000070", ColaBox = "16928804011170";

        protected readonly Till till;

        protected CheckoutTest(Till till)
        {
            this.till = till;
        }

        protected static void Sell(RetailForm retail, params string[] barcodes)
        {
            foreach (string code in barcodes)
                Till.Enter(retail, code);
        }

        /// <summary>Runs a function of the sale screen, answering its dialogs with steps; every step must be taken.</summary>
        protected static void Run(RetailForm retail, string function, params Till.Step[] steps)
        {
            using (Till.Answers answers = Till.Answer(steps))
            {
                Till.Run(retail, function);
                answers.AssertDone();
            }
        }

        /// <summary>【退货】：the return kind chosen in BuyBackTypeForm with the original receipt number.</summary>
        protected static void StartReturn(RetailForm retail, BuyBackSteps kind, string billCode = "")
        {
            Run(retail, "btnReturnGoods", Till.On<BuyBackTypeForm>(f =>
            {
                TillStart.Field<TextBox>(f, "txtBillCode").Text = billCode;
                f.Choose(kind);
            }));
        }

        /// <summary>Touches a pay button of the checkout (or refund) dialog, turning to its second page when needed.</summary>
        protected static void Pay(Form form, string code)
        {
            if (form.Controls.Find(code, true).Length == 0)
                Till.Click(form, form.Controls.Find("btnMore", true).Length > 0 ? "btnMore" : "btnBack");
            Till.Click(form, code);
        }

        /// <summary>The payment row with this caption.</summary>
        protected static LabelImgTextBox Row(Form form, string caption)
        {
            return TillStart.Field<FlowLayoutPanel>(form, "rowsPanel").Controls.OfType<LabelImgTextBox>().Single(r => r.Caption == caption);
        }

        protected static string Tip(Form form)
        {
            return TillStart.Field<Control>(form, "lblTip").Text;
        }

        /// <summary>The bill saved last (上一单号 on the sale screen), read back through the trade query.</summary>
        protected static BillIndex Saved(RetailForm retail)
        {
            return TranQueryManager.GetBillInfo(retail.lblUpBillCode.Text);
        }

        protected static BillAccout Account(BillIndex bill, string paystyle)
        {
            return bill.accounts.Single(a => a.Paystyle == paystyle);
        }

        /// <summary>A row of the stand-in's kept data, e.g. ("vipCards", "id", 1).</summary>
        protected JToken ErpRow(string list, string key, object value)
        {
            return till.ErpState()[list].First(r => r[key].ToString() == value.ToString());
        }
    }
}
