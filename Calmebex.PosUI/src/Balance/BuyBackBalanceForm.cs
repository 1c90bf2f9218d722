/*
 * Works out the refund due on a return and splits it across payment methods, with whatever is left
 * over always refunded as cash. When the return refers to an original bill, the constructor loads
 * that bill's payments and subtracts earlier refunds, which gives a cap for each payment method.
 * Each button click calls Refund, which adds a row. BalanceCash then recomputes the cash row and
 * the done and pending totals from the shared rows list. DoOk checks the rows, builds a
 * BalanceContext, saves it through DoBalance.DoAllBalance and passes it to callback. DoCancel is
 * refused once a gateway refund has been made.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.Balance;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.UIHelper;
using PosControls;
using ZalneVio.Controls;
using ZalneVio.Controls.TouchScreenControl;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 退货退款：应退金额默认全部退现金；按原单、按小票退货时可按原单的付款方式原路退回（支付宝、易支付调退款接口，
    /// 储值卡退回卡上，其他方式按原科目记退款），每种不超过原单该付款还没有退的金额，其余退现金。
    /// 确定后由 DoBalance.DoAllBalance 保存退货单（退款各笔为正数）、打印、开钱箱，再把结算结果交给 callback。
    /// </summary>
    public class BuyBackBalanceForm : SkinForm
    {
        /// <summary>
        /// One refund line: its input box, the BalanceResult that is saved, the original payment it
        /// draws on (null for cash, vip and bank rows), and whether the amount can still be edited
        /// or the row deleted.
        /// </summary>
        private class RefundRow
        {
            public LabelImgTextBox Box;
            public BalanceResult Result;
            public PosPayAccount Account;
            /// <summary>
            /// True for Alipay and AllInPay refunds, for results with CanReplace false, and for the
            /// cash row. DoCancel and the delete button both check this flag.
            /// </summary>
            public bool Locked;
        }

        private readonly decimal preMoney;
        private readonly decimal totalInMoney;
        private readonly decimal prefrence;
        private readonly decimal refund;
        private readonly EventHandler<BalanceEventArgs> callback;
        private readonly List<PosPayAccount> accounts = new List<PosPayAccount>();
        private readonly List<RefundRow> rows = new List<RefundRow>();
        private readonly HotKey hotKey;
        /// <summary>
        /// The automatic cash row. It is null whenever the non-cash rows already cover the whole
        /// refund.
        /// </summary>
        private RefundRow cashRow;
        private LabelImgTextBox current;
        /// <summary>
        /// Set when a box gains focus, so the first keypad press replaces the box text instead of
        /// appending to it.
        /// </summary>
        private bool replaceOnType;
        /// <summary>
        /// Set in the constructor when the refund exceeds what the original bill still has
        /// unrefunded. DoOk then does nothing.
        /// </summary>
        private bool blocked;

        private LabelPos lblRefund, lblDone, lblWait, lblTip, lblAccounts;
        private FlowLayoutPanel rowsPanel;

        /// <param name="PreMoney">退货单的抹零（按原单退货为原单抹零）</param>
        /// <param name="totalInMoney">退货金额（负数）</param>
        /// <param name="prefrence">优惠</param>
        /// <param name="code">原小票号</param>
        /// <param name="callback">退款保存后带出结算结果</param>
        public BuyBackBalanceForm(decimal PreMoney, decimal totalInMoney, decimal prefrence, string code, EventHandler<BalanceEventArgs> callback)
        {
            this.preMoney = PreMoney;
            this.totalInMoney = totalInMoney;
            this.prefrence = prefrence;
            this.callback = callback;
            // The amount to refund is the negated return amount minus the rounding-off. For
            // example, totalInMoney -100.50 with PreMoney 0.50 gives 100.00.
            refund = DigitUtils.ToTotal(-totalInMoney - PreMoney);
            InitializeComponent(code);

            // A positive backBillNumberID means the return refers to an original bill. Only in
            // that case are the original payments available to refund along the same route.
            if (RetailVar.backBillNumberID > 0)
            {
                IPosMulAccount mulAccount = AbstractDALFactory<IPosMulAccount>.ChooseFactory();
                List<PosPayAccount> list = mulAccount.GetDataById(RetailVar.backBillNumberID.ToString());
                if (list != null)
                {
                    // 原单各笔付款减去以前的退货已退的金额
                    foreach (PosPayAccount back in mulAccount.GetBackDataById(RetailVar.backBillNumberID.ToString()))
                    {
                        // Earlier refunds of a payment type are taken out of that type's original
                        // payments in list order. Example: original payments of 30 and 20, earlier
                        // refunds of 40. The first becomes 0, rest drops to 10, and the second
                        // becomes 10.
                        decimal rest = back.atotal;
                        foreach (PosPayAccount account in list.FindAll(a => a.atypeid == back.atypeid))
                        {
                            decimal taken = Math.Min(account.atotal, rest);
                            account.atotal -= taken;
                            rest -= taken;
                        }
                    }
                    // Payments that are fully refunded, or that have no PayStyle name, are
                    // dropped. Button names "accN" index into this filtered list.
                    accounts = list.FindAll(a => !string.IsNullOrEmpty(a.PayStyle) && a.atotal > 0);
                }
            }
            DataTable ways = new DataTable();
            ways.Columns.Add("FullName");
            ways.Columns.Add("UserCode");
            // The cash button is always first. Original cash payments get no button of their own
            // because the cash row already absorbs the remainder.
            ways.Rows.Add(EnumDescription.GetFieldText(PayStyle.现金), "cash");
            decimal paid = 0;
            List<string> texts = new List<string>();
            for (int i = 0; i < accounts.Count; i++)
            {
                paid += accounts[i].atotal;
                texts.Add(accounts[i].PayStyle + " " + accounts[i].atotal.ToTotalText());
                // Cash entries still count toward paid and appear in the summary text, but they
                // add no button.
                if (accounts[i].PayStyle != EnumDescription.GetFieldText(PayStyle.现金))
                    ways.Rows.Add(accounts[i].PayStyle, "acc" + i);
            }
            // Stored-value card and bank card are offered only for returns without an original
            // bill. The card option also needs a current VIP card that holds stored value.
            if (RetailVar.backBillNumberID <= 0)
            {
                if (RetailVar.VipCardId > 0 && RetailVar.VipCardIsCz)
                    ways.Rows.Add(BalanceHelper.GetPayName(PayStyle.VipPay), "vip");
                ways.Rows.Add(BalanceHelper.GetPayName(PayStyle.BankPay), "bank");
            }
            ButtonListSort buttons = new ButtonListSort(ways);
            buttons.Location = new Point(520, 60);
            buttons.Size = new Size(240, 240);
            // Each button's Name ("cash", "accN", "vip", "bank") is passed to Refund as the way.
            buttons.ChildClick += delegate(object sender, EventArgs e) { Refund(((Control)sender).Name); };
            this.Controls.Add(buttons);

            lblAccounts.Text = accounts.Count == 0 ? "" : "原单付款：" + string.Join("，", texts.ToArray());
            // The check applies only when original payments exist. For example, a refund of 120
            // against 100 still unrefunded blocks the whole form.
            if (accounts.Count > 0 && refund > paid)
            {
                blocked = true;
                lblTip.Text = string.Format("退款金额{0}大于原单实收金额{1}，不能退货！", refund.ToTotalText(), paid.ToTotalText());
            }
            lblRefund.Text = refund.ToTotalText();
            // Creates the initial cash row for the full refund, so a cash-only return needs no
            // further input.
            BalanceCash();

            hotKey = new HotKey(this);
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Enter, new HotKeyMethod(DoOk));
            hotKey.RegisterHotKey(Keys.Escape, new HotKeyMethod(DoCancel));
        }

        #region 退款方式
        /// <summary>
        /// 按一种方式退一笔：cash 现金（总是把余额退现金），accN 原单第 N 笔付款原路退回，vip/bank 无小票退货退到储值卡、银行卡
        /// </summary>
        public void Refund(string way)
        {
            lblTip.Text = string.Empty;
            // Cash needs no new row. Clicking it just focuses the existing cash row, which
            // BalanceCash keeps equal to the remainder.
            if (way == "cash")
            {
                if (cashRow != null) cashRow.Box.InputText.Focus();
                return;
            }
            // New rows are capped at what the non-cash rows do not yet cover. Example: refund 100
            // with a bank row of 30 gives at most 70.
            decimal maxMoney = refund - NoCash();
            if (maxMoney <= 0)
            {
                lblTip.Text = "退款金额已足！";
                return;
            }
            BalanceResult result = null;
            PosPayAccount account = null;
            bool locked = false;
            if (way == "vip")
            {
                result = NewResult(PayStyle.VipPay, PosConfigInfo.VIPMoneyID, BalanceHelper.GetPayName(PayStyle.VipPay), maxMoney, "");
                result.VipCardId = RetailVar.VipCardId;
            }
            else if (way == "bank")
                result = NewResult(PayStyle.BankPay, PosConfigInfo.BankCardID, BalanceHelper.GetPayName(PayStyle.BankPay), maxMoney, "");
            else if (way.StartsWith("acc"))
            {
                // The number after "acc" is the index into the filtered accounts list built in the
                // constructor.
                account = accounts[Convert.ToInt32(way.Substring(3))];
                // Subtracts what rows already tied to this same payment object claim, so repeated
                // clicks cannot exceed it.
                decimal left = account.atotal - Refunded(account);
                if (left <= 0)
                {
                    lblTip.Text = string.Format("原单的【{0}】付款已经退完！", account.PayStyle);
                    return;
                }
                // Gateway refunds run in a modal pay form with the full remaining cap. Whatever
                // that form returns becomes a locked row, so the amount cannot be edited
                // afterwards.
                if (IsAccount(account, PosConfigInfo.AlipayID, PayStyle.AliPay))
                {
                    result = ShowPayForm(new AliBuyBack(maxMoney, 0, account, maxMoney));
                    locked = true;
                }
                else if (IsAccount(account, PosConfigInfo.AllInPayID, PayStyle.AllInPay))
                {
                    result = ShowPayForm(new AllInPayBuyBack(maxMoney, 0, account, maxMoney));
                    locked = true;
                }
                else
                {
                    int atypeid;
                    int.TryParse(account.atypeid, out atypeid);
                    // Other methods refund under the original account ID and remark. The amount is
                    // the smaller of the unrefunded part of that payment and the uncovered
                    // remainder, for example min(25, 70) = 25.
                    result = NewResult(StyleOf(account.PayStyle), atypeid, account.PayStyle, Math.Min(left, maxMoney), account.Comment);
                    int vipcardid;
                    // A payment under the VIP money account that has a positive card ID is turned
                    // into a stored-value card refund back onto that same card.
                    if (atypeid == PosConfigInfo.VIPMoneyID && int.TryParse(account.vipcardid, out vipcardid) && vipcardid > 0)
                    {
                        result.Style = PayStyle.VipPay;
                        result.VipCardId = vipcardid;
                        result.VipCardCode = account.VipCardCode;
                    }
                }
            }
            if (result == null) return;
            // A pay form that returns null (nothing refunded) adds no row. Non-card results with a
            // card ID of 0 are normalised to -1, matching what NewResult sets.
            if (result.Style != PayStyle.VipPay && result.VipCardId == 0)
                result.VipCardId = -1;
            // A result that forbids replacement is locked just like a gateway refund.
            RefundRow row = AddRow(result, account, locked || !result.CanReplace);
            BalanceCash();
            if (!row.Locked)
                row.Box.InputText.Focus();
        }

        /// <summary>
        /// Matches a payment by its configured account ID when that ID is positive, or else by the
        /// payment method's display name.
        /// </summary>
        private static bool IsAccount(PosPayAccount account, int atypeid, PayStyle style)
        {
            return (atypeid > 0 && account.atypeid == atypeid.ToString()) || account.PayStyle == EnumDescription.GetFieldText(style);
        }

        /// <summary>
        /// 保存的付款方式名称对应的付款方式，不认识的按一般付款（同科目同说明的合并）
        /// </summary>
        private static PayStyle StyleOf(string name)
        {
            // Scans every PayStyle for the one whose description text equals the saved name. The
            // fallback for unknown names is balancepaystyle.
            foreach (PayStyle style in Enum.GetValues(typeof(PayStyle)))
                if (EnumDescription.GetFieldText(style) == name) return style;
            return PayStyle.balancepaystyle;
        }

        /// <summary>
        /// Disposes the form after the modal dialog closes. Its Result is read before disposal and
        /// may be null.
        /// </summary>
        private BalanceResult ShowPayForm(PayForm form)
        {
            using (form)
            {
                form.ShowDialog(this);
                return form.Result;
            }
        }

        private BalanceResult NewResult(PayStyle style, int atypeid, string name, decimal money, string remark)
        {
            return new BalanceResult { ATypeID = atypeid, Style = style, STyleName = name, Money = money, ReMark = remark, CanReplace = true, VipCardId = -1 };
        }

        private RefundRow AddRow(BalanceResult result, PosPayAccount account, bool locked)
        {
            RefundRow row = new RefundRow { Result = result, Account = account, Locked = locked };
            LabelImgTextBox box = new LabelImgTextBox();
            box.Caption = result.STyleName;
            box.PayStyle = result.Style;
            box.Text = result.Money.ToTotalText();
            box.Tag = box.Text;
            box.ReadOnly = locked;
            box.RightImage = Resources.delete_04;
            box.Margin = new Padding(0, 0, 0, 4);
            // Records the focused box for the on-screen keypad.
            box.InputText.Enter += delegate
            {
                current = box;
                replaceOnType = true;
            };
            box.InputText.TextChanged += delegate
            {
                string text = box.InputText.Text;
                // Rejects non-numeric typing by restoring Tag, which holds the last accepted text.
                // An empty box is allowed and counts as 0 in Money.
                if (text != "" && !DoBalance.IsTotalNumeric(text))
                {
                    box.InputText.Text = (string)box.Tag;
                    return;
                }
                box.Tag = text;
                // Edits to the cash row do not trigger BalanceCash. BalanceCash itself writes the
                // cash row's text, so this avoids re-entry.
                if (row != cashRow) BalanceCash();
            };
            box.RightImageButtoonClick += delegate
            {
                // The cash row can never be deleted, because it is recreated from the remainder
                // anyway. Locked rows cannot be deleted because their refund has already happened.
                if (row.Locked || row == cashRow)
                {
                    lblTip.Text = row == cashRow ? "其余金额退现金" : string.Format("【{0}】已经退款，不能删除！", result.STyleName);
                    return;
                }
                rows.Remove(row);
                rowsPanel.Controls.Remove(box);
                if (current == box) current = null;
                box.Dispose();
                BalanceCash();
            };
            row.Box = box;
            rows.Add(row);
            rowsPanel.Controls.Add(box);
            return row;
        }

        /// <summary>
        /// Reads the amount from the box text, not from Result.Money. Result.Money is only synced
        /// in DoOk.
        /// </summary>
        private decimal Money(RefundRow row)
        {
            return row.Box.Text == "" ? 0 : DigitUtils.ToTotal(row.Box.Text);
        }

        /// <summary>
        /// Sum of every row except the cash row.
        /// </summary>
        private decimal NoCash()
        {
            decimal money = 0;
            foreach (RefundRow row in rows)
                if (row != cashRow) money += Money(row);
            return money;
        }

        /// <summary>
        /// Compares by reference, so only rows created from this exact payment object are counted.
        /// </summary>
        private decimal Refunded(PosPayAccount account)
        {
            decimal money = 0;
            foreach (RefundRow row in rows)
                if (row.Account == account) money += Money(row);
            return money;
        }

        /// <summary>
        /// 其余金额退现金
        /// </summary>
        private void BalanceCash()
        {
            // Cash is whatever the non-cash rows leave. Example: refund 100 with rows of 30 and 25
            // gives a cash row of 45.
            decimal cash = refund - NoCash();
            if (cash > 0 && cashRow == null)
            {
                cashRow = AddRow(NewResult(PayStyle.CashPay, PosConfigInfo.CashID, EnumDescription.GetFieldText(PayStyle.现金), cash, ""), null, true);
            }
            else if (cash <= 0 && cashRow != null)
            {
                // When the non-cash rows reach or exceed the refund, the cash row is removed. If
                // they exceed it, pending shows a negative value and DoOk's total check fails.
                rows.Remove(cashRow);
                rowsPanel.Controls.Remove(cashRow.Box);
                cashRow.Box.Dispose();
                cashRow = null;
            }
            if (cashRow != null)
                cashRow.Box.Text = cash.ToTotalText();
            // Done is recomputed from the box text after it has been written. Pending is the
            // refund minus done.
            decimal done = NoCash() + (cashRow == null ? 0 : Money(cashRow));
            lblDone.Text = done.ToTotalText();
            lblWait.Text = (refund - done).ToTotalText();
        }
        #endregion

        #region 确定、取消
        /// <summary>
        /// 确定：退款合计须等于应退金额，原路退回的不超过原单该付款的金额
        /// </summary>
        public void DoOk()
        {
            if (blocked) return;
            List<BalanceResult> results = new List<BalanceResult>();
            decimal total = 0, vip = 0;
            foreach (RefundRow row in rows)
            {
                // Copies each box amount into its result, so the saved results reflect the final
                // edits.
                row.Result.Money = Money(row);
                if (row.Result.Money <= 0)
                {
                    lblTip.Text = string.Format("【{0}】退款金额必须大于0！", row.Result.STyleName);
                    return;
                }
                // Caps the combined rows for one original payment at what that payment still has
                // unrefunded.
                if (row.Account != null && Refunded(row.Account) > row.Account.atotal)
                {
                    lblTip.Text = string.Format("【{0}】退款不能大于原单该付款的金额{1}！", row.Account.PayStyle, row.Account.atotal.ToTotalText());
                    return;
                }
                if (row.Result.Style == PayStyle.VipPay)
                {
                    row.Result.VipTotal = row.Result.Money;
                    vip += row.Result.Money;
                }
                total += row.Result.Money;
                results.Add(row.Result);
            }
            // The sum must equal the refund exactly. Adjusting the cash row by hand, or non-cash
            // rows exceeding the refund, stops here.
            if (total != refund)
            {
                lblTip.Text = string.Format("退款合计{0}与应退金额{1}不一致！", total.ToTotalText(), refund.ToTotalText());
                return;
            }
            BalanceContext context = new BalanceContext();
            context.TotalInMoney = totalInMoney;
            context.PreMoney = preMoney;
            context.PrefrenceMoney = prefrence;
            // The whole refund goes in as CashMoney with no change. The split between methods is
            // carried by context.Result.
            context.CashMoney = refund;
            context.ChangeMoney = 0;
            context.VipCardMoney = vip;
            context.Result.AddRange(results);
            // An empty string means the save succeeded. Any other text is shown as the error, and
            // the form stays open.
            string saved = DoBalance.DoAllBalance(context, true);
            if (saved != "")
            {
                lblTip.Text = saved;
                return;
            }
            // Sends the refund amount to perInterface's ChangeMoney screen output before the
            // callback receives the context.
            RetailVar.perInterface.PosScreenOut(ScreenAType.ChangeMoney, refund.ToTotalText());
            if (callback != null)
                callback(this, new BalanceEventArgs { Context = context });
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 取消：已原路退款（支付宝、易支付）时不能取消
        /// </summary>
        public void DoCancel()
        {
            // Any locked row other than the cash row blocks cancelling.
            if (rows.Exists(r => r.Locked && r != cashRow))
            {
                lblTip.Text = "已原路退款，不能取消，请确定完成退货！";
                return;
            }
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region 窗体
        private void keyBoard_KeyClick(object sender, EventArgs e)
        {
            Button key = sender as Button;
            // Ignores clicks when no editable box is focused. Keys whose Tag is null or "2" are
            // also ignored.
            if (key == null || current == null || current.ReadOnly || key.Tag == null || key.Tag.ToString() == "2") return;
            // The first press after focusing starts from empty. Later presses append to the text,
            // delete one character, or clear. Setting Text runs the box's TextChanged validation.
            string text = replaceOnType ? "" : current.Text;
            replaceOnType = false;
            if (key.Name == "keyclear")
                text = "";
            else if (key.Name == "keyback")
                text = text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
            else
                text += key.Text;
            current.Text = text;
            current.InputText.Focus();
            current.InputText.SelectionStart = current.InputText.Text.Length;
        }

        /// <summary>
        /// Runs before the constructor fills the amounts, so lblRefund, lblTip and the other fields
        /// must exist before they are used. The code parameter is shown as the original receipt
        /// number, or "无" when empty.
        /// </summary>
        private void InitializeComponent(string code)
        {
            this.SuspendLayout();
            this.BackColor = Color.White;
            this.ClientSize = new Size(780, 640);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.Text = "退货";

            LabelPos title = new LabelPos { AutoSize = false, Font = new Font("宋体", 20F), ForeColor = Color.DimGray, TextAlign = ContentAlignment.MiddleCenter, Location = new Point(20, 14), Size = new Size(470, 34), Text = "退  款" };
            this.Controls.Add(title);
            LabelPos billCode = AddMoney("原小票号", 20, 60);
            billCode.Width = 380;
            billCode.Text = string.IsNullOrEmpty(code) ? "无" : code;
            lblRefund = AddMoney("应退金额", 20, 100);
            AddMoney("抹零", 260, 100).Text = preMoney.ToTotalText();
            AddMoney("优惠", 20, 140).Text = prefrence.ToTotalText();
            lblDone = AddMoney("已退", 260, 140);
            lblWait = AddMoney("待退", 20, 180);
            lblAccounts = new LabelPos { AutoSize = false, Font = new Font("宋体", 11F), ForeColor = Color.DimGray, Location = new Point(260, 180), Size = new Size(240, 44) };
            this.Controls.Add(lblAccounts);

            rowsPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Location = new Point(20, 230), Size = new Size(470, 265) };
            this.Controls.Add(rowsPanel);
            lblTip = new LabelPos { AutoSize = false, Font = new Font("宋体", 12F), ForeColor = Color.Red, Location = new Point(20, 500), Size = new Size(470, 44) };
            this.Controls.Add(lblTip);

            AddButton("取消<Esc>", Resources.button_b3b3b3, 20, 560, DoCancel);
            AddButton("确定<Enter>", Resources.button_23b659, 290, 560, DoOk);

            NumberKeyBoard keyBoard = new NumberKeyBoard { Location = new Point(520, 320), Size = new Size(240, 300) };
            keyBoard.KeyClick += new NumberKeyBoard.ClickHandler(keyBoard_KeyClick);
            this.Controls.Add(keyBoard);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds a caption label and a value label 100 pixels to its right. Only the value label is
        /// returned, for later text updates.
        /// </summary>
        private LabelPos AddMoney(string caption, int left, int top)
        {
            this.Controls.Add(new LabelPos { AutoSize = false, Font = new Font("宋体", 15F), ForeColor = Color.DimGray, TextAlign = ContentAlignment.MiddleLeft, Location = new Point(left, top), Size = new Size(100, 36), Text = caption + "：" });
            LabelPos value = new LabelPos { AutoSize = false, Font = new Font("宋体", 16F, FontStyle.Bold), ForeColor = Color.FromArgb(232, 126, 1), TextAlign = ContentAlignment.MiddleLeft, Location = new Point(left + 100, top), Size = new Size(135, 36) };
            this.Controls.Add(value);
            return value;
        }

        /// <summary>
        /// Clicking the button calls the same method as its hotkey.
        /// </summary>
        private void AddButton(string text, Bitmap image, int left, int top, HotKeyMethod click)
        {
            Button button = new Button { Text = text, Font = new Font("宋体", 20F), ForeColor = Color.White, BackgroundImage = image, BackgroundImageLayout = ImageLayout.Stretch, FlatStyle = FlatStyle.Flat, Location = new Point(left, top), Size = new Size(200, 56), TabStop = false };
            button.FlatAppearance.BorderSize = 0;
            button.Click += delegate { click(); };
            this.Controls.Add(button);
        }
        #endregion
    }
}
