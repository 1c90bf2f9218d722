/*
 * Runs the retail sales screen: it enters goods, keeps the bill's totals and coupon state, and
 * starts new bills. Every toolbar button and hotkey goes by name through one table of delegates to
 * partial Do_ methods implemented in other parts of the class, and every call is wrapped in
 * RunFunction. RunFunction starts a pending new bill, hides the More panel, logs any exception
 * into the tip and returns focus to the input box. RetailForm_Load fixes the setup order: helper
 * objects, then NewBill, then InitFunctions before RegisterHotKeys, because registration looks
 * names up in the table. Enter is handled by bill state, and RetailUIData reads the header labels
 * and grid back out for saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.UIHelper;
using ZalneVio.Controls;
using Logging = Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售页面：录入商品、功能键和功能按钮的分派、合计、新单。
    /// 各功能区的功能写在 RetailForm.&lt;功能区&gt;.cs 里，实现这里声明的 Do_&lt;功能名&gt;。
    /// </summary>
    public partial class RetailForm : SkinForm
    {
        /// <summary>
        /// Designer component container, disposed in Dispose.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 零售页面的热键（功能键）
        /// </summary>
        internal HotKey hotKey = new HotKey();

        /// <summary>
        /// 界面上的单据数据（挂单、结算时组装单据）
        /// </summary>
        internal RetailUIData UIData;

        /// <summary>
        /// 第二个显示器上的广告（没有第二个显示器或不显示广告时为 null）
        /// </summary>
        internal AdvShowForm showinfo;

        /// <summary>
        /// 本单用到的优惠券号（逗号分隔）和列表
        /// </summary>
        internal string CouponCode;
        /// <summary>
        /// Cleared in NewBill together with CouponCode, so coupons never carry over to the next
        /// bill.
        /// </summary>
        internal List<string> CouponCodes = new List<string>();

        /// <summary>
        /// 抹零金额
        /// </summary>
        internal string PreMoney { get; set; }

        /// <summary>
        /// 找零金额
        /// </summary>
        internal string ChangeMoney { get; set; }

        /// <summary>
        /// 最近选择的业务员
        /// </summary>
        internal Selector.SaleMan LastSelectedSaleMan;

        /// <summary>
        /// Created in RetailForm_Load before RegisterHotKeys, which binds the Up/Down keys to its
        /// SelectProductRow and needs it to be non-null.
        /// </summary>
        private RetailHelper retailHelper;

        /// <summary>
        /// 功能名 → 功能
        /// </summary>
        private Dictionary<string, HotKeyMethod> functions;

        /// <summary>
        /// UIData only keeps the form reference; the controls are read later, when SaveData runs.
        /// </summary>
        public RetailForm()
        {
            InitializeComponent();
            UIData = new RetailUIData(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 其它功能区的功能（在 RetailForm.<功能区>.cs 中实现）
        /// <summary>
        /// A partial method with no implementing declaration is removed along with every call to
        /// it, so its button or key still runs RunFunction's refresh and focus steps but does
        /// nothing else.
        /// </summary>
        partial void Do_Balance();
        partial void Do_btnInputCodeExchange();
        partial void Do_btnQty();
        partial void Do_btnChange();
        partial void Do_UpdateP();
        partial void Do_btnHangBill();
        partial void Do_buttonQueryPtype();
        partial void Do_btnQueryTransaction();
        partial void Do_InputVipCard();
        partial void Do_btnSingleDiscount();
        partial void Do_btnBillTotal();
        partial void Do_btnBillDiscount();
        partial void Do_ManulDiscountCalac();
        partial void Do_Sum();
        partial void Do_btnPromotion();
        partial void Do_btnReturnGoods();
        partial void Do_OpenCashBox();
        partial void Do_btnPrintLastBill();
        partial void Do_btnSaleManUpdate();
        partial void Do_btnserialinput();
        partial void Do_btnModifySerial();
        partial void Do_btnGetWeight();
        partial void Do_btnGift();
        partial void Do_btnDetailComment();
        partial void Do_btnBillDescription();
        partial void Do_IntoMoney();
        partial void Do_OutMoney();
        partial void Do_btnInOutMoneyQuery();
        partial void Do_DoClearPos();
        partial void Do_DoClearPosQuery();
        partial void Do_btnDayEnd();
        partial void Do_btnDayEndQuery();
        partial void Do_btnDayEndDel();
        partial void Do_btnstockquery();
        partial void Do_TransferGoods();
        partial void Do_SwitchStock();
        partial void Do_SwitchKh();
        partial void Do_btnmanagevip();
        partial void Do_btnVipCentToMoney();
        partial void Do_btnVipCentToMoneyQuery();
        partial void Do_btnDeposit();
        partial void Do_btnDepositGet();
        partial void Do_btnDepositSearch();
        partial void Do_btnCouponInput();
        partial void Do_btnCouponOutStock();
        partial void Do_btnCouponBackStock();
        partial void Do_btnCouponReportQuery();
        partial void Do_btnGg();
        partial void Do_btnDeliveryApplyQuery();
        partial void Do_btnDeliveryCheckQuery();
        partial void Do_btnPtypeDeliveryStat();
        partial void Do_btnPosPeripheral();
        partial void Do_btnVipCardSet();
        partial void Do_btnElecScaleConfig();
        partial void Do_btnElectronicScale();
        partial void Do_LockForm();
        partial void Do_ModifyPassWord();
        partial void Do_miniWindow();
        partial void Do_ShowHelp();
        partial void Do_StatusSwitch();

        //返回（ToolCancel）、增加数量（Ctrl++）、减少数量（Ctrl+-）
        partial void Do_ToolCancel();
        /// <summary>
        /// Bound to Ctrl with the plus or minus keys in RegisterHotKeys, not through the function
        /// table.
        /// </summary>
        partial void Do_AddQty();
        partial void Do_SubQty();

        //设计器绑定的其它功能区的事件
        partial void Do_btnUnLock_Click(object sender, EventArgs e);
        /// <summary>
        /// Events the designer binds; the handlers below only forward to these partials.
        /// </summary>
        partial void Do_PassWord_KeyDown(object sender, KeyEventArgs e);
        partial void Do_timerGonggao_Tick(object sender, EventArgs e);
        partial void Do_dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e);
        #endregion

        #region 功能分派
        /// <summary>
        /// 功能名（与功能键设置 HotKeySet、功能键帮助 HelpForm 的名称相同）与功能
        /// </summary>
        private void InitFunctions()
        {
            // The keys must match the names in RetailHotKey.ArryKey and in the button table below.
            // A name that is missing here is silently ignored by RunFunction(string) and skipped
            // by RegisterHotKeys. A duplicate key makes the initializer throw while the form
            // loads. "datadown" maps straight to DataDown, which is defined in this file.
            functions = new Dictionary<string, HotKeyMethod>
            {
                { "Balance", () => Do_Balance() },
                { "btnInputCodeExchange", () => Do_btnInputCodeExchange() },
                { "btnQty", () => Do_btnQty() },
                { "btnChange", () => Do_btnChange() },
                { "UpdateP", () => Do_UpdateP() },
                { "btnHangBill", () => Do_btnHangBill() },
                { "buttonQueryPtype", () => Do_buttonQueryPtype() },
                { "btnQueryTransaction", () => Do_btnQueryTransaction() },
                { "InputVipCard", () => Do_InputVipCard() },
                { "btnSingleDiscount", () => Do_btnSingleDiscount() },
                { "btnBillTotal", () => Do_btnBillTotal() },
                { "btnBillDiscount", () => Do_btnBillDiscount() },
                { "ManulDiscountCalac", () => Do_ManulDiscountCalac() },
                { "Sum", () => Do_Sum() },
                { "btnPromotion", () => Do_btnPromotion() },
                { "btnReturnGoods", () => Do_btnReturnGoods() },
                { "OpenCashBox", () => Do_OpenCashBox() },
                { "btnPrintLastBill", () => Do_btnPrintLastBill() },
                { "btnSaleManUpdate", () => Do_btnSaleManUpdate() },
                { "btnserialinput", () => Do_btnserialinput() },
                { "btnModifySerial", () => Do_btnModifySerial() },
                { "btnGetWeight", () => Do_btnGetWeight() },
                { "btnGift", () => Do_btnGift() },
                { "btnDetailComment", () => Do_btnDetailComment() },
                { "btnBillDescription", () => Do_btnBillDescription() },
                { "IntoMoney", () => Do_IntoMoney() },
                { "OutMoney", () => Do_OutMoney() },
                { "btnInOutMoneyQuery", () => Do_btnInOutMoneyQuery() },
                { "DoClearPos", () => Do_DoClearPos() },
                { "DoClearPosQuery", () => Do_DoClearPosQuery() },
                { "btnDayEnd", () => Do_btnDayEnd() },
                { "btnDayEndQuery", () => Do_btnDayEndQuery() },
                { "btnDayEndDel", () => Do_btnDayEndDel() },
                { "btnstockquery", () => Do_btnstockquery() },
                { "TransferGoods", () => Do_TransferGoods() },
                { "SwitchStock", () => Do_SwitchStock() },
                { "SwitchKh", () => Do_SwitchKh() },
                { "btnmanagevip", () => Do_btnmanagevip() },
                { "btnVipCentToMoney", () => Do_btnVipCentToMoney() },
                { "btnVipCentToMoneyQuery", () => Do_btnVipCentToMoneyQuery() },
                { "btnDeposit", () => Do_btnDeposit() },
                { "btnDepositGet", () => Do_btnDepositGet() },
                { "btnDepositSearch", () => Do_btnDepositSearch() },
                { "btnCouponInput", () => Do_btnCouponInput() },
                { "btnCouponOutStock", () => Do_btnCouponOutStock() },
                { "btnCouponBackStock", () => Do_btnCouponBackStock() },
                { "btnCouponReportQuery", () => Do_btnCouponReportQuery() },
                { "datadown", DataDown },
                { "btnGg", () => Do_btnGg() },
                { "btnDeliveryApplyQuery", () => Do_btnDeliveryApplyQuery() },
                { "btnDeliveryCheckQuery", () => Do_btnDeliveryCheckQuery() },
                { "btnPtypeDeliveryStat", () => Do_btnPtypeDeliveryStat() },
                { "btnPosPeripheral", () => Do_btnPosPeripheral() },
                { "btnVipCardSet", () => Do_btnVipCardSet() },
                { "btnElecScaleConfig", () => Do_btnElecScaleConfig() },
                { "btnElectronicScale", () => Do_btnElectronicScale() },
                { "LockForm", () => Do_LockForm() },
                { "ModifyPassWord", () => Do_ModifyPassWord() },
                { "miniWindow", () => Do_miniWindow() },
                { "ShowHelp", () => Do_ShowHelp() },
                { "StatusSwitch", () => Do_StatusSwitch() },
            };

            //底部和“更多”里的按钮
            Dictionary<Button, string> buttons = new Dictionary<Button, string>
            {
                { ToolBalance, "Balance" }, { ToolUserCodeInput, "btnInputCodeExchange" }, { ToolModifyQty, "btnQty" },
                { ToolDelete, "btnChange" }, { ToolUpdateP, "UpdateP" }, { ToolHang, "btnHangBill" },
                { ToolPTypeQuery, "buttonQueryPtype" }, { ToolTradeQuery, "btnQueryTransaction" }, { ToolVipInput, "InputVipCard" },
                { ToolSingleMinusTotal, "btnSingleDiscount" }, { ToolMinusTotal, "btnBillTotal" }, { ToolModifyPrice, "ManulDiscountCalac" },
                { ToolSum, "Sum" }, { ToolPromo, "btnPromotion" }, { ToolBack, "btnReturnGoods" },
                { ToolOpenMoneyBox, "OpenCashBox" }, { ToolPrintPreBill, "btnPrintLastBill" }, { ToolSalesman, "btnSaleManUpdate" },
                { ToolSerial, "btnserialinput" }, { ModifySerial, "btnModifySerial" }, { ToolGetWeight, "btnGetWeight" },
                { ToolGift, "btnGift" }, { RtoolBillComment, "btnDetailComment" }, { RtoolBillDescription, "btnBillDescription" },
                { ToolInMoney, "IntoMoney" }, { ToolOutMoney, "OutMoney" }, { ToolInOutMoneyQuery, "btnInOutMoneyQuery" },
                { ToolShift, "DoClearPos" }, { ToolShiftQuery, "DoClearPosQuery" }, { ToolDayEnd, "btnDayEnd" },
                { ToolDayEndDetail, "btnDayEndQuery" }, { ToolDayEndDel, "btnDayEndDel" }, { ToolStockQuery, "btnstockquery" },
                { ToolGoodsRequest, "TransferGoods" }, { ToolSwitchStock, "SwitchStock" }, { ToolSwitchBType, "SwitchKh" },
                { ToolVipManage, "btnmanagevip" }, { VipCentToMoney, "btnVipCentToMoney" }, { VipCentToMoneyQuery, "btnVipCentToMoneyQuery" },
                { toolDeposit, "btnDeposit" }, { toolDepositGet, "btnDepositGet" }, { toolDepositSearch, "btnDepositSearch" },
                { RtoolCoupon, "btnCouponInput" }, { RtoolCouponOutStock, "btnCouponOutStock" }, { RtoolCouponBackStock, "btnCouponBackStock" },
                { CouponQueryReport, "btnCouponReportQuery" }, { SysGg, "btnGg" }, { btnDeliveryApply, "btnDeliveryApplyQuery" },
                { btnDeliveryCheck, "btnDeliveryCheckQuery" }, { btnPtypeDelivery, "btnPtypeDeliveryStat" }, { btnPosPeripheral, "btnPosPeripheral" },
                { btnVipCardSet, "btnVipCardSet" }, { btnElecScaleConfig, "btnElecScaleConfig" }, { btnElectronicScale, "btnElectronicScale" },
                { ToolLock, "LockForm" }, { ToolModifyPassWd, "ModifyPassWord" }, { ToolHelp, "ShowHelp" },
                { ToolNetWorkChange, "StatusSwitch" },
            };
            // Handlers are added, not replaced, so InitFunctions must run only once per form, as
            // RetailForm_Load does. Copying the name into a local gives each lambda its own value.
            foreach (KeyValuePair<Button, string> item in buttons)
            {
                string name = item.Value;
                item.Key.Click += (sender, e) => RunFunction(name);
            }
            // ToolCancel is not in the table; it is wrapped directly so it still gets
            // RunFunction's refresh and focus handling.
            ToolCancel.Click += (sender, e) => RunFunction(() => Do_ToolCancel());
        }

        /// <summary>
        /// 注册功能键：功能键设置里的键，固定的上下行、返回、增减数量，和商品的快捷键
        /// </summary>
        private void RegisterHotKeys()
        {
            // hotKey calls RefreshForm (NewBill) when IsNeedRefresh is set, and RunFunction uses
            // the same flag and delegate so buttons and keys behave alike.
            hotKey.FormObj = this;
            hotKey.RefreshForm = new HotKeyMethod(NewBill);
            hotKey.InitializeInvoke();
            foreach (KeyValuePair<string, HotKeyModel> item in RetailHotKey.ArryKey)
            {
                HotKeyMethod method;
                // Entries are skipped when no key is set, when the key is Keys.None, or when the
                // name has no function, so configured keys for unknown names do nothing.
                if (item.Value.KeysDown == null || item.Value.KeysDown.KeyCode == Keys.None || !functions.TryGetValue(item.Key, out method))
                    continue;
                // Copied into a local for the closure. Configured keys are registered with
                // Modifier 0, as single keys with no Ctrl, Alt or Shift.
                string name = item.Key;
                hotKey.RegisterHotKey(new KeyDownField
                {
                    KeyCode = item.Value.KeysDown.KeyCode,
                    Modifier = 0,
                    DisplayKey = item.Value.KeysDown.DisplayKey
                }, () => RunFunction(name));
            }
            // Up and Down move the selected detail row through the helper and do not run through
            // RunFunction.
            hotKey.RegisterHotKey(new Keys[] { Keys.Up, Keys.Down }, new HotKeyMethod(retailHelper.SelectProductRow));
            // Escape does the same as the ToolCancel button.
            hotKey.RegisterHotKey(Keys.Escape, () => RunFunction(() => Do_ToolCancel()));
            // Both the numeric-pad plus and the main-keyboard plus key are registered, each
            // combined with Ctrl.
            foreach (Keys key in new Keys[] { Keys.Add, Keys.Oemplus })
                hotKey.RegisterCombineHotKey(CombineKey(Keys.Control, key), keys => RunFunction(() => Do_AddQty()));
            foreach (Keys key in new Keys[] { Keys.Subtract, Keys.OemMinus })
                hotKey.RegisterCombineHotKey(CombineKey(Keys.Control, key), keys => RunFunction(() => Do_SubQty()));

            //商品快捷键（POSPtypeShortCutConfig.shortcut，如 "Ctrl+1"）
            DataTable shortCuts = ShortCutManager.GetPtypeShortCutConfig();
            // Without a shortcut table only the product shortcuts are missing; the keys registered
            // above stay in force.
            if (shortCuts == null) return;
            foreach (DataRow row in shortCuts.Rows)
            {
                // Text that ParseShortCut cannot read gives null and is skipped without a message.
                KeyDownField field = ParseShortCut(row["shortcut"].ToString());
                if (field != null)
                    hotKey.RegisterCombineHotKey(field, new HotKeyParmMethod(PtypeShortCut));
            }
        }

        /// <summary>
        /// 组合键（显示文字与 HotKey 按键时算出的一致，如 "Ctrl+1"）
        /// </summary>
        private static KeyDownField CombineKey(Keys modifiers, Keys key)
        {
            // Modifier names are always added in Ctrl, Alt, Shift order, e.g. Control|Shift with
            // Keys.F gives AllDisplayKeys "Ctrl+Shift+F", and Modifier holds the integer value of
            // the combined flags.
            List<string> names = new List<string>();
            if ((modifiers & Keys.Control) == Keys.Control) names.Add("Ctrl");
            if ((modifiers & Keys.Alt) == Keys.Alt) names.Add("Alt");
            if ((modifiers & Keys.Shift) == Keys.Shift) names.Add("Shift");
            // Main-row digits show as the bare digit, e.g. Keys.D1 shows as "1" and gives
            // "Ctrl+1". Other keys show their enum name, e.g. Keys.Add shows as "Add" and
            // Keys.Oemplus as "Oemplus".
            string display = key >= Keys.D0 && key <= Keys.D9 ? ((int)(key - Keys.D0)).ToString() : key.ToString();
            return new KeyDownField
            {
                KeyCode = key,
                Modifier = (int)modifiers,
                DisplayKey = display,
                AllDisplayKeys = string.Join("+", names.ToArray()) + "+" + display
            };
        }

        /// <summary>
        /// 商品快捷键的文字（如 "Ctrl+1"、"Ctrl+Shift+F"）转为组合键；不是组合键时为 null
        /// </summary>
        private static KeyDownField ParseShortCut(string shortCut)
        {
            // Null becomes an empty string, which gives one part and so returns null. "Ctrl++"
            // splits into three parts, and the empty middle part fails the modifier switch, so the
            // plus key cannot be written this way.
            string[] parts = (shortCut ?? string.Empty).Split('+');
            if (parts.Length < 2) return null;
            Keys modifiers = Keys.None;
            // Every part but the last must be a modifier, trimmed and compared case-insensitively,
            // with "control" accepted as "ctrl". Any other word rejects the whole shortcut.
            for (int i = 0; i < parts.Length - 1; i++)
            {
                switch (parts[i].Trim().ToLower())
                {
                    case "ctrl": case "control": modifiers |= Keys.Control; break;
                    case "alt": modifiers |= Keys.Alt; break;
                    case "shift": modifiers |= Keys.Shift; break;
                    default: return null;
                }
            }
            string keyText = parts[parts.Length - 1].Trim();
            Keys key;
            // A single digit maps to the main-row digit key, e.g. "1" becomes Keys.D1, not a
            // numeric-pad key. Other text goes to Enum.TryParse ignoring case, e.g. "f" becomes
            // Keys.F, and a number of two or more digits is taken as a raw Keys value.
            if (keyText.Length == 1 && char.IsDigit(keyText[0]))
                key = Keys.D0 + (keyText[0] - '0');
            else if (!Enum.TryParse(keyText, true, out key))
                return null;
            return CombineKey(modifiers, key);
        }

        /// <summary>
        /// 按功能名执行功能（按钮和功能键都走这里）
        /// </summary>
        private void RunFunction(string name)
        {
            // An unknown name does nothing at all, not even the refresh and focus steps.
            HotKeyMethod method;
            if (functions.TryGetValue(name, out method))
                RunFunction(method);
        }

        /// <summary>
        /// The shared wrapper for every button, key and product click: a pending new bill first,
        /// then the action, then error handling and focus.
        /// </summary>
        private void RunFunction(HotKeyMethod method)
        {
            //结算完保留原单界面时，按钮也和按键一样先开始新单
            if (hotKey.IsNeedRefresh)
            {
                // The flag is cleared before NewBill runs, so the refresh happens once even if the
                // action below fails. Running it before the action makes the action work on the
                // new, empty bill.
                hotKey.IsNeedRefresh = false;
                hotKey.RefreshForm();
            }
            // Closes the More panel after one of its buttons is used.
            if (RightToolPanel.Visible)
                RightToolPanel.Visible = false;
            // Only the action is inside the try; an exception from the refresh above is not caught
            // here.
            try
            {
                method();
            }
            catch (Exception ex)
            {
                // The error is logged and its message shown in the tip, so a failing action leaves
                // the form open and usable.
                Logging.Log.Error("零售页面功能执行出错", ex);
                lblTip.Text = ex.Message;
            }
            // An action can leave the form disposed; nothing below may touch its controls then.
            if (IsDisposed) return;
            //对话框用 Dispose() 关闭时（如商品选择按 Esc），Mono 不把零售页面恢复为可用
            if (!Enabled) Enabled = true;
            // Focus goes back to the input box unless the lock panel is showing, where the
            // password box needs it.
            if (!LockFormPanel.Visible && txbInput.CanFocus)
                txbInput.Focus();
        }
        #endregion

        #region 录入商品
        /// <summary>
        /// 可以录入商品的状态
        /// </summary>
        private static bool IsInputPtypeState()
        {
            // Goods can be entered on an empty bill, a bill being written, or a return.
            return RetailVar.RetailCurrState == RetailState.Empty || RetailVar.RetailCurrState == RetailState.Write
                || RetailVar.RetailCurrState == RetailState.BuyBack;
        }

        /// <summary>
        /// 点商品面板上的商品：与录入编码相同，由商品选择（PtypeSelector）查出商品再加到单据上
        /// </summary>
        private void PtypeInfoControl_PtypeClick(object sender, EventArgs e)
        {
            // The clicked tile's Tag holds the goods id; a tile without a Tag is ignored.
            Control control = sender as Control;
            if (control == null || control.Tag == null) return;
            RunFunction(() =>
            {
                // The state is checked inside RunFunction, so a pending new bill has already been
                // started when it is read.
                if (!IsInputPtypeState())
                {
                    lblTip.Text = "当前状态不能录入商品！";
                    return;
                }
                using (PtypeSelector selector = new PtypeSelector())
                {
                    selector.BingGrid(Convert.ToInt32(control.Tag));
                    //商品面板上的是一个单位（销售单位）的商品：只取这个单位
                    DataRow[] tile = PtypeInfoControl.PtypeSource.Select("pid=" + Convert.ToInt32(control.Tag));
                    // The filter runs only when one id gives several unit rows and the tile is
                    // found. Rows are compared by UnitsId as text, e.g. a tile with unitsid 2
                    // keeps only the row with UnitsId "2". If no row matches, the list ends empty
                    // and AddPtype reports the goods as not found.
                    if (tile.Length > 0 && selector.cellCollection.Count > 1)
                        selector.cellCollection.RemoveAll(cells => Convert.ToString(cells["UnitsId"].Value) != Convert.ToString(tile[0]["unitsid"]));
                    AddPtype(selector);
                }
            });
        }

        /// <summary>
        /// 商品快捷键
        /// </summary>
        private void PtypeShortCut(string keys)
        {
            RunFunction(() =>
            {
                // Unlike a tile click, a shortcut in a wrong state returns without a tip.
                if (!IsInputPtypeState()) return;
                using (PtypeSelector selector = new PtypeSelector())
                {
                    selector.BingGridByShortCut(keys);
                    AddPtype(selector);
                }
            });
        }

        /// <summary>
        /// 查到的商品加到单据上；查到多个时由收银员选择
        /// </summary>
        private void AddPtype(PtypeSelector selector)
        {
            // No result shows a tip. Exactly one result is added without any dialog. Two or more
            // open the selector, and anything other than OK adds nothing.
            if (selector.cellCollection.Count == 0)
            {
                lblTip.Text = "没有找到该商品！";
                return;
            }
            if (selector.cellCollection.Count > 1 && selector.ShowDialog(this) != DialogResult.OK)
                return;
            AddPtypeRows(selector);
        }
        #endregion

        #region 其它窗体调用的方法
        /// <summary>
        /// 明细改变后：重算合计，空单时回到空单状态，刷新客显，保存当前单据（异常退出后恢复用）
        /// </summary>
        internal void DoChangeGrid()
        {
            // Sums are reset before TotalInMoney is sent to the customer display, so the display
            // should get the total after this change.
            dgvMain.ResetSummaryList();
            // Only a written bill falls back to Empty when its last row goes; a return with no
            // rows stays BuyBack.
            if (dgvMain.Rows.Count == 0 && RetailVar.RetailCurrState == RetailState.Write)
                RetailVar.SetRetailCurrState(RetailState.Empty);
            RetailVar.perInterface.PosScreenOut(ScreenAType.AllPrice, TotalInMoney.Text);
            // Saved after every change so the bill can be restored after an abnormal exit.
            DataToFile.SaveFileData(this);
        }

        /// <summary>
        /// 结算完成：不保留原单界面时马上开始新单，保留时等下一次按键或按钮再开始新单
        /// </summary>
        internal void DoBanlancedRefresh()
        {
            // With showyuandan on, the paid bill stays on screen and only the input is cleared. It
            // is replaced when IsNeedRefresh triggers NewBill from RunFunction or a key.
            if (PosComSysdataManager.GetNormalConfigInfo().showyuandan)
            {
                ClearInputText();
                return;
            }
            NewBill();
            // Clearing the flag stops the next key or button from starting a second new bill right
            // after this one.
            hotKey.IsNeedRefresh = false;
        }

        /// <summary>
        /// 开始新单：清空明细、合计、会员卡、优惠券和当前单据的变量
        /// </summary>
        internal void NewBill()
        {
            // The labels below are all set to zero here, not left to the grid's summary events.
            dgvMain.Rows.Clear();
            CouponCodes.Clear();
            CouponCode = null;
            CouponNote.Text = string.Empty;
            PreMoney = DigitUtils.ToTotalText(0m);
            ChangeMoney = DigitUtils.ToTotalText(0m);
            // The chained assignment sets all four money labels to the same zero text.
            TotalMoney.Text = TotalInMoney.Text = CashMoney.Text = PreferenceMoney.Text = DigitUtils.ToTotalText(0m);
            lblTotalQty.Text = DigitUtils.ToQtyText(0m);
            lbMoling.Visible = lbmolingshow.Visible = false;
            lbmolingshow.Text = DigitUtils.ToTotalText(0m);
            foreach (Label label in new Label[] { VipCardCode, VipCardBname, BeforeCent, lblcZyeMoney, lblstypecZyeMoney, lblVipCardInfo })
                label.Text = string.Empty;
            // An empty bill code means no flow number could be read yet.
            BillCode.Text = NewBillCode();
            // Resets the per-bill variables held in RetailVar after the controls are cleared.
            RetailVar.ReSetAllVar();
            RefreshHangCount();
            SetInputDisplay("商品编码：");
            lblTip.Text = "开始新的交易....";
            ClearInputText();
        }

        private static string NewBillCode()
        {
            try
            {
                // Any exception is logged and an empty code returned, so a new bill can still
                // start.
                return Calmebex.PosBLL.PosFlowNoConfig.GetPosFlowNo();
            }
            catch (Exception ex)
            {
                //没有下载流水号设置时，保存单据时再取
                Logging.Log.Error("取流水号失败", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 是否退货（序列号按退回处理）
        /// </summary>
        internal bool IsSerialBuyBack()
        {
            return RetailVar.RetailCurrState == RetailState.BuyBack;
        }

        /// <summary>
        /// 没有权限时由有权限的人授权
        /// </summary>
        internal bool Authority(OperatorLimit limit)
        {
            // True only when the authorisation dialog, owned by this form, closes with OK.
            using (AuthorityForm form = new AuthorityForm(limit))
            {
                return form.ShowDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>
        /// 输入框前的说明文字
        /// </summary>
        internal void SetInputDisplay(string text)
        {
            lbl_text.Text = text;
        }

        /// <summary>
        /// 提示
        /// </summary>
        internal void SetLblTip(string text)
        {
            lblTip.Text = text;
        }

        /// <summary>
        /// 出入款完成后回到空单录入商品
        /// </summary>
        internal void RefreshUI()
        {
            RetailVar.SetRetailCurrState(RetailState.Empty);
            SetInputDisplay("商品编码：");
            ClearInputText();
        }

        /// <summary>
        /// 清空输入框
        /// </summary>
        internal void ClearInputText()
        {
            txbInput.AppendBoolean = true;
            txbInput.Text = string.Empty;
            // CanFocus is checked because this is also called from NewBill during load, before the
            // form is shown.
            if (txbInput.CanFocus)
                txbInput.Focus();
        }

        /// <summary>
        /// 重新装入商品面板（数据下载后）
        /// </summary>
        internal void OnReSetPtypeInfoControl()
        {
            PtypeInfoControl.ClearCategorySource();
            // A null PtypeCount in the settings keeps the panel's current count.
            PtypeInfoControl.PtypeCount = PosComSysdataManager.GetNormalConfigInfo().PtypeCount ?? PtypeInfoControl.PtypeCount;
            PtypeInfoControl.PtypeCategorySource = PtypeManager.QueryCategory();
            PtypeInfoControl.PtypeSource = PtypeManager.GetPtypeDataSet().Tables[0];
            // Init runs last, after the categories and goods table it reads have been set.
            PtypeInfoControl.Init();
        }
        #endregion

        /// <summary>
        /// 前台界面列设置（数据下载的 PosColumnConfig，没有本机的时用 PosID 为 -1 的）：Display 为 0 的列不显示；
        /// 设了职员（ETypeID）的只用于该收银员
        /// </summary>
        private void ApplyColumnConfig()
        {
            // Without a config table every column keeps its designer visibility.
            DataTable config = PosConfigInfo.GetPosColumnConfig();
            if (config == null) return;
            foreach (DataRow row in config.Rows)
            {
                string etype = Convert.ToString(row["ETypeID"]);
                string column = Convert.ToString(row["ColumnName"]);
                // Rows with an ETypeID for another cashier, or naming a column the grid lacks, are
                // skipped; an empty ETypeID applies to everyone. Rows are applied in table order,
                // so a later row for the same column overrides an earlier one.
                if ((!string.IsNullOrEmpty(etype) && etype != UserInfo.EtypeID) || !dgvMain.Columns.Contains(column)) continue;
                // Only Display 1 shows a column; 0 and any other value hide it.
                dgvMain.Columns[column].Visible = Convert.ToInt32(row["Display"]) == 1;
            }
        }

        #region 数据下载
        private void DataDown()
        {
            // Modal download dialog. After a download, OnReSetPtypeInfoControl is the method that
            // reloads the goods panel.
            using (AcsyPosDataForm form = new AcsyPosDataForm(true, this))
            {
                form.ShowDialog(this);
            }
        }
        #endregion

        #region 设计器绑定的事件
        private void RetailForm_Load(object sender, EventArgs e)
        {
            // Makes this form the one that MainFormMessager refers to.
            MainFormMessager.MainForm = this;
            RightToolPanel.Visible = false;
            lblPOSCode.Text = PosConfigInfo.UserCode;
            lblCashier.Text = UserInfo.FullName;
            LblDateTime.Text = DateTime.Now.ToString("yyyy-MM-dd");
            vKeyboard1.Target = txbInput;
            // Column visibility is set before the first bill fills the grid.
            ApplyColumnConfig();

            // Helpers bound to this form must exist before NewBill and before any function or key
            // can call into them.
            DoBalance.NewDoBalance(this);
            EditBillClass.NewEditBillClass(this);
            ClearPos.NewClearPos(this);
            DoInOrOutMoney.NewDoInOrOutMoney(this);
            DoFormData.NewDoFormData(this);
            StockQueryForTransfer.NewStockQueryForTransfer(this);
            Calculator.NewCalculator(this);
            // The helper is created before RegisterHotKeys, which binds its SelectProductRow.
            retailHelper = new RetailHelper(this);
            retailHelper.RegisterControlEvent();
            InitInputCodeType();

            // NewBill runs before ShowExceptionData. It clears the grid, so anything the helper
            // puts back stays.
            NewBill();
            retailHelper.ShowExceptionData();
            retailHelper.DelDataClearMsg();

            // InitFunctions must come before RegisterHotKeys, which looks names up in functions;
            // reversed, the lookup would hit a null dictionary.
            InitFunctions();
            RegisterHotKeys();

            // Tile clicks are hooked before the panel is filled and shown.
            PtypeInfoControl.PtypeClick += PtypeInfoControl_PtypeClick;
            OnReSetPtypeInfoControl();
            // The form always opens with the goods panel visible and the grid beside it.
            OnBtnShowPType_Click(BtnShowPType, EventArgs.Empty);

            //登录界面的系统时间改变处理换成零售页面的
            Microsoft.Win32.SystemEvents.TimeChanged -= new EventHandler(DailyOperator.SystemEventsLogin_TimeChanged);
            Microsoft.Win32.SystemEvents.TimeChanged += new EventHandler(DailyOperator.SystemEvents_TimeChanged);

            // Null when there is no second screen or no advertising is shown.
            showinfo = AdvShowForm.ShowOnSecondScreen(this);
            CashShiftStart();
            txbInput.Focus();
        }

        /// <summary>
        /// 显示后成为活动窗体、输入框得到焦点（登录窗体隐藏后，没有窗口管理器时不会自动激活）
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Activate and Focus are called again here because the form may not become active on
            // its own.
            Activate();
            txbInput.Focus();
        }

        /// <summary>
        /// 不是交班而关闭零售页面（如 Alt+F4）：收银员离开零售页面、没有交班，回到登录界面等待交班（本人输入密码返回）
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Any close other than a shift hand-over leaves the state IsWaitShiftTurn.
            if (RetailVar.RetailCurrState != RetailState.ShiftTurn)
                RetailVar.SetRetailCurrState(RetailState.IsWaitShiftTurn);
            base.OnFormClosing(e);
        }

        private void RetailForm_Activated(object sender, EventArgs e)
        {
            // The window title is passed to the hook each time the form becomes active.
            Calmebex.AppUtils.Hook.Hook.SetPosWindowId(this.Text);
        }

        /// <summary>
        /// 回车：按当前状态录入商品、修改数量、更正、出入款金额或现金付款
        /// </summary>
        private void RetailForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is handled, and never while the lock panel is showing.
            if (e.KeyCode != Keys.Enter || LockFormPanel.Visible) return;
            // Marked handled so the input box does not also act on Enter.
            e.Handled = true;
            // The input is read before DoSellEnter, which handles Enter while changing a quantity
            // or correcting a row.
            string text = txbInput.Text.Trim();
            //修改数量、更正的回车
            if (DoSellEnter()) return;
            // Reached only when DoSellEnter did not take the key; the bill state then picks the
            // action.
            switch (RetailVar.RetailCurrState)
            {
                // Receipt and payment states enter the amount for money in or out.
                case RetailState.ReceiptMoney:
                case RetailState.Paid:
                    DoInOrOutMoney.ShowIntoOrOutMoney();
                    break;
                case RetailState.Balance:
                    // In the balance state Enter pays in cash.
                    DoBalance.CashBalance();
                    break;
                default:
                    // In the input states empty text is ignored. Only goods entry goes through
                    // RunFunction, so the other branches get no refresh or error handling.
                    if (IsInputPtypeState() && text.Length > 0)
                        RunFunction(() => AddGoodsByCode(text));
                    break;
            }
        }

        private void ToolMore_Click(object sender, EventArgs e)
        {
            // BringToFront keeps the More panel above the grid and the goods panel.
            RightToolPanel.Visible = !RightToolPanel.Visible;
            if (RightToolPanel.Visible)
                RightToolPanel.BringToFront();
            txbInput.Focus();
        }

        /// <summary>
        /// 显示/隐藏屏幕键盘
        /// </summary>
        private void ToolKeyBoard_Click(object sender, EventArgs e)
        {
            // Row 3 of the body layout holds the keyboard. A height of 1 or less counts as hidden,
            // so it toggles between 1 and 240, e.g. 1 becomes 240.
            RowStyle row = BodyLayoutPanel.RowStyles[3];
            bool show = row.Height <= 1;
            row.Height = show ? 240 : 1;
            // The keyboard panel follows the row height, cast to int.
            panelPos7.Height = (int)row.Height;
            vKeyboard1.Target = txbInput;
            txbInput.Focus();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Goes by name so the download runs through RunFunction like every other function.
            RunFunction("datadown");
        }

        private void btnUnLock_Click(object sender, EventArgs e)
        {
            Do_btnUnLock_Click(sender, e);
        }

        private void PassWord_KeyDown(object sender, KeyEventArgs e)
        {
            Do_PassWord_KeyDown(sender, e);
        }

        private void btnUpKey_Click(object sender, EventArgs e)
        {
            // The arrow is sent through hotKey so the on-screen button moves the row in the same
            // way as the Up key.
            hotKey.KeyDown(dgvMain, new KeyEventArgs(Keys.Up));
            txbInput.Focus();
        }

        private void btnDownKey_Click(object sender, EventArgs e)
        {
            hotKey.KeyDown(dgvMain, new KeyEventArgs(Keys.Down));
            txbInput.Focus();
        }

        /// <summary>
        /// 隐藏商品面板，明细占满
        /// </summary>
        private void BtnHidePType_Click(object sender, EventArgs e)
        {
            PtypePanel.Visible = false;
            ShowPTypePanel.Visible = true;
            // The grid is widened to where the restore button starts, so the two do not overlap.
            dgvMain.Width = ShowPTypePanel.Left;
            txbInput.Focus();
        }

        /// <summary>
        /// 显示商品面板，明细在左边
        /// </summary>
        private void OnBtnShowPType_Click(object sender, EventArgs e)
        {
            ShowPTypePanel.Visible = false;
            PtypePanel.Visible = true;
            dgvMain.Width = PtypePanel.Left;
            txbInput.Focus();
        }

        private void cmTitleBarMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Closes the title-bar menu as soon as an item is chosen.
            cmTitleBarMenu.Close();
        }

        private void timerGonggao_Tick(object sender, EventArgs e)
        {
            Do_timerGonggao_Tick(sender, e);
        }

        /// <summary>
        /// 底部按钮区的分隔线
        /// </summary>
        private void OnToolLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            // The first row gets no line; every other cell gets a grey line along its top edge,
            // which separates the button rows.
            if (e.Row == 0) return;
            using (Pen pen = new Pen(Color.FromArgb(204, 204, 204)))
            {
                e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Right, e.CellBounds.Top);
            }
        }

        /// <summary>
        /// 明细的合计：数量、应收（total）、合计（retailtotal）
        /// </summary>
        private void dgvMain_SummaryValueChanged(object sender, SummaryValueEventArgs e)
        {
            // Only these three summary columns update labels; other summary columns are ignored.
            switch (e.SummaryColumnsName)
            {
                case "qty":
                    lblTotalQty.Text = DigitUtils.ToQtyText(e.SummaryTotalValue);
                    break;
                case "total":
                    TotalInMoney.Text = DigitUtils.ToTotalText(e.SummaryTotalValue);
                    break;
                case "retailtotal":
                    TotalMoney.Text = DigitUtils.ToTotalText(e.SummaryTotalValue);
                    break;
            }
        }

        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Do_dgvMain_CellDoubleClick(sender, e);
        }

        /// <summary>
        /// 明细的显示列：商品名称（赠品、促销名称）、数量×单价、金额
        /// </summary>
        private void OnNumberFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have RowIndex -1 and are left alone.
            if (e.RowIndex < 0) return;
            DataGridViewRow row = dgvMain.Rows[e.RowIndex];
            switch (dgvMain.Columns[e.ColumnIndex].Name)
            {
                case "formatfullname":
                    //名称，赠品、促销时第二行显示
                    string note = Convert.ToString(row.Cells["showgift"].Value);
                    string promo = Convert.ToString(row.Cells["showpromoname"].Value);
                    // A promotion name of "无" is treated as no promotion and is not shown.
                    if (!string.IsNullOrEmpty(promo) && promo != "无") note += promo;
                    string name = Convert.ToString(row.Cells["fullname"].Value);
                    // The gift text and promotion name go on a second line under the goods name
                    // only when at least one of them is present.
                    e.Value = string.IsNullOrEmpty(note) ? name : name + "\r\n" + note;
                    e.FormattingApplied = true;
                    break;
                case "formatqty":
                    // An empty quantity keeps the default display.
                    if (row.Cells["qty"].Value == null) return;
                    // Quantity text, unit name, " × ", then price text; a null price is shown as
                    // 0.
                    e.Value = string.Format("{0}{1} × {2}", DigitUtils.ToQtyText(DigitUtils.ToQty(row.Cells["qty"].Value)),
                        Convert.ToString(row.Cells["unitname"].Value), DigitUtils.ToPriceText(DigitUtils.ToPrice(row.Cells["price"].Value ?? 0)));
                    e.FormattingApplied = true;
                    break;
                case "total":
                    // An empty total is left as it is; otherwise it is reformatted as a money
                    // amount.
                    if (e.Value == null) return;
                    e.Value = DigitUtils.ToTotalText(DigitUtils.ToTotal(e.Value));
                    e.FormattingApplied = true;
                    break;
            }
        }

        /// <summary>
        /// 已删除、更正过的行灰色显示
        /// </summary>
        private void DgvMainCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // An empty state or "0" paints normally; any other state turns the text grey.
            string state = Convert.ToString(dgvMain.Rows[e.RowIndex].Cells["state"].Value);
            if (!string.IsNullOrEmpty(state) && state != "0")
                e.CellStyle.ForeColor = Color.Gray;
        }

        /// <summary>
        /// 明细改了之后刷新显示列
        /// </summary>
        private void OnDgvMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The whole row is repainted because the formatted columns are derived from other
            // cells in the same row.
            if (e.RowIndex >= 0)
                dgvMain.InvalidateRow(e.RowIndex);
        }

        /// <summary>
        /// 当前行保持在可见范围内
        /// </summary>
        private void dgvMain_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewRow row = dgvMain.CurrentRow;
            // Scrolls only when the current row is off screen, placing it at the top of the
            // visible rows.
            if (row != null && !row.Displayed && dgvMain.Rows.Count > 0)
                dgvMain.FirstDisplayedScrollingRowIndex = row.Index;
        }

        private void dgvMain_Sorted(object sender, EventArgs e)
        {
            // Row indexes change after a sort, so the edit helper must re-read them.
            EditBillClass.UpdateMainFormGridRowIndex();
        }
        #endregion
    }

    /// <summary>
    /// 界面上的单据表头和明细，按 BillIndex 的字段名取值（DataAssembly.AssemblyBillPro 用）
    /// </summary>
    internal class RetailUIData
    {
        /// <summary>
        /// Only the form reference is kept; values are read when SaveData is called.
        /// </summary>
        private readonly RetailForm form;

        internal RetailUIData(RetailForm form)
        {
            this.form = form;
        }

        /// <summary>
        /// Keys are the bill field names, and the values are the label texts as shown. A null
        /// ChangeMoney or PreMoney is stored as an empty string, and the detail grid is converted
        /// to a table by StringHelper.GetDgvToTable.
        /// </summary>
        internal IDictionary<string, object> SaveData()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data["BillCode"] = form.BillCode.Text;
            data["TotalMoney"] = form.TotalMoney.Text;
            data["PreferenceMoney"] = form.PreferenceMoney.Text;
            data["TotalInMoney"] = form.TotalInMoney.Text;
            data["CashMoney"] = form.CashMoney.Text;
            data["ChangeMoney"] = form.ChangeMoney ?? string.Empty;
            data["PreMoney"] = form.PreMoney ?? string.Empty;
            data["VipCardCode"] = form.VipCardCode.Text;
            data["VipCardBname"] = form.VipCardBname.Text;
            data["BeforeCent"] = form.BeforeCent.Text;
            data["dgvMain"] = StringHelper.GetDgvToTable(form.dgvMain);
            return data;
        }
    }
}
