/*
 * Drives member cards, card management, point exchange and coupons on the sale screen by calling
 * the retail form's private dispatcher through reflection and answering each dialog it opens. A
 * test sets up answers for the dialogs it expects, then calls Run, and finally checks the screen's
 * prices, tips and fields, or what the server and database return. Message boxes raised by the
 * forms are confirmed or closed by a WinForms timer that polls the open forms every 50 ms and
 * records their texts. The timer ticks while a modal dialog pumps messages, and the test disposes
 * it once its Run calls are done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Calmebex.PosUI.Coupon;
using Calmebex.PosUI.Vip;
using Sell.Tests;
using Xunit;
using static TestSupport.TillStart;
using ZalneVio.Controls;
using Timer = System.Windows.Forms.Timer;

namespace Members.Tests
{
    /// <summary>
    /// Member cards and coupons on the sale screen against the ERP stand-in: card 8001 金卡 (九折, 储值,
    /// 积分 1200, 100 分换 5 元), 8002 with password 8888, 8003 停用, 8004 挂失 and 8005 sharing one phone number;
    /// coupons Q90-0001 九折券, Q10-0002 10元代金券. 康师傅 6920152400012 4.50 (会员价 4.00),
    /// 农夫山泉 6921168509256 2.00, 水杯 6970000000070 15.00.
    /// </summary>
    public class MembersTests : SaleScreen, IClassFixture<SellFixture>
    {
        private const string Noodles = "6920152400012", Water = "6921168509256", Cup = "6970000000070";

        public MembersTests(SellFixture till)
        {
            // the download leaves the till offline; the next start's splash screen finds the server (联机)
            Calmebex.AppUtils.NetWork.SystemNetWorkStatus = Calmebex.Enums.NetWorkStatus.Success;
        }

        /// <summary>A function as the dispatcher runs it (its key or button).</summary>
        private void Run(string function)
        {
            // Looks up the private RunFunction overload by its exact parameter types. DoEvents
            // then handles the messages the function queued, so the screen is settled before the
            // test asserts.
            typeof(RetailForm).GetMethod("RunFunction", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null)
                .Invoke(retail, new object[] { function });
            Application.DoEvents();
        }

        private static void Call(object form, string handler)
        {
            // Invokes a private event handler directly, with the form as sender and empty args, so
            // it runs without a click or a focus change. A handler name that does not exist gives
            // a null method, and Invoke fails on it.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>Every message box while the timer runs is confirmed (receipts, 保存成功 ...); texts kept.</summary>
        private static Timer ConfirmBoxes(List<string> texts)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Takes the topmost visible message form. A box already set to OK is skipped, so a
                // box still closing is not recorded twice.
                MessageBoxForm.MessageForm box = Application.OpenForms.OfType<MessageBoxForm.MessageForm>().LastOrDefault(f => f.Visible);
                if (box == null || box.DialogResult == DialogResult.OK) return;
                texts.Add(box.label1.Text);
                // Setting DialogResult on a modally shown form closes it and returns OK to the
                // code that opened it.
                box.DialogResult = DialogResult.OK;
            };
            // The caller must dispose the returned timer; otherwise it keeps answering boxes after
            // the test is done.
            timer.Start();
            return timer;
        }

        private static void AnswerCard(string code)
        {
            Answer<VipCardInput>(form =>
            {
                // The code is typed into the card field and confirmed with OK, as a cashier would.
                Field<TextBoxPos>(form, "txtVipCardCode").Text = code;
                Field<ButtonPos>(form, "btnOk").PerformClick();
            });
        }

        [Fact]
        public void VipCard_RepricesTheLines_StoppedCardIsRefused()
        {
            // Card 8003 is stopped, so it is refused, and only the tip is checked.
            AnswerCard("8003");
            Run("InputVipCard");
            Assert.Equal("该会员卡已停用", Tip);

            Enter(Noodles);
            Enter(Water);
            AnswerBox(DialogResult.OK);     // 已有明细，录入会员卡后重新计算价格
            AnswerCard("8001");
            Run("InputVipCard");
            // Entering card 8001 with lines already on the bill reprices them. The noodles go from
            // 4.50 to the member price 4.00, and the water gets the card's 10% off, 2.00 × 0.9 =
            // 1.80, so the amount due is 4.00 + 1.80 = 5.80.
            Assert.Equal(4.00m, Number(0, "price"));    // 会员价
            Assert.Equal(1.80m, Number(1, "price"));    // 卡类型九折
            Assert.Equal(5.80m, Due);
        }

        [Fact]
        public void VipCard_GoodsEnteredAfterTheCardTakeTheMemberPrice()
        {
            AnswerCard("8001");
            Run("InputVipCard");
            Enter(Water);
            // The card was entered first, so the water is priced 1.80 as soon as it is entered.
            Assert.Equal(1.80m, Number(0, "price"));    // 卡类型九折
            Assert.Equal(1.80m, Due);
        }

        [Fact]
        public void VipCard_LostCardIsRefused_APhoneWithSeveralCardsOffersTheUsableOnes()
        {
            AnswerCard("8004");
            Run("InputVipCard");
            Assert.Equal("该会员卡已挂失", Tip);

            List<string> offered = null;
            Answer<VipCardInput>(form =>
            {
                // The phone number is the one the cards share. The selection grid's data source is
                // captured before OK, to check which cards the dialog offers.
                Field<TextBoxPos>(form, "txtTel").Text = "13800000006";
                Field<ButtonPos>(form, "btnOk").PerformClick();
            });
            Answer<VipCardFrm>(form =>
            {
                offered = ((List<VipCardInfo>)Field<DataGridView>(form, "dataGridViewPos1").DataSource).Select(c => c.VipCardCode).ToList();
                Call(form, "btnOk_Click");
            });
            Run("InputVipCard");
            Assert.Equal(new[] { "8005" }, offered);     // 挂失的 8004 不在可选之列
            Assert.Equal("8005", retail.VipCardCode.Text);
        }

        /// <summary>A held bill whose card has been stopped since is recalled without a card, not under the card entered before.</summary>
        [Fact]
        public void VipCard_HeldBillOfAStoppedCardIsRecalledWithoutTheCardEnteredBefore()
        {
            AnswerCard("8001");
            Run("InputVipCard");
            Enter(Water);
            Key(Keys.F6);           // 挂单
            // The held bill with the highest bill id is the one just hung.
            BillIndex held = Calmebex.PosBLL.PosSaleBillManager.GetBills(1).OrderBy(b => b.PosBillNumberID).Last();
            using (var db = new Calmebex.DBUtility.DBHelper(Calmebex.AppUtils.Settings.DbConnectionString))
            {
                db.AddParameter("@id", held.PosBillNumberID);
                db.ExecuteNonQuerySQL("UPDATE PosSaleBillIndex SET VipCardID=3, VipCardCode='8003' WHERE PosBillNumberID=@id");   // 8003, stopped since
            }

            // Card 8001 is entered again before the recall, so the test can show that the recalled
            // bill does not keep the current card.
            AnswerCard("8001");
            Run("InputVipCard");
            Answer<HangBillForm>(form =>
            {
                DataGridView grid = Field<DataGridViewPos>(form, "dgvBills");
                // A grid's current cell must be visible, so the first visible cell in the held
                // bill's row is chosen.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["billcode"].Value == held.BillCode).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                Field<ButtonPos>(form, "btnOk").PerformClick();
            });
            Key(Keys.F6);           // 取单
            Assert.Equal(1, Rows);
            // After the recall, -1 and an empty code mean no card is set on the screen.
            Assert.Equal(-1, RetailVar.VipCardId);
            Assert.Equal("", retail.VipCardCode.Text);
        }

        [Fact]
        public void VipCard_WrongPasswordIsRefused()
        {
            string refused = null;
            AnswerCard("8002");
            Answer<VipPassWordInput>(form =>
            {
                Field<TextBoxPos>(form, "txtPassWord").Text = "1234";
                Field<ButtonPos>(form, "btnOk").PerformClick();
                refused = Field<LabelPos>(form, "lblTip").Text;
                Field<TextBoxPos>(form, "txtPassWord").Text = "8888";
                Field<ButtonPos>(form, "btnOk").PerformClick();
            });
            Run("InputVipCard");
            Assert.Equal("会员卡密码错误，请重新输入！", refused);
            // The card code shows on the screen only because the second password was accepted.
            Assert.Equal("8002", retail.VipCardCode.Text);
        }

        [Fact]
        public void MakeCard_IsIssuedOnTheServer()
        {
            List<string> shown = new List<string>();
            // This timer closes standard MessageBox windows instead of answering them, reading
            // their private text field. If that field is missing, Convert.ToString of null gives
            // an empty string.
            Timer close = new Timer { Interval = 50 };
            close.Tick += (s, e) =>
            {
                // 办卡界面用 WinForms 的 MessageBox
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().DeclaringType == typeof(MessageBox));
                if (box == null) return;
                shown.Add(Convert.ToString(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box)));
                box.Close();
            };
            close.Start();
            string info = null;
            // Handlers are nested: each inner dialog's answer is set up before the action in the
            // outer dialog that opens it.
            Answer<VipCardManageForm>(form =>
            {
                Answer<VipMakeForm>(make =>
                {
                    Field<TextBoxPos>(make, "txb_vipcardcode").Text = "8100";
                    Field<TextBoxPos>(make, "txb_bname").Text = "吴十";
                    Answer<VipCardTypeSelector>(types =>
                    {
                        DataGridView grid = Field<DataGridView>(types, "dgvType");
                        grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                        Field<ButtonPos>(types, "btnOk").PerformClick();
                    });
                    // SelectedVipCardType is invoked directly; the type selector answered just
                    // above opens during this call.
                    make.GetType().GetMethod("SelectedVipCardType", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(make, null);
                    Call(make, "btnOk_Click");
                    make.Close();
                });
                Field<ButtonPos>(form, "btnMakeCard").PerformClick();
                // The new card is queried back on the management form, and its info label must
                // contain the name entered.
                Field<TextBoxPos>(form, "txtVipCardCode").Text = "8100";
                Field<ButtonPos>(form, "btnQuery").PerformClick();
                info = Field<LabelPos>(form, "lblCardInfo").Text;
                // Cancelling closes the management dialog so that Run can return.
                form.DialogResult = DialogResult.Cancel;
            });
            Run("btnmanagevip");
            close.Dispose();
            Assert.Contains("创建会员卡成功！", shown);
            Assert.Contains("吴十", info);
        }

        [Fact]
        public void DiscountCoupon_RepricesTheLines_SameCouponAgainIsRefused()
        {
            Enter(Cup);
            Answer<CouponInputForm>(form =>
            {
                // Coupon Q90-0001 gives 10% off, so the cup's 15.00 becomes 15.00 × 0.9 = 13.50.
                Field<TextBoxPos>(form, "txtCouponCode").Text = "Q90-0001";
                Field<ButtonPos>(form, "btnOk").PerformClick();
            });
            Run("btnCouponInput");
            Assert.Equal(13.50m, Number(0, "price"));
            Assert.Equal(13.50m, Due);

            string refused = null;
            Answer<CouponInputForm>(form =>
            {
                // The same code entered again is refused inside the dialog. The tip is read and
                // the dialog is cancelled, leaving the amount due at 13.50.
                Field<TextBoxPos>(form, "txtCouponCode").Text = "Q90-0001";
                Field<ButtonPos>(form, "btnOk").PerformClick();
                refused = Field<LabelPos>(form, "lblTip").Text;
                form.DialogResult = DialogResult.Cancel;
            });
            Run("btnCouponInput");
            Assert.Equal("该优惠券已录入！", refused);
            Assert.Equal(13.50m, Due);
        }

        [Fact]
        public void CouponOutAndBackStock_AreSavedAndTheReportListsTheCoupon()
        {
            List<string> boxes = new List<string>();
            Timer confirm = ConfirmBoxes(boxes);
            List<string> bills = new List<string>();
            Action<CouponStockForm> stock = form =>
            {
                // One handler serves both the out-stock and the back-stock dialogs. It records
                // each bill number without its label prefix, so both bills can be found among the
                // saved ones.
                bills.Add(Field<LabelPos>(form, "lblBillCode").Text.Replace("单据编号：", ""));
                Field<TextBoxPos>(form, "txtCouponCode").Text = "Q10-0002";
                Call(form, "btnAdd_Click");
                // The 10 voucher is charged at face value, so paying 20 gives the 10.00 change
                // checked below.
                Field<TextBoxPos>(form, "txtCashMoney").Text = "20";
                Call(form, "btnOk_Click");
                form.Close();
            };
            Answer(stock);
            Run("btnCouponOutStock");
            Answer(stock);
            Run("btnCouponBackStock");
            Assert.Contains("出库成功，找零10.00元", boxes);     // 代金券按面值收款
            Assert.Contains("退库成功，退款10.00元", boxes);
            List<string> saved = Calmebex.PosBLL.CouponManager.Query(Calmebex.PosBLL.UserInfo.EID).Select(b => b.cbillcode).ToList();
            Assert.Contains(bills[0], saved);
            Assert.Contains(bills[1], saved);

            DataGridView report = null;
            Answer<CouponReportQuery>(form =>
            {
                // An early start date and the Q10 filter pick the vouchers. The rows are sorted
                // before the comparison, so the grid's order does not matter.
                Field<DateTimePicker>(form, "startdate").Value = new DateTime(2024, 1, 1);
                Field<TextBox>(form, "txtCouponCode").Text = "Q10";
                Field<Button>(form, "btnQuery").PerformClick();
                report = Field<DataGridView>(form, "CouponReport");
                form.Close();
            });
            Run("btnCouponReportQuery");
            confirm.Dispose();
            Assert.Equal(new[] { "Q10-0001", "Q10-0002" }, report.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["couponusercode"].Value).OrderBy(c => c));
        }

        [Fact]
        public void CouponOutStock_RefusesASoldCoupon_BackStock_OneNeverSold()
        {
            Timer confirm = ConfirmBoxes(new List<string>());
            List<string> tips = new List<string>();
            // Builds a handler for a given code. The tip is read right after adding, before OK is
            // pressed.
            Func<string, Action<CouponStockForm>> stock = code => form =>
            {
                Field<TextBoxPos>(form, "txtCouponCode").Text = code;
                Call(form, "btnAdd_Click");
                tips.Add(Field<LabelPos>(form, "lblTip").Text);
                Call(form, "btnOk_Click");
                form.Close();
            };
            Answer(stock("Q10-0001"));
            Run("btnCouponOutStock");
            Answer(stock("Q10-0001"));
            Run("btnCouponOutStock");
            Answer(stock("QDH-0001"));
            Run("btnCouponBackStock");
            confirm.Dispose();
            // An empty tip means the first out-stock was accepted. Issuing the same coupon again,
            // and taking back a coupon never issued, are both refused.
            Assert.Equal(new[] { "", "优惠券【Q10-0001】已出库！", "优惠券【QDH-0001】未出库！" }, tips);
        }

        [Fact]
        public void Recharge_RaisesTheCardBalanceOnTheServer()
        {
            string before = null, after = null;
            List<string> boxes = new List<string>();
            Timer confirm = ConfirmBoxes(boxes);
            Answer<VipCardManageForm>(form =>
            {
                Field<TextBoxPos>(form, "txtVipCardCode").Text = "8001";
                Field<ButtonPos>(form, "btnQuery").PerformClick();
                before = Field<LabelPos>(form, "lblCardInfo").Text;
                // The charge dialog's answer is set up before btnCharge opens it.
                Answer<VipCardChargeForm>(charge =>
                {
                    Field<TextBoxPos>(charge, "txtChargeMoney").Text = "100";
                    Field<ButtonPos>(charge, "btnOk").PerformClick();
                });
                Field<ButtonPos>(form, "btnCharge").PerformClick();
                after = Field<LabelPos>(form, "lblCardInfo").Text;     // 充值后按卡标识重新查询
                form.DialogResult = DialogResult.Cancel;
            });
            Run("btnmanagevip");
            confirm.Dispose();
            // The balance is the first space-separated token after the stored-value label. For
            // example, a label reading 储值余额：250.00 gives 250.00, and a recharge of 100 must raise
            // it by exactly 100.
            Func<string, decimal> balance = info => decimal.Parse(info.Split(new[] { "储值余额：" }, StringSplitOptions.None)[1].Split(' ')[0]);
            Assert.Equal(balance(before) + 100m, balance(after));
            Assert.Contains(boxes, b => b.StartsWith("充值成功，卡余额："));
        }

        [Fact]
        public void CentToMoney_IsSavedAndListedByTheQuery()
        {
            List<string> boxes = new List<string>();
            Timer confirm = ConfirmBoxes(boxes);
            string billcode = null, money = null;
            Answer<VipCentToMoney>(form =>
            {
                Field<TextBoxPosTouch>(form, "txb_VipCardCode").Text = "8001";
                // Setting Text does not raise Leave, so the Leave handlers are called by hand. The
                // card code's handler runs before the points are entered, and the points' handler
                // fills in the money.
                Call(form, "txb_VipCardCode_Leave");
                Field<TextBoxPosTouch>(form, "txb_ChangeCent").Text = "100";
                Call(form, "txb_ChangeCent_Leave");
                // At 100 points per 5 yuan, 100 points give 5. The bill number is read before OK,
                // so the saved bill can be found in the query.
                money = Field<TextBoxPosTouch>(form, "txb_ChangeMoney").Text;
                billcode = Field<TextBoxPosTouch>(form, "txb_billCode").Text;
                Call(form, "btnOk_Click");
            });
            Run("btnVipCentToMoney");
            Assert.Equal(5m, decimal.Parse(money));     // 100 分换 5 元
            Assert.Contains("保存成功", boxes);

            DataGridView bills = null;
            Answer<VipCentToMoneyQuery>(form =>
            {
                Field<TextBoxPos>(form, "txtVipCardCode").Text = "8001";
                Field<ButtonPos>(form, "btnQuery").PerformClick();
                bills = Field<DataGridViewPos>(form, "dgvBills");
                form.DialogResult = DialogResult.Cancel;
            });
            Run("btnVipCentToMoneyQuery");
            confirm.Dispose();
            // Single requires exactly one row for this bill. The grid's cells hold strings, so the
            // points are compared as text and the money is parsed.
            DataGridViewRow row = bills.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["billcode"].Value == billcode);
            Assert.Equal("100", row.Cells["changecent"].Value);
            Assert.Equal(5m, decimal.Parse((string)row.Cells["changemoney"].Value));
        }
    }
}
