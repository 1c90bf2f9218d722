/*
 * Collects the payments for one sale and commits them. rows holds one PayRow per payment. Pay adds
 * rows, and edits or the number pad change their boxes. Results copies each box's amount back into
 * its BalanceResult, so Paid, NoCash and RefreshMoney always read the boxes afresh. There is at
 * most one cash row, and BalanceCash keeps it at what the non-cash rows leave of due. DoOk
 * validates, builds a BalanceContext, works out points and hands off to DoBalance.DoAllBalance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AliPay;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.Balance;
using Calmebex.PosUI.Coupon;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.UIHelper;
using Calmebex.PosUI_Touch.AllInPay;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using PosControls;
using ZalneVio.Controls;
using ZalneVio.Controls.TouchScreenControl;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 结算：右边是付款方式按钮（有结算方式表时按表排列，否则为固定按钮）和数字键盘，左边是应收、抹零、优惠、已收、
    /// 待收、找零和一行行的付款。现金、微信、积分、自定义付款、挂往来、会员储值直接录金额；银行卡、多账户、支付宝、
    /// 易支付、优惠券在各自的窗口里付款，电子支付完成后不能删改。确定后由 DoBalance.DoAllBalance 保存、打印、开钱箱。
    /// </summary>
    public class BalanceForm : SkinForm
    {
        /// <summary>
        /// 刚保存的小票（结算窗关闭后交易查询用）
        /// </summary>
        public static BillIndex billIndex;

        /// <summary>
        /// Pairs an input box with the BalanceResult it edits; a Locked row is read-only and cannot
        /// be removed.
        /// </summary>
        private class PayRow
        {
            public LabelImgTextBox Box;
            public BalanceResult Result;
            public bool Locked;
        }

        private readonly RetailForm retail;
        private readonly decimal totalInMoney;
        private readonly decimal preMoney;
        private readonly decimal prefrenceMoney;
        private readonly decimal due;
        private readonly List<PayRow> rows = new List<PayRow>();
        private readonly HotKey hotKey;
        /// <summary>
        /// The box the number pad types into, set when a box gains focus and cleared when its row
        /// is removed.
        /// </summary>
        private LabelImgTextBox current;
        /// <summary>
        /// True right after a box gains focus, so the first pad key replaces the selected text
        /// instead of appending.
        /// </summary>
        private bool replaceOnType;

        private LabelPos lblDue, lblMoling, lblPrefrence, lblPaid, lblWait, lblChange, lblTip;
        private FlowLayoutPanel rowsPanel;
        private NumberKeyBoard keyBoard;

        /// <param name="PreMoney">单据上已有的抹零</param>
        /// <param name="totalInMoney">应收（抹零前）</param>
        /// <param name="PrefrenceMoney">优惠</param>
        public BalanceForm(decimal PreMoney, decimal totalInMoney, decimal PrefrenceMoney, RetailForm Retail)
        {
            retail = Retail;
            this.totalInMoney = totalInMoney;
            this.prefrenceMoney = PrefrenceMoney;
            // Whatever CancleZero returns for the amount still owed is added to the existing
            // rounding. If it returned 0.37 for 100.37 with no prior rounding, preMoney would be
            // 0.37 and due 100.00.
            preMoney = PreMoney + BalanceHelper.CancleZero(totalInMoney - PreMoney);
            // The amount all payment rows together must reach.
            due = totalInMoney - preMoney;
            InitializeComponent();

            hotKey = new HotKey(this);
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Enter, new HotKeyMethod(DoOk));
            hotKey.RegisterHotKey(Keys.Escape, new HotKeyMethod(DoCancel));

            DataTable payTypes = BalanceHelper.GetPayTypes();
            Control buttons;
            // With a pay-type table, its buttons and shortcut keys are used; otherwise the fixed
            // ButtonList is mapped through ButtonCode.
            if (payTypes.Rows.Count > 0)
            {
                ButtonListSort list = new ButtonListSort(payTypes);
                list.ChildClick += delegate(object sender, EventArgs e) { Pay(((Control)sender).Name); };
                buttons = list;
                foreach (DataRow row in payTypes.Rows)
                {
                    Keys key;
                    // Declared inside the loop, so each shortcut delegate captures its own row's
                    // code.
                    string code = row["UserCode"].ToString();
                    // The Shortcutkey text is parsed as a Keys name, ignoring case; unparsable
                    // text or None registers nothing.
                    if (Enum.TryParse(Convert.ToString(row["Shortcutkey"]), true, out key) && key != Keys.None)
                        hotKey.RegisterHotKey(key, delegate { Pay(code); });
                }
            }
            else
            {
                ButtonList list = new ButtonList();
                list.ChildClick += delegate(object sender, EventArgs e) { Pay(ButtonCode(((Control)sender).Name)); };
                buttons = list;
            }
            buttons.Location = new Point(520, 60);
            buttons.Size = new Size(240, 240);
            this.Controls.Add(buttons);

            lblDue.Text = due.ToTotalText();
            lblMoling.Text = preMoney.ToTotalText();
            lblPrefrence.Text = prefrenceMoney.ToTotalText();
            // When cash is the first permitted pay style, a cash row for the full due is created
            // before the form shows.
            if (BalanceHelper.GetFirstHasRightPayStyle() == PayStyle.CashPay)
                Pay(BalanceHelper.GetPayCode(PayStyle.CashPay));
            RefreshMoney();
            // The customer display shows the amount due when the form opens.
            RetailVar.perInterface.PosScreenOut(ScreenAType.AllPrice, due.ToTotalText());
        }

        /// <summary>
        /// 固定按钮（ButtonList）对应的结算方式编号
        /// </summary>
        private static string ButtonCode(string name)
        {
            // Maps a fixed button's control name to its pay code; an unknown name gives an empty
            // code.
            switch (name)
            {
                case "btnCash": return BalanceHelper.GetPayCode(PayStyle.CashPay);
                case "btnBankCard": return BalanceHelper.GetPayCode(PayStyle.AllInPay);
                case "btnWeChart": return BalanceHelper.GetPayCode(PayStyle.WxPay);
                case "btnZfb": return BalanceHelper.GetPayCode(PayStyle.AliPay);
                case "btnCzk": return BalanceHelper.GetPayCode(PayStyle.VipPay);
                case "btnyhq": return BalanceHelper.GetPayCode(PayStyle.Coupon);
                case "btngwl": return BalanceHelper.GetPayCode(PayStyle.DealBtype);
                case "btnAccount": return BalanceHelper.MultAccountCode;
                case "btnJFPay": return BalanceHelper.GetPayCode(PayStyle.JFPay);
                case "btnCustomPay1": return BalanceHelper.GetPayCode(PayStyle.CustomPay1);
                case "btnCustomPay2": return BalanceHelper.GetPayCode(PayStyle.CustomPay2);
                default: return string.Empty;
            }
        }

        #region 付款
        /// <summary>
        /// 按结算方式编号付一笔款
        /// </summary>
        public void Pay(string code)
        {
            // Pay turns a pay code into a style, checks rights, works out the amount still owed,
            // then builds a BalanceResult by style and adds it as a row.
            PayStyle style = BalanceHelper.GetPayStyle(code);
            if (style == PayStyle.ChuJing) return;
            string name = BalanceHelper.GetPayName(style);
            lblTip.Text = string.Empty;
            if (!BalanceHelper.HasRight(style))
            {
                lblTip.Text = string.Format("没有【{0}】结算权限！", name);
                return;
            }
            // 现金收的是其余的钱：别的付款方式按除去其他非现金付款后的待收金额付，付完后现金行改为剩下的金额
            decimal wait = due - NoCash();
            // Cash is never added twice: an existing cash row only gets focus. A new one starts at
            // what the non-cash rows leave, floored at 0.
            if (style == PayStyle.CashPay)
            {
                PayRow cash = CashRow();
                if (cash == null)
                    cash = AddRow(NewResult(style, PosConfigInfo.CashID, name, Math.Max(wait, 0)), false);
                cash.Box.InputText.Focus();
                return;
            }
            // Example: with due 100 and a WeChat row of 100, wait is 0 and further non-cash
            // payments are refused, though cash may still be entered.
            if (wait <= 0)
            {
                lblTip.Text = "已收金额已够，不需要再付款！";
                return;
            }
            BalanceResult result = null;
            bool locked = false;
            switch (style)
            {
                case PayStyle.BankPay:
                    result = ShowPayForm(new BankBalaceForm(wait, wait));
                    break;
                case PayStyle.MultAccount:
                    if (!PosConfigInfo.enablemultipleaccounts)
                    {
                        lblTip.Text = "没有启用多账户结算！";
                        return;
                    }
                    DataTable accounts = AbstractDALFactory<IMultAccountPayService>.ChooseFactory().GetAcItemsDataSource();
                    if (accounts == null || accounts.Rows.Count == 0)
                    {
                        lblTip.Text = "没有可用的银行账户！";
                        return;
                    }
                    result = ShowPayForm(new BankBalaceForm(wait, wait, accounts));
                    break;
                case PayStyle.AliPay:
                    if (string.IsNullOrEmpty(Config.appId) || string.IsNullOrEmpty(Config.serverUrl))
                    {
                        lblTip.Text = "支付宝没有配置（支付设置或网关地址），不能使用支付宝结算！";
                        return;
                    }
                    result = ShowPayForm(new AliPayForm(wait, wait));
                    // Alipay and AllInPay rows are locked because their money has already moved
                    // electronically.
                    locked = true;
                    break;
                case PayStyle.AllInPay:
                    if (!AllInPayConfig.CheckConfigCompleted())
                    {
                        lblTip.Text = "易支付没有配置，不能使用易支付结算！";
                        return;
                    }
                    result = ShowPayForm(new AllInPayForm(wait, wait));
                    locked = true;
                    break;
                case PayStyle.Coupon:
                    result = CouponUtility.InputCashCoupon(retail);
                    // A coupon worth more than the amount owed is capped: a 50 coupon against 30
                    // owed is recorded as 30.
                    if (result != null)
                        result.Money = Math.Min(result.Money, wait);
                    locked = true;
                    break;
                case PayStyle.VipPay:
                    result = VipResult(name, wait);
                    break;
                case PayStyle.DealBtype:
                    if (RetailVar.BID == 0)
                    {
                        lblTip.Text = "挂往来请先选择客户！";
                        return;
                    }
                    result = NewResult(style, PosConfigInfo.DealBtypeAtypeid, name, wait);
                    break;
                case PayStyle.CustomPay1:
                case PayStyle.CustomPay2:
                    if (string.IsNullOrEmpty(name))
                    {
                        lblTip.Text = "没有设置自定义付款方式！";
                        return;
                    }
                    result = NewResult(style, style == PayStyle.CustomPay1 ? PosConfigInfo.CustomPay1 : PosConfigInfo.CustomPay2, name, wait);
                    break;
                case PayStyle.WxPay:
                    result = NewResult(style, PosConfigInfo.WxPayID, name, wait);
                    break;
                case PayStyle.JFPay:
                    result = NewResult(style, PosConfigInfo.JFPayID, name, wait);
                    break;
            }
            // A dialog closed without paying, or a failed check, yields null and adds no row.
            if (result == null) return;
            // A VipCardId of 0 is normalised to -1 for every non-member payment, matching what
            // NewResult sets.
            if (result.Style != PayStyle.VipPay && result.VipCardId == 0)
                result.VipCardId = -1;
            // Locked if the style needs it or the result itself cannot be replaced.
            PayRow row = AddRow(result, locked || !result.CanReplace);
            // The cash row shrinks to cover only what the new payment leaves.
            BalanceCash();
            if (!row.Locked)
                row.Box.InputText.Focus();
        }

        private BalanceResult ShowPayForm(PayForm form)
        {
            using (form)
            {
                form.ShowDialog(this);
                return form.Result;
            }
        }

        private BalanceResult NewResult(PayStyle style, int atypeid, string name, decimal money)
        {
            return new BalanceResult { ATypeID = atypeid, Style = style, STyleName = name, Money = money, CanReplace = true, VipCardId = -1 };
        }

        /// <summary>
        /// 会员卡储值付款：联机、已录会员卡、储值卡，金额不超过卡上（本分支机构）的储值
        /// </summary>
        private BalanceResult VipResult(string name, decimal wait)
        {
            // Checks run in order and only the first failure is shown; a second member
            // stored-value row is refused.
            if (NetWork.SystemNetWorkStatus == NetWorkStatus.Offline)
                lblTip.Text = "单机状态不能使用会员储值结算！";
            else if (RetailVar.VipCardId == -1)
                lblTip.Text = "没有使用会员卡，不能使用会员储值结算！";
            else if (!RetailVar.VipCardIsCz)
                lblTip.Text = "当前会员卡为非储值卡，不能使用会员储值结算！";
            else if (rows.Exists(r => r.Result.Style == PayStyle.VipPay))
                lblTip.Text = "已有会员储值付款！";
            else
            {
                decimal card = DigitUtils.ToTotal(retail.lblcZyeMoney.Text);
                decimal branch = DigitUtils.ToTotal(retail.lblstypecZyeMoney.Text);
                // The amount is the smallest of what is owed, the card balance and the branch
                // balance: owing 80 with card 100 and branch 50 gives 50.
                decimal money = Math.Min(wait, Math.Min(card, branch));
                if (money <= 0)
                {
                    lblTip.Text = "会员卡储值余额不足！";
                    return null;
                }
                BalanceResult result = NewResult(PayStyle.VipPay, PosConfigInfo.VIPMoneyID, name, money);
                result.VipCardId = RetailVar.VipCardId;
                result.VipCardCode = retail.VipCardCode.Text;
                result.VipCardTypeId = RetailVar.VipCardTypeId;
                result.VipCardIsJf = RetailVar.VipCardIsJf;
                result.VipBeforeMoney = RetailVar.VipBeforeMoney;
                result.BeforeCent = DigitUtils.ToTotal(retail.BeforeCent.Text);
                return result;
            }
            return null;
        }

        private PayRow AddRow(BalanceResult result, bool locked)
        {
            PayRow row = new PayRow { Result = result, Locked = locked };
            LabelImgTextBox box = new LabelImgTextBox();
            box.Caption = result.STyleName;
            box.PayStyle = result.Style;
            box.Text = result.Money.ToTotalText();
            // Tag keeps the last valid text, so invalid input can be rolled back.
            box.Tag = box.Text;
            box.ReadOnly = locked;
            box.RightImage = Resources.delete_04;
            box.Margin = new Padding(0, 0, 0, 4);
            // Gaining focus makes this box the pad's target and selects its text, so the next key
            // replaces it.
            box.InputText.Enter += delegate
            {
                current = box;
                replaceOnType = true;
                box.InputText.SelectAll();
            };
            box.InputText.TextChanged += delegate
            {
                string text = box.InputText.Text;
                // Invalid text is reverted to the last valid value with the caret at the end;
                // empty text is allowed and counts as 0 in Results.
                if (text != "" && !DoBalance.IsTotalNumeric(text))
                {
                    box.InputText.Text = (string)box.Tag;
                    box.InputText.SelectionStart = box.InputText.Text.Length;
                    return;
                }
                box.Tag = text;
                // Editing a non-cash row rebalances cash. Editing cash does not, so cash can
                // exceed the remainder and produce change: due 100 with cash typed as 200 shows
                // change 100.
                if (row.Result.Style != PayStyle.CashPay)
                    BalanceCash();
                RefreshMoney();
            };
            box.RightImageButtoonClick += delegate { RemoveRow(row); };
            row.Box = box;
            rows.Add(row);
            rowsPanel.Controls.Add(box);
            RefreshMoney();
            return row;
        }

        private void RemoveRow(PayRow row)
        {
            // A paid electronic or non-replaceable row cannot be removed.
            if (row.Locked)
            {
                lblTip.Text = string.Format("【{0}】已经付款，不能删除！", row.Result.STyleName);
                return;
            }
            rows.Remove(row);
            rowsPanel.Controls.Remove(row.Box);
            // Cleared so the pad never writes into the disposed box.
            if (current == row.Box) current = null;
            row.Box.Dispose();
            BalanceCash();
            RefreshMoney();
        }

        private PayRow CashRow()
        {
            // Pay reuses an existing cash row, so this finds the only one if any.
            return rows.Find(r => r.Result.Style == PayStyle.CashPay);
        }

        /// <summary>
        /// 非现金付款合计
        /// </summary>
        private decimal NoCash()
        {
            // Reads the boxes through Results, so amounts typed but not yet committed are counted.
            decimal money = 0;
            foreach (BalanceResult result in Results())
                if (result.Style != PayStyle.CashPay) money += result.Money;
            return money;
        }

        /// <summary>
        /// 现金行改为除去非现金付款后的待收金额
        /// </summary>
        private void BalanceCash()
        {
            PayRow cash = CashRow();
            // Example: due 100 with WeChat 30 and a coupon 20 sets cash to 50; if non-cash rows
            // exceed due, cash becomes 0.
            if (cash != null)
                cash.Box.Text = Math.Max(due - NoCash(), 0).ToTotalText();
        }

        /// <summary>
        /// 各笔付款（金额取输入框）
        /// </summary>
        private List<BalanceResult> Results()
        {
            List<BalanceResult> results = new List<BalanceResult>();
            foreach (PayRow row in rows)
            {
                // Writes each box's current amount back into its BalanceResult, so calling this
                // updates the shared results as a side effect; an empty box counts as 0.
                row.Result.Money = row.Box.Text == "" ? 0 : DigitUtils.ToTotal(row.Box.Text);
                if (row.Result.Style == PayStyle.VipPay)
                    row.Result.VipTotal = row.Result.Money;
                results.Add(row.Result);
            }
            return results;
        }

        private decimal Paid()
        {
            decimal paid = 0;
            foreach (BalanceResult result in Results())
                paid += result.Money;
            return paid;
        }

        private void RefreshMoney()
        {
            decimal paid = Paid();
            lblPaid.Text = paid.ToTotalText();
            // Both are floored at 0: due 100 and paid 120 show wait 0 and change 20.
            lblWait.Text = Math.Max(due - paid, 0).ToTotalText();
            lblChange.Text = Math.Max(paid - due, 0).ToTotalText();
        }
        #endregion

        #region 确定、取消
        /// <summary>
        /// 确定：核对付款后保存小票（打印、开钱箱、出纳提示），客显显示找零
        /// </summary>
        public void DoOk()
        {
            // 金额为0的行（如应收为0时的现金行）不算付款
            List<BalanceResult> results = Results().FindAll(r => r.Money != 0);
            decimal change;
            // An empty string means the payments are acceptable, and change then holds the amount
            // to return.
            string error = BalanceHelper.CheckPay(due, results, out change);
            if (error == "")
            {
                decimal vip = 0;
                // Member stored-value rows are summed and checked again against the card and
                // branch balances, because the box may have been edited after VipResult capped it.
                results.ForEach(r => { if (r.Style == PayStyle.VipPay) vip += r.Money; });
                if (vip > 0)
                    error = BalanceHelper.CheckVipPay(vip, DigitUtils.ToTotal(retail.lblcZyeMoney.Text), DigitUtils.ToTotal(retail.lblstypecZyeMoney.Text));
            }
            if (error != "")
            {
                lblTip.Text = error;
                return;
            }
            BalanceContext context = new BalanceContext();
            context.TotalInMoney = totalInMoney;
            context.PreMoney = preMoney;
            context.PrefrenceMoney = prefrenceMoney;
            context.ChangeMoney = change;
            context.SaveInCzMoney = 0;
            foreach (BalanceResult result in results)
            {
                // CashMoney ends as the sum of all non-zero rows of every style, while
                // VipCardMoney holds only the member stored-value part.
                context.CashMoney += result.Money;
                if (result.Style == PayStyle.VipPay)
                    context.VipCardMoney += result.Money;
                context.Result.Add(result);
            }
            RetailVar.IsJFPayMoney = results.Exists(r => r.Style == PayStyle.JFPay);
            //本次积分：积分会员卡按本单明细向服务器取（与单一付款方式结算相同）
            IDictionary<string, object> data = retail.UIData.SaveData();
            data["IsMulAccountPay"] = PosConfigInfo.enablemultipleaccounts;
            // The bill is built from the sale's current data only to work out this sale's points,
            // which are stored in RetailVar.Intcent before saving.
            BillIndex bill = DataAssembly.AssemblyBillPro(0, data);
            DoBalance.GetVipCardCent(bill);
            RetailVar.Intcent = bill.CurrentCent;
            // A non-empty return is an error: it is shown and the form stays open so the operator
            // can retry or adjust.
            string saved = DoBalance.DoAllBalance(context);
            if (saved != "")
            {
                lblTip.Text = saved;
                return;
            }
            // The change is passed back to the sale form and the customer display before the
            // dialog closes with OK.
            retail.ChangeMoney = change.ToTotalText();
            RetailVar.perInterface.PosScreenOut(ScreenAType.ChangeMoney, change.ToTotalText());
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 取消：已完成电子支付时不能取消
        /// </summary>
        public void DoCancel()
        {
            // Locked coupon rows do not block cancelling, but any other locked row does, since
            // that money is already taken.
            if (rows.Exists(r => r.Locked && r.Result.Style != PayStyle.Coupon))
            {
                lblTip.Text = "已完成电子支付，不能取消结算，请付清后确定！";
                return;
            }
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region 数字键盘
        private void keyBoard_KeyClick(object sender, EventArgs e)
        {
            Button key = sender as Button;
            if (key == null) return;
            // A denomination key makes sure a cash row exists and sets it to that face value,
            // whatever the remainder: key50 makes cash 50.
            if (key.Name == "key10" || key.Name == "key20" || key.Name == "key50" || key.Name == "key100")
            {
                // 面额键：现金收这么多
                Pay(BalanceHelper.GetPayCode(PayStyle.CashPay));
                PayRow cash = CashRow();
                if (cash != null)
                    cash.Box.Text = key.Text;
                return;
            }
            // Keys other than denominations do nothing without a target box or on a locked row.
            if (current == null || current.ReadOnly) return;
            // The first key after focusing starts from empty text, replacing the old amount.
            string text = replaceOnType ? "" : current.Text;
            replaceOnType = false;
            if (key.Name == "keyclear")
                text = "";
            else if (key.Name == "keyback")
                text = text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
            else
                text += key.Text;
            // Setting Text fires the box's TextChanged, which validates the value, rebalances cash
            // and refreshes the totals.
            current.Text = text;
            current.InputText.Focus();
            current.InputText.SelectionStart = current.InputText.Text.Length;
        }
        #endregion

        #region 窗体
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = Color.White;
            this.ClientSize = new Size(780, 640);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.Text = "结算";

            LabelPos title = new LabelPos();
            title.AutoSize = false;
            title.Font = new Font("宋体", 20F);
            title.ForeColor = Color.DimGray;
            title.TextAlign = ContentAlignment.MiddleCenter;
            title.Location = new Point(20, 14);
            title.Size = new Size(470, 34);
            title.Text = "结  算";
            this.Controls.Add(title);

            lblDue = AddMoney("应收金额", 20, 60, true);
            lblMoling = AddMoney("抹零", 260, 60, false);
            lblPrefrence = AddMoney("优惠", 20, 110, false);
            lblPaid = AddMoney("已收", 260, 110, false);
            lblWait = AddMoney("待收", 20, 160, false);
            lblChange = AddMoney("找零", 260, 160, false);

            rowsPanel = new FlowLayoutPanel();
            rowsPanel.FlowDirection = FlowDirection.TopDown;
            rowsPanel.WrapContents = false;
            rowsPanel.AutoScroll = true;
            rowsPanel.Location = new Point(20, 215);
            rowsPanel.Size = new Size(470, 280);
            this.Controls.Add(rowsPanel);

            lblTip = new LabelPos();
            lblTip.AutoSize = false;
            lblTip.Font = new Font("宋体", 12F);
            lblTip.ForeColor = Color.Red;
            lblTip.Location = new Point(20, 500);
            lblTip.Size = new Size(470, 44);
            this.Controls.Add(lblTip);

            AddButton("取消<Esc>", Resources.button_b3b3b3, Resources.button_9d9d9d, 20, 560, DoCancel);
            AddButton("确定<Enter>", Resources.button_23b659, Resources.button_1a8240, 290, 560, DoOk);

            keyBoard = new NumberKeyBoard();
            keyBoard.Location = new Point(520, 320);
            keyBoard.Size = new Size(240, 300);
            keyBoard.KeyClick += new NumberKeyBoard.ClickHandler(keyBoard_KeyClick);
            this.Controls.Add(keyBoard);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds a caption label 100 pixels wide with a value label beside it and returns the value
        /// label for the caller to fill; large picks the bigger font used for the amount due.
        /// </summary>
        private LabelPos AddMoney(string caption, int left, int top, bool large)
        {
            LabelPos label = new LabelPos();
            label.AutoSize = false;
            label.Font = new Font("宋体", 15F);
            label.ForeColor = Color.DimGray;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Location = new Point(left, top);
            label.Size = new Size(100, 44);
            label.Text = caption + "：";
            LabelPos value = new LabelPos();
            value.AutoSize = false;
            value.Font = new Font("宋体", large ? 24F : 18F, FontStyle.Bold);
            value.ForeColor = Color.FromArgb(232, 126, 1);
            value.TextAlign = ContentAlignment.MiddleLeft;
            value.Location = new Point(left + 100, top);
            value.Size = new Size(135, 44);
            this.Controls.Add(label);
            this.Controls.Add(value);
            return value;
        }

        private void AddButton(string text, Bitmap up, Bitmap down, int left, int top, HotKeyMethod click)
        {
            Button button = new Button();
            button.BackgroundImage = up;
            button.BackgroundImageLayout = ImageLayout.Stretch;
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font("宋体", 20F);
            button.ForeColor = Color.White;
            button.Location = new Point(left, top);
            button.Size = new Size(200, 56);
            button.Text = text;
            button.TabStop = false;
            // The pressed image shows while the button is held and the normal one returns on
            // release.
            button.MouseDown += delegate { button.BackgroundImage = down; };
            button.MouseUp += delegate { button.BackgroundImage = up; };
            button.Click += delegate { click(); };
            this.Controls.Add(button);
        }
        #endregion
    }
}
