/*
 * Drives the sale screen's cash functions end to end through the UI. Each test resets the shared
 * till, logs in as 001, clicks buttons found by field name, and reads results from controls, the
 * database and the receipts file. Dialogs opened modally by a click are answered by queued
 * callbacks: Then queues a finder for a form type, Poll's 100 ms timer waits for that form and
 * runs the action, and Reply does this for message boxes while noting their text. A 500 ms
 * watchdog closes any modal dialog left for 30 s and stores the failure, which Rethrow raises once
 * the click returns. Answers must be queued before the click that opens their dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosModel.Coupon;
using Calmebex.PosUI;
using TestSupport;
using Xunit;
using ZalneVio.Controls;
using MessageForm = global::MessageBoxForm.MessageForm;
using PosFlowNoConfig = Calmebex.PosBLL.PosFlowNoConfig;

namespace Cash.Tests
{
    /// <summary>
    /// The cash jobs of the sale screen as cashier 001 does them: the screen opened by logging in, each function
    /// reached through its button (the "更多" panel opened first where the button sits there), the dialogs answered
    /// by a timer as a cashier would, and the outcome read from the screen, the database and the printed slips.
    /// </summary>
    public class CashTests : IClassFixture<Till>, IDisposable
    {
        /// <summary>
        /// Shared fixture; Reset in the constructor returns it to its starting state for each test.
        /// </summary>
        private readonly Till till;
        private Login login;
        private RetailForm retail;
        /// <summary>
        /// Pending answers in order. Each entry looks for its dialog and returns the action to run,
        /// or null while the dialog is not shown yet.
        /// </summary>
        private readonly Queue<Func<Action>> answers = new Queue<Func<Action>>();
        /// <summary>
        /// Timer of the answer now being waited for. It is null when the queue is idle, which tells
        /// Then to start polling.
        /// </summary>
        private Timer answerer;
        /// <summary>
        /// Runs for the whole test and looks for dialogs that stay open.
        /// </summary>
        private readonly Timer watchdog = new Timer { Interval = 500 };
        /// <summary>
        /// Text of each message box answered through Reply, in order.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// First exception from an answer or the watchdog; later ones are dropped so the first
        /// cause is the one reported.
        /// </summary>
        private Exception failure;

        public CashTests(Till till)
        {
            this.till = till;
            till.Reset();
            // Started before any dialog can appear, and disposed in Dispose.
            Watch();
        }

        public void Dispose()
        {
            answers.Clear();
            watchdog.Dispose();
            if (answerer != null) answerer.Dispose();
            if (retail != null) retail.Dispose();
            if (login != null) login.Dispose();
        }

        #region 收银员的操作
        private RetailForm LogIn()
        {
            login = new Login();
            login.Show();
            // Waits up to 30 s for the login form to show and its label to read 下载完成 before typing
            // the credentials.
            TillStart.WaitFor(() => login.Visible && TillStart.Field<Label>(login, "lblcompleted").Text == "下载完成", 30, "login shown, pictures loaded");
            TillStart.Field<TextBoxPos>(login, "UserName").Text = "001";
            TillStart.Field<TextBoxPos>(login, "PassWord").Text = "123";
            TillStart.Field<Button>(login, "btnLogin").PerformClick();
            // The sale screen is found among the open forms once it is visible; the wait allows 60
            // s.
            TillStart.WaitFor(() => (retail = Application.OpenForms.OfType<RetailForm>().FirstOrDefault()) != null && retail.Visible, 60, "sale screen");
            return retail;
        }

        /// <summary>Clicks a button of the sale screen, opening "更多" first when the button is on that panel.</summary>
        private void Click(string button)
        {
            Button target = TillStart.Field<Button>(retail, button);
            // A button on the 更多 panel stays hidden until ToolMore opens the panel.
            if (!target.Visible) TillStart.Field<Button>(retail, "ToolMore").PerformClick();
            target.PerformClick();
            // PerformClick returns only after any modal dialog it opened has closed, so by now
            // every answer has run. Here a recorded failure or an unused answer fails the test.
            Rethrow();
        }

        private static void Press(Form form, Keys key)
        {
            // Calls the protected OnKeyDown through reflection, so the form's own key handling
            // runs as it would for a real key press.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>Answers the next dialog of type T, once it is shown and ready, with act.</summary>
        private void Then<T>(Action<T> act, Func<T, bool> ready = null) where T : Form
        {
            // This function runs on each tick and returns null until a visible T that passes ready
            // is open.
            answers.Enqueue(() =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (ready == null || ready(f)));
                if (form == null) return null;
                return () =>
                {
                    // An answer that throws records the exception and closes its dialog, so the
                    // modal call returns and Rethrow can report it.
                    try { act(form); }
                    catch (Exception ex) { failure = failure ?? ex; form.Close(); }
                };
            });
            // Starts polling only when no timer is active; otherwise the running chain reaches
            // this answer in turn.
            if (answerer == null) Poll();
        }

        /// <summary>
        /// Waits for the next answer's dialog with a timer of its own: a timer does not tick again while its Tick
        /// runs, and an answer's click may open the following dialog.
        /// </summary>
        private void Poll()
        {
            // Empty queue: answerer goes back to null so the next Then starts a new timer.
            if (answers.Count == 0)
            {
                answerer = null;
                return;
            }
            Timer timer = answerer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // Only the head answer is tried; later answers wait even when their dialogs are
                // already open.
                Action act = answers.Peek()();
                if (act == null) return;
                answers.Dequeue();
                // The next timer is started before act runs, because act may open a modal dialog.
                // That dialog's message loop then ticks the new timer while this Tick has not
                // returned.
                timer.Dispose();
                Poll();
                act();
            };
            timer.Start();
        }

        /// <summary>
        /// A dialog nobody answers (one the test did not expect, or one whose answer never comes) is closed after
        /// 30 s and fails the test, instead of hanging it.
        /// </summary>
        private void Watch()
        {
            Form seen = null;
            DateTime since = DateTime.Now;
            watchdog.Tick += (sender, e) =>
            {
                // The last modal, visible form in OpenForms is taken as the dialog on top.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // A different dialog on top restarts the 30 s count.
                if (top != seen)
                {
                    seen = top;
                    since = DateTime.Now;
                }
                else if (top != null && DateTime.Now - since > TimeSpan.FromSeconds(30))
                {
                    // The message names the dialog's type, title and every label text, to show
                    // which dialog was left open.
                    failure = failure ?? new TimeoutException("dialog left open: " + top.GetType().Name + " " + top.Text + " " + string.Join(" ", Controls(top).OfType<Label>().Select(l => l.Text)));
                    // Pending answers are dropped so none of them runs against a later dialog.
                    answers.Clear();
                    top.Close();
                }
            };
            watchdog.Start();
        }

        /// <summary>Notes the message of the next message box and presses its button.</summary>
        private void Reply(string button)
        {
            Then<MessageForm>(box =>
            {
                messages.Add(box.label1.Text);
                // Presses the button whose caption matches, such as 是 or 确定. First throws when
                // none matches, and Then's wrapper records that.
                Controls(box).OfType<Button>().First(b => b.Text == button).PerformClick();
            });
        }

        private void Rethrow()
        {
            if (failure != null) throw new Exception("dialog answer failed", failure);
            // Every queued answer must have been used by the time the click returns.
            Assert.Empty(answers);
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            // Depth first: each child, then all of its descendants.
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in Controls(child)) yield return inner;
            }
        }

        private static string Text(Form form, string name)
        {
            // Searches all child controls and returns the first match's text; indexing throws when
            // nothing is named so.
            return form.Controls.Find(name, true)[0].Text;
        }
        #endregion

        #region 数据
        private static object Scalar(string sql, params object[] values)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                for (int i = 0; i < values.Length; i++)
                    db.AddParameter("@p" + i, values[i]);
                DataRow row = db.ExecuteFirstRowSQL(sql);
                // null when the query returns no row.
                return row == null ? null : row[0];
            }
        }

        private static decimal Drawer()
        {
            return PosCashFlowManager.GetCurrentPosCash().CashTotal;
        }

        /// <summary>A cash movement recorded as the cash-in/out dialog records it (set-up for the jobs that follow).</summary>
        private static void CashMove(decimal total)
        {
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Positive amounts are written as Type 0 and negative ones as Type 1. FlowDate is the
            // first 10 characters of the timestamp, its date part.
            PosCashDetailManager.AddPosCashDetail(new PosCashDetail { Datetime = now, FlowDate = now.Substring(0, 10), Total = total, EID = UserInfo.EID, OperatorID = UserInfo.EID, Type = total > 0 ? 0 : 1, Comment = "" });
            // The amount is also added to the cash flow, whose current total Drawer reads.
            PosCashFlowManager.AddPosCashFlow(new PosCashFlow { CashTotal = total });
        }

        /// <summary>
        /// A sale of 110 by the cashier (20 cans at 3.50, 20 bottles at 2.00), paid 100 cash with 20 change, 24 by
        /// bank card, 4 from member card 8001's stored value and 2 in points (the last two named as the checkout names them,
        /// after the downloaded pay types), saved through PosSaleBillManager (set-up for the jobs that read the day's sales).
        /// </summary>
        private static void Sale()
        {
            // Lines: 20 × 3.50 = 70 and 20 × 2.00 = 40, giving 110 over 40 pieces. Tendered 130 =
            // 100 + 24 + 4 + 2, and change 20 = 130 - 110.
            BillIndex bill = new BillIndex
            {
                BillType = 305, BillCode = PosFlowNoConfig.GetPosFlowNo(), EID = UserInfo.EID, SID = PosConfigInfo.SID, KID = PosConfigInfo.KID,
                POSID = PosConfigInfo.ID, TotalQty = 40, TotalMoney = 110, TotalInMoney = 110, CashMoney = 130, ChangeMoney = 20
            };
            bill.details.Add(new BillDetail { PID = 1, Qty = 20, RetailPrice = 3.5m, Price = 3.5m, RetailTotal = 70, Total = 70, UnitID = 1, UnitRate = 1 });
            bill.details.Add(new BillDetail { PID = 2, Qty = 20, RetailPrice = 2, Price = 2, RetailTotal = 40, Total = 40, UnitID = 1, UnitRate = 1 });
            bill.accounts.Add(new BillAccout { ATypeID = PosConfigInfo.CashID, Paystyle = "现金", ATotal = 100, Rate = 1, Comment = "" });
            bill.accounts.Add(new BillAccout { ATypeID = PosConfigInfo.BankCardID, Paystyle = "银行卡", ATotal = 24, Rate = 1, Comment = "" });
            // The stored-value and points lines are named through BalanceHelper.GetPayName, as the
            // checkout names them.
            bill.accounts.Add(new BillAccout { ATypeID = PosConfigInfo.VIPMoneyID, Paystyle = BalanceHelper.GetPayName(PayStyle.VipPay), ATotal = 4, Rate = 1, Comment = "", VipCardID = 1, VipCardCode = "8001" });
            bill.accounts.Add(new BillAccout { ATypeID = PosConfigInfo.JFPayID, Paystyle = BalanceHelper.GetPayName(PayStyle.JFPay), ATotal = 2, Rate = 1, Comment = "" });
            Assert.Equal("保存成功！", PosSaleBillManager.SaveBill(bill));
        }

        private long ReceiptMark()
        {
            // Current length of the receipts file, 0 when it does not exist yet; Receipt reads
            // only what is written after it.
            return File.Exists(till.Receipts) ? new FileInfo(till.Receipts).Length : 0;
        }

        /// <summary>The slip printed after mark, once the printer has cut it.</summary>
        private string Receipt(long mark)
        {
            Func<string> read = () =>
            {
                if (!File.Exists(till.Receipts)) return "";
                // FileShare.ReadWrite lets the file be read while the printer side still has it
                // open for writing.
                using (FileStream stream = new FileStream(till.Receipts, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    stream.Seek(mark, SeekOrigin.Begin);
                    return new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                }
            };
            // Waits up to 10 s for the cut marker, so the whole slip is there when it is read
            // again.
            TillStart.WaitFor(() => read().Contains("=== 切纸 ==="), 10, "slip printed");
            return read();
        }
        #endregion

        #region 出入款
        [Fact]
        public void CashIn_IsRecordedRaisesTheDrawerAndPrintsItsSlip()
        {
            LogIn();
            // The cash-in button puts the screen in the receipt-money state, where the amount is
            // typed into txbInput.
            Click("ToolInMoney");
            Assert.Equal(RetailState.ReceiptMoney, RetailVar.RetailCurrState);

            long mark = ReceiptMark();
            object[] shown = null;
            // Queued before Enter, because Enter is what opens the cash-in dialog.
            Then<InOrOutMoneyForm>(form =>
            {
                // Copies the first grid row's cell values before confirming.
                shown = TillStart.Field<DataGridViewPos>(form, "dgvMoney").Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
                TillStart.Field<TextBoxPos>(form, "txtComment").Text = "备用金";
                TillStart.Field<Button>(form, "btnEnter").PerformClick();
            });
            retail.txbInput.Text = "100";
            Press(retail, Keys.Enter);
            Rethrow();

            // Cells 0, 2 and 6 of that row: cashier code, kind and amount.
            Assert.Equal(new object[] { "001", "入款", 100m }, new[] { shown[0], shown[2], shown[6] });
            Assert.Equal(100m, Drawer());
            // EID 1 is cashier 001's id in the till's data; Type 0 is the cash-in kind written
            // with the comment.
            Assert.Equal(1L, Scalar("SELECT count(*) FROM PosCashDetail WHERE EID=1 AND Type=0 AND Total=100 AND Comment='备用金'"));
            string slip = Receipt(mark);
            Assert.Contains("类型：入款", slip);
            Assert.Contains("金额：100.00", slip);
            Assert.Contains("摘要：备用金", slip);
            Assert.StartsWith("入款操作已完成", retail.lblTip.Text);
            // Back to the empty state once the cash-in is done.
            Assert.Equal(RetailState.Empty, RetailVar.RetailCurrState);
        }

        [Fact]
        public void CashOut_OffersTheWholeDrawerAndIsRecordedAsANegativeWithdrawal()
        {
            LogIn();
            // Puts 100 in the drawer, which the cash-out button then offers whole in txbInput.
            CashMove(100);
            Click("ToolOutMoney");
            Assert.Equal("100", retail.txbInput.Text);

            long mark = ReceiptMark();
            Then<InOrOutMoneyForm>(form => TillStart.Field<Button>(form, "btnEnter").PerformClick());
            Press(retail, Keys.Enter);
            Rethrow();

            Assert.Equal(0m, Drawer());
            // A cash-out is stored as Type 1 with a negative total.
            Assert.Equal(-100m, Convert.ToDecimal(Scalar("SELECT Total FROM PosCashDetail WHERE Type=1")));
            Assert.Contains("类型：出款", Receipt(mark));
        }

        [Fact]
        public void CashQuery_ListsTheCashiersCashInAndOutWithTheirSum()
        {
            LogIn();
            // 100 in and 30 out, so the report's sum is 100 - 30 = 70.
            CashMove(100);
            CashMove(-30);

            string[][] rows = null;
            string sum = null;
            // Two dialogs in order: the query's input form, then its report.
            Then<InOutMoneyInput>(input => TillStart.Field<Button>(input, "btnEnter").PerformClick());
            Then<InOutMoneyReport>(report =>
            {
                rows = TillStart.Field<DataGridViewPos>(report, "dgvCashDetail").Rows.Cast<DataGridViewRow>()
                    .Select(r => new[] { Convert.ToString(r.Cells["EUserCode"].Value), Convert.ToString(r.Cells["State"].Value), Convert.ToDecimal(r.Cells["Total"].Value).ToString("0.00") }).ToArray();
                sum = TillStart.Field<LabelPos>(report, "lblSum").Text;
                report.Close();
            });
            Click("ToolInOutMoneyQuery");

            // Compared without regard to row order, since the report's order is not asserted.
            Assert.Equal(new[] { "001 入款 100.00", "001 出款 -30.00" }.OrderBy(r => r), rows.Select(r => string.Join(" ", r)).OrderBy(r => r));
            Assert.Equal("合计金额：70.00", sum);
        }
        #endregion

        #region 交班
        /// <summary>
        /// After a cash-in of 100, a sale checked out at the till (a can at 3.50 and a bottle at 2.00: 1.50 by WeChat,
        /// 10 cash with 6 change) and a cash-out of 50, the handover slip totals each tender, and the drawer:
        /// 100 + 4 - 50 = 54.
        /// </summary>
        [Fact]
        public void Handover_PrintsEachTendersTotalsClosesTheShiftAndGoesBackToTheLogin()
        {
            LogIn();
            CashMove(100);
            // Each scanned barcode adds a line: 3.50 + 2.00 = 5.50 due.
            foreach (string barcode in new[] { "6928804011173", "6921168509256" })
            {
                retail.txbInput.Text = barcode;
                Press(retail, Keys.Enter);
            }
            Then<BalanceForm>(form =>
            {
                form.Pay("3");
                // Payment rows are read from a private list. Each row's Result gives its style,
                // and its Box is where the amount is typed.
                System.Collections.IList rows = TillStart.Field<System.Collections.IList>(form, "rows");
                Func<PayStyle, Control> box = style => TillStart.Field<Control>(rows.Cast<object>().First(r => TillStart.Field<BalanceResult>(r, "Result").Style == style), "Box");
                // 1.50 by WxPay leaves 4 due, so 10 in cash gives 6 change.
                box(PayStyle.WxPay).Text = "1.50";
                box(PayStyle.CashPay).Text = "10";
                Press(form, Keys.Enter);
            });
            Click("ToolBalance");
            // Cash-out of 50 after the sale: 100 + 4 - 50 = 54 left in the drawer.
            CashMove(-50);

            long mark = ReceiptMark();
            List<string> shown = null;
            Then<ClearPosForm>(form =>
            {
                shown = new[] { "TotalMoney", "CashMoney", "WxMoney", "CashInMoney", "CashOutMoney", "CashDiffMoney" }.Select(n => Text(form, n)).ToList();
                TillStart.Field<Button>(form, "btnPrint").PerformClick();
            });
            // Two message boxes follow the print: the confirmation, answered 是, then the success
            // note, answered 确定.
            Reply("是");
            Reply("确定");
            Click("ToolShift");

            // CashMoney shows the 10 tendered rather than the 4 kept; the difference 54 is float
            // plus net cash minus the payout.
            Assert.Equal(new[] { "5.50", "10.00", "1.50", "100.00", "50.00", "54.00" }, shown);
            Assert.Equal(new[] { "确定要进行交班吗？", "交班成功" }, messages);
            string slip = Receipt(mark);
            foreach (string line in new[] { "销售总额：5.50", "现金金额：10.00", "微信金额：1.50", "现金找零：6.00", "现金入款：100.00", "现金出款：50.00", "现金差异：54.00" })
                Assert.Contains(line, slip);

            Assert.Equal(1L, Scalar("SELECT count(*) FROM PosClearBill WHERE EID=1 AND IsClear=1 AND DifferenceMoney=54"));
            // A finished handover disposes the sale screen, shows the login again and clears the
            // logged-in cashier.
            Assert.True(retail.IsDisposed);
            Assert.True(login.Visible);
            Assert.Equal(0, UserInfo.EID);
        }

        /// <summary>
        /// With 交班单隐藏金额 on, the amounts show as *** and the handover submits the same income as with them shown:
        /// the sale's 110 and the 5 its change put on the member card.
        /// </summary>
        [Fact]
        public void Handover_WithTheAmountsHidden_SubmitsTheSameIncome()
        {
            LogIn();
            Sale();
            // Puts 5 of the sale's change on the member card.
            Scalar("UPDATE PosSaleBillIndex SET SaveInCzMoney=5");
            // Hides the amounts on the handover form.
            Scalar("UPDATE PosComSysdata SET NotShowClearposMoney=1");
            Then<ClearPosForm>(form =>
            {
                Assert.Equal("***", Text(form, "TotalInMoney"));
                TillStart.Field<Button>(form, "btnPrint").PerformClick();
            });
            Reply("是");
            Reply("确定");
            Click("ToolShift");

            // 110 + 5 = 115 is submitted whether the amounts are shown or hidden.
            Assert.Equal(115m, Convert.ToDecimal(Scalar("SELECT TotalInMoney FROM PosClearBill WHERE IsClear=1")));
        }

        [Fact]
        public void HandoverQuery_ListsTheClosedShiftAndReprintsItsSlip()
        {
            LogIn();
            CashMove(100);
            string id = null;
            // Closes a shift directly through the manager, so the query has one closed row to
            // list.
            Assert.NotNull(ClearPosManager.SetClearData(UserInfo.EID, ClearPosManager.GetClearData(UserInfo.EID, ref id)));

            long mark = ReceiptMark();
            string[] row = null;
            Then<QueryClearPosInput>(input => TillStart.Field<Button>(input, "btnEnter").PerformClick());
            Then<ClearPosReport>(report =>
            {
                DataGridView grid = report.Controls.Find("dgvClearPos", true).OfType<DataGridView>().Single();
                // Single requires exactly one row; three of its columns are read.
                row = new[] { "UserCode", "CashInMoney", "IsClear" }.Select(c => Convert.ToString(Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells[c].Value)).ToArray();
                Message key = new Message();
                // Calls ProcessCmdKey with P and an empty Message to reprint the slip, as the key
                // press would.
                typeof(ClearPosReport).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(report, new object[] { key, Keys.P });
                report.Close();
            });
            Click("ToolShiftQuery");

            // √ marks the shift as closed.
            Assert.Equal(new[] { "001", "100.00", "√" }, row);
            string slip = Receipt(mark);
            Assert.Contains("职员编号：001", slip);
            Assert.Contains("现金入款：100.00", slip);
        }
        #endregion

        #region 日结
        [Fact]
        public void DayEnd_IsRecordedAndThenRefusesCashInForToday()
        {
            LogIn();
            // Answers the day-end confirmation with 是.
            Reply("是");
            Click("ToolDayEnd");

            Assert.Equal("日结已完成", retail.lblTip.Text);
            // Exactly one day-end row for today's date.
            Assert.Equal(1L, Scalar("SELECT count(*) FROM DayBanalces WHERE date(OfDay)=date(@p0)", DateTime.Now.ToString("yyyy-MM-dd")));

            Click("ToolInMoney");
            // Cash-in after the day end is refused with today's date in the tip, and the screen
            // stays empty.
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd") + "已经日结，今天不能再入款！", retail.lblTip.Text);
            Assert.Equal(RetailState.Empty, RetailVar.RetailCurrState);
        }

        /// <summary>
        /// A sale (110: 100 cash with 20 change, 24 card, 4 stored value, 2 points, 40 pieces), a member-card top-up of 50 cash and coupons sold
        /// for 20 cash fill the four tabs, and the totals add them up: cash 100 + 50 + 20 taken, 20 given back.
        /// </summary>
        [Fact]
        public void DayEndDetails_FillsTheBillGoodsTopUpAndCouponTabsWithTheirTotals()
        {
            LogIn();
            Sale();
            // A member-card top-up of 50, paid in cash.
            VipCardChargeIndexManager.Add(new VipCardChargeIndex
            {
                VipCardCode = "V0001", ChargeMoney = 50, CheckOutMoney = 50, Eid = UserInfo.EID,
                Accounts = new List<VipChargeAccount> { new VipChargeAccount { PaySTyle = PayStyle.Cash, StyleName = "现金", Money = 50, ATypeID = PosConfigInfo.CashID } }
            });
            // Coupon sale QC0001 of bill type 424, taking 20 in cash with no coupon lines.
            Assert.True(CouponManager.SaveCouponBill(new CouponBillIndex
            {
                BillCode = "QC0001", BillType = 424, BtypeId = PosConfigInfo.BID.ToString(), KtypeId = PosConfigInfo.KID.ToString(), PosId = PosConfigInfo.ID,
                EID = UserInfo.EID, Comment = "", TotalInMoney = 20, OutDetails = new List<CouponBillOutDetail>(), BackDetails = new List<CouponBillBackDetail>(),
                MulAccounts = new List<CouponBillMulAccount> { new CouponBillMulAccount { PaySTyle = PayStyle.Cash, StyleName = "现金", Money = 20, ATypeID = PosConfigInfo.CashID } }
            }));

            int[] rows = null;
            Dictionary<string, string> totals = null;
            // Grids of the four tabs: bills, goods, top-ups and coupons.
            string[] grids = { "dgNo", "dataGridPtype", "GridCharge", "GridCoupon" };
            // The ready check holds this answer until every grid has rows and sumTotalInMoney has
            // text, so the totals are read only after loading.
            Then<DayBanalcesDetails>(details =>
            {
                rows = grids.Select(g => TillStart.Field<DataGridView>(details, g).Rows.Count).ToArray();
                totals = new[] { "sumTotalMoney", "SumCashTotal", "SumBankTotal", "SumVipCodeTotal", "sumJFPayMoney", "txtSumQty", "sumPtypeTotal", "tbCZtotal", "sumCouponOutMoney", "SumChangeMoney" }
                    .ToDictionary(n => n, n => TillStart.Field<Control>(details, n).Text);
                details.Close();
            }, details => grids.All(g => TillStart.Field<DataGridView>(details, g).Rows.Count > 0) && TillStart.Field<Control>(details, "sumTotalInMoney").Text != "");
            Click("ToolDayEndDetail");

            // One bill, two goods lines, one top-up and one coupon bill.
            Assert.Equal(new[] { 1, 2, 1, 1 }, rows);
            Assert.Equal(110m, decimal.Parse(totals["sumTotalMoney"]));
            // Cash taken 100 + 50 + 20 = 170, with the 20 change reported on its own.
            Assert.Equal(170m, decimal.Parse(totals["SumCashTotal"]));
            Assert.Equal(20m, decimal.Parse(totals["SumChangeMoney"]));
            Assert.Equal(24m, decimal.Parse(totals["SumBankTotal"]));
            Assert.Equal(4m, decimal.Parse(totals["SumVipCodeTotal"]));
            Assert.Equal(2m, decimal.Parse(totals["sumJFPayMoney"]));
            Assert.Equal(40m, decimal.Parse(totals["txtSumQty"]));
            Assert.Equal(110m, decimal.Parse(totals["sumPtypeTotal"]));
            Assert.Equal(50m, decimal.Parse(totals["tbCZtotal"]));
            Assert.Equal(20m, decimal.Parse(totals["sumCouponOutMoney"]));
        }

        /// <summary>
        /// Of yesterday's and today's day end only today's goes, and cash-in is open again today.
        /// </summary>
        [Fact]
        public void DayEndDelete_RemovesOnlyTheLatestDayEnd()
        {
            // Yesterday at 22:00 and today one minute ago, so today's day end is the latest.
            string yesterday = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + " 22:00:00";
            string today = DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss");
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@yesterday", yesterday);
                db.AddParameter("@today", today);
                db.ExecuteNonQuerySQL("INSERT INTO DayBanalces(OfDay) VALUES(@today),(@yesterday)");
            }
            LogIn();
            Reply("是");
            Click("ToolDayEndDel");

            // The confirmation names the day end it will delete, which is today's.
            Assert.Equal(new[] { "确定要删除" + today + "的日结吗？" }, messages);
            // Only yesterday's day end remains.
            Assert.Equal(yesterday, Convert.ToString(Scalar("SELECT group_concat(OfDay) FROM DayBanalces")));
            // With today's day end gone, cash-in opens again.
            Click("ToolInMoney");
            Assert.Equal(RetailState.ReceiptMoney, RetailVar.RetailCurrState);
        }

        /// <summary>
        /// A sale left from yesterday without a day end stops checkout and cash-in.
        /// </summary>
        [Fact]
        public void EarlierSalesDayWithoutDayEnd_StopsCheckoutAndCashIn()
        {
            LogIn();
            Sale();
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
                db.ExecuteNonQuerySQL("UPDATE PosSaleBillIndex SET billtime=datetime(billtime,'-1 day'), billdate=datetime(billdate,'-1 day')");
            // Clears the caches so the screen reads the moved date.
            Calmebex.AppUtils.CacheList.InvalidateAllCache();
            string refused = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + "没有日结，请先进行日结再操作！";

            retail.txbInput.Text = "6928804011173";
            Press(retail, Keys.Enter);
            // Scanning still adds a line; only checkout and cash-in are refused.
            Assert.Equal(1, retail.dgvMain.Rows.Count);
            Click("ToolBalance");
            Assert.Equal(refused, retail.lblTip.Text);
            // The screen stays in the write state with its line kept.
            Assert.Equal(RetailState.Write, RetailVar.RetailCurrState);

            Click("ToolInMoney");
            Assert.Equal(refused, retail.lblTip.Text);
            Assert.Equal(RetailState.Write, RetailVar.RetailCurrState);
        }

        /// <summary>
        /// Forced cash mode (强制出入款): the drawer still holds 80 from yesterday, so the cash-in at the start of the
        /// shift is refused; the handover first pays out the whole drawer (80 + 80 from a sale) and then closes.
        /// </summary>
        [Fact]
        public void ForcedCashMode_RefusesCashInWhileTheDrawerHoldsMoneyAndEmptiesItBeforeHandover()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Turns forced cash mode on and leaves 80 in the drawer under yesterday's date.
                db.ExecuteNonQuerySQL("UPDATE PosComSysdata SET ForceInOutMoney=1");
                db.AddParameter("@day", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
                db.ExecuteNonQuerySQL("INSERT INTO PosCashFlow(FlowDate,CashTotal) VALUES(@day,80)");
            }
            // Clears the settings cache so the login reads the new flag.
            PosComSysdataCache.InvalidateCache();
            LogIn();
            // At login the drawer still holds money, so cash-in is refused and the screen stays
            // empty.
            Assert.Equal("当前钱箱还有款，请先出款。", retail.lblTip.Text);
            Assert.Equal(RetailState.Empty, RetailVar.RetailCurrState);

            // The sale keeps 100 cash less 20 change, so 80 + 80 = 160 is in the drawer.
            Sale();
            object[] paidOut = null;
            // The handover first opens the cash-out dialog for the whole drawer, then the handover
            // form.
            Then<InOrOutMoneyForm>(form =>
            {
                paidOut = TillStart.Field<DataGridViewPos>(form, "dgvMoney").Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
                TillStart.Field<Button>(form, "btnEnter").PerformClick();
            });
            Then<ClearPosForm>(form => TillStart.Field<Button>(form, "btnPrint").PerformClick());
            Reply("是");
            Reply("确定");
            Click("ToolShift");

            // Kind and amount cells of the payout row: 出款, for the full 160.
            Assert.Equal(new object[] { "出款", 160m }, new[] { paidOut[2], paidOut[6] });
            Assert.Equal(0m, Drawer());
            // The closed shift records the 160 paid out.
            Assert.Equal(1L, Scalar("SELECT count(*) FROM PosClearBill WHERE EID=1 AND IsClear=1 AND OutMoney=160"));
            Assert.True(retail.IsDisposed);
            Assert.True(login.Visible);
        }
        #endregion
    }
}
