/*
 * Shows a modal product picker: the grid is filled either by a caller through one of the bind
 * methods or by the user's keyword search, and confirming stores the chosen rows in cellCollection
 * and sets DialogResult to OK. Each lookup replaces the DataTable held in DataSource, and the
 * VirtualMode grid pulls its cell values from that table through CellValueNeeded. When a bind
 * lookup finds nothing, nothing is collected yet and scale barcodes are on, the input is split by
 * the weigh config into product code, price and weight. The product is then queried again by its
 * code, and elecPrice, elecQty, elecTotal and isElecCode are set for the caller to read. Whether
 * rows can be ticked for multi-select is fixed at construction from SysDataCache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalneVio.Controls;
using Calmebex.PosBLL;
using Calmebex.AppUtils.Logging;

using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.Enums;
using Calmebex.PosUI.Touch.VKeyBoard;
using System.Drawing;
using System.Linq;

using Calmebex.PosUI.UIHelper;
namespace Calmebex.PosUI
{
    /// <summary>
    /// KeyPreview is set in InitializeComponent, so PtypeSelector_KeyDown sees Escape and F4 even
    /// while the grid or the filter box has focus.
    /// </summary>
    public class PtypeSelector : SkinForm
    {
        /// <summary>
        /// Backing field of DataSource. Every lookup replaces it, and CellValueNeeded, SelectAll
        /// and the formatter all read the current table through it.
        /// </summary>
        private DataTable fl;
        //销售电子称 ,行数据
        public decimal elecPrice, elecQty, elecTotal;
        /// <summary>
        /// 数据源
        /// </summary>
        private DataTable DataSource
        {
            get { return fl; }
            set { fl = value; }
        }
        /// <summary>
        /// 单元格集合（返回）
        /// </summary>
        public List<DataGridViewCellCollection> cellCollection = new List<DataGridViewCellCollection>();
        /// <summary>
        /// 是否是电子称自动生成的条码
        /// </summary>
        public bool isElecCode = false;

        /// <summary>
        /// No member of this class reads it after the constructor, so it is only for callers to
        /// inspect.
        /// </summary>
        public int BarCodeType = 13; //扫描条码模式

        /// <summary>
        /// It starts true and is only ever set to true, in PtypeSelector_Load. The letter and digit
        /// redirect in ProcessCmdKey therefore always applies.
        /// </summary>
        private bool canFilter = true;
        /// <summary>
        /// Passed unchanged to GetPtypeWithCondition by both keyword searches. It stays 0 when the
        /// parameterless constructor is used.
        /// </summary>
        private int isTransher = 0;
        /// <summary>
        /// One flag controls three things: the Selected column, the select-all button and the F4
        /// shortcut.
        /// </summary>
        public bool selectVisiable = false;

        /// <summary>
        /// Toggle state for SelectAll. It starts false, so the first press ticks every row.
        /// </summary>
        public bool isAll = false;

        /// <summary>
        /// It is internal so that code in the same assembly can reach the grid directly, for
        /// example to read its rows after the dialog closes.
        /// </summary>
        internal DataGridViewPos dataGridViewPos1;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnOk;
        private System.Windows.Forms.Panel panel1;
        private ButtonPos btnFilter;
        private TextBoxPos txtFilter;
        private LabelPos labelPos1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button BtnSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn PId;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
        private System.Windows.Forms.DataGridViewTextBoxColumn ifserial;
        private System.Windows.Forms.DataGridViewTextBoxColumn isservice;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn FullName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Standard;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitsId;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitName;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn PyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn customitemid;
        private System.Windows.Forms.DataGridViewTextBoxColumn customitemfrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn EntryCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn PromoType;
        private System.Windows.Forms.DataGridViewTextBoxColumn iscombinationproduct;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ifusegoodsnum;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.DataGridViewTextBoxColumn RetailPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn comment;

        /// <summary>
        /// Nothing assigns it, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 创建新的 PtypeSelector 实例。
        /// </summary>
        public PtypeSelector()
        {
            // Must run first, because every following line uses controls that it creates.
            InitializeComponent();
            // The virtual keyboard is attached only to the filter text box.
            VkManager.Bind(this, new List<Control> { this.txtFilter }, null);
            UICtrl.InitOkCancelClickedBg(this.BtnOk, this.BtnCancel);
            // The same background helper styles the filter button, passed in the cancel position
            // with no OK button.
            UICtrl.InitOkCancelClickedBg(null, this.btnFilter);

            // Keeps the grid to its 22 designer columns, so extra result columns such as
            // baseUnitId and saleUnitId, which are read during unit filtering, are never shown.
            dataGridViewPos1.AutoGenerateColumns = false;
            BarCodeType = GetBarCodeLenth();

            // Called after InitializeComponent because it sets the visibility of the Selected
            // column and BtnSelected.
            EnabledSelectBox();
        }

        /// <summary>
        /// This constructor skips the AutoGenerateColumns and barcode-length setup, so BarCodeType
        /// keeps its default of 13.
        /// </summary>
        public PtypeSelector(int isTransher)
        {
            InitializeComponent();
            // Stored before any search so that both keyword search paths pass it to
            // GetPtypeWithCondition.
            this.isTransher = isTransher;
            //透明按键替换黑色图片
            UICtrl.InitOkCancelClickedBg(this.BtnOk, this.BtnCancel);
            UICtrl.InitOkCancelClickedBg(null, this.btnFilter);
            VkManager.Bind(this, new List<Control> { this.txtFilter }, null);

            EnabledSelectBox();
        }

        /// <summary>
        /// 启用多选框           （服务费的退款，买赠商品不具有多选功能）
        /// </summary>
        private void EnabledSelectBox()
        {
            // Multi-select is offered only for serial cost modes, or for the normal mode when no
            // goods number, produce date or valid date is tracked. It is never offered when
            // SysDataCache.IsFreeItem is set. The flag is only ever set to true here, never reset.
            if (((SysDataCache.costway == CostWay.OnlySerial || SysDataCache.costway == CostWay.Serial)
                && !SysDataCache.IsFreeItem)
                || (SysDataCache.costway == CostWay.Normal && !SysDataCache.IsFreeItem
                && !SysDataCache.ifusegoodsnumber && !SysDataCache.ifuseproducedate && !SysDataCache.ifusevaliddate))
                this.selectVisiable = true;

            this.Selected.Visible = selectVisiable;
            BtnSelected.Visible = selectVisiable;
        }

        /// <summary>
        /// 条码位数
        /// </summary>
        /// <returns></returns>
        int GetBarCodeLenth()
        {
            // Reads the same scale configuration that DoRelectronWeighEntryCode passes to
            // ConvertBarCode, so both agree on the total barcode length.
            WeighBeanConfig weigh = PtypeManager.GetWeighBeamSource();
            if (weigh == null)
            {
                return 0;
            }
            else
            {
                // Throws if any config field is not an integer. Returns 0 when no scale config
                // exists, which overwrites the default of 13.
                int recogniseAmount = int.Parse(weigh.RecogniseAmount);
                int codingAmount = int.Parse(weigh.CodingAmount);
                int priceAmount = int.Parse(weigh.PriceAmount);
                int weightAmount = int.Parse(weigh.WeightAmount);
                int xiaoYanAmount = int.Parse(weigh.XiaoYanAmount);
                // For example, widths of 2, 5, 5, 0 and 1 sum to a length of 13.
                int length = recogniseAmount + codingAmount + priceAmount + weightAmount + xiaoYanAmount;
                return length;
            }
        }
        /// <summary>
        /// 创建一个与表相右的表（只有结构不存数据）
        /// </summary>
        /// <returns></returns>
        DataTable InitNewData()
        {
            // The structure mirrors the grid, with one untyped column per grid column named by its
            // DataPropertyName and kept in grid order.
            DataTable dt = new DataTable();
            DataGridView grid = dataGridViewPos1;
            for (int i = 0; i < grid.Columns.Count; i++) //循环创建列（只有结构没有数据）
            {
                DataColumn column = new DataColumn(grid.Columns[i].DataPropertyName.ToString());
                dt.Columns.Add(column);
            }
            // The table is returned with one blank row, and callers that want it empty must remove
            // that row.
            dt.Rows.Add(dt.NewRow());
            return dt;
        }

        /// <summary>
        /// Loads the products for one id. If the result is empty, the scale fallback gets
        /// string.Empty instead of a code. Unlike the string overload, the grid rows are appended
        /// afterwards in every case.
        /// </summary>
        internal void BingGrid(int pid)
        {
            // Only the first table of the returned set is used.
            DataSet ds = PtypeManager.GetPtypeWithPid(pid);
            DataSource = ds.Tables[0];
            this.dataGridViewPos1.DataSource = DataSource;
            if (ds.Tables[0].Rows.Count == 0)
            {
                if (this.cellCollection.Count == 0 && SysDataCache.UserElectronWeigh)
                {
                    DoRelectronWeighEntryCode(string.Empty);
                }
            }
            // The rows found are appended to cellCollection without clearing it, so repeated calls
            // accumulate. GetResults clears the list before building the final selection.
            for (int i = 0; i < this.dataGridViewPos1.Rows.Count; i++)
            {
                this.cellCollection.Add(this.dataGridViewPos1.Rows[i].Cells);
            }
        }

        internal void BingGrid(string Filter)
        {
            // The second argument is false here, while the scale fallback passes true for the same
            // parameter.
            DataSet ds = PtypeManager.GetPtypeWithFilter(Filter, false, (int)RetailVar.inputCodeType);
            int i;
            if (RetailVar.inputCodeType == InputCodeType.BarCode)
            {
                for (i = ds.Tables[0].Rows.Count - 1; i >= 0; i--)
                {
                    // Barcode lookups keep only the unit the barcodeType setting names: 1 keeps
                    // the base unit and 2 keeps the sale unit. Rows are removed from the end so
                    // that indexes stay valid during RemoveAt.
                    if (((PosConfigInfo.barcodetype == 1) && (Convert.ToInt32(ds.Tables[0].Rows[i]["UnitsId"]) != Convert.ToInt32(ds.Tables[0].Rows[i]["baseUnitId"])))
                        || ((PosConfigInfo.barcodetype == 2) && (Convert.ToInt32(ds.Tables[0].Rows[i]["UnitsId"]) != Convert.ToInt32(ds.Tables[0].Rows[i]["saleUnitId"]))))
                        ds.Tables[0].Rows.RemoveAt(i);
                }
            }

            // DataSource must be set before the grid is bound, because CellValueNeeded reads rows
            // from it as soon as the grid asks for values.
            DataSource = ds.Tables[0];
            this.dataGridViewPos1.DataSource = DataSource;
            // The scale-barcode fallback runs only on an empty result when nothing has been
            // collected yet. In that branch the grid rows are not appended, because the fallback
            // adds its own row.
            if (ds.Tables[0].Rows.Count == 0 && this.cellCollection.Count == 0 && SysDataCache.UserElectronWeigh)
            {
                DoRelectronWeighEntryCode(Filter);
            }
            else
            {
                for (i = 0; i < this.dataGridViewPos1.Rows.Count; i++)
                {
                    this.cellCollection.Add(this.dataGridViewPos1.Rows[i].Cells);
                }
            }

        }

        /// <summary>
        /// Lookup used for transfers. It differs from BingGrid(string) in three ways: an empty
        /// filter is ignored, the input type is fixed, and unit filtering runs on every result
        /// rather than only for barcode input.
        /// </summary>
        internal void BingTransGrid(string Filter)
        {
            // An empty filter returns at once, leaving the grid and cellCollection untouched.
            if (string.IsNullOrEmpty(Filter))
                return;
            // Always searches with input type 1, whatever RetailVar.inputCodeType says.
            DataSet ds = PtypeManager.GetPtypeWithFilter(Filter, false, 1);
            // Rows are removed from the end so that later indexes are not shifted during removal.
            for (int i = ds.Tables[0].Rows.Count - 1; i >= 0; i--)
            {
                if (((PosConfigInfo.barcodetype == 1) && (Convert.ToInt32(ds.Tables[0].Rows[i]["UnitsId"]) != Convert.ToInt32(ds.Tables[0].Rows[i]["baseUnitId"])))
                    || ((PosConfigInfo.barcodetype == 2) && (Convert.ToInt32(ds.Tables[0].Rows[i]["UnitsId"]) != Convert.ToInt32(ds.Tables[0].Rows[i]["saleUnitId"]))))
                    ds.Tables[0].Rows.RemoveAt(i);
            }
            ////把表赋给临时的变量
            DataSource = ds.Tables[0];

            this.dataGridViewPos1.DataSource = DataSource;
            if (ds.Tables[0].Rows.Count == 0)
            {
                if (this.cellCollection.Count == 0 && SysDataCache.UserElectronWeigh)
                {
                    DoRelectronWeighEntryCode(Filter);
                }
            }
            else
            {
                // The fallback adds its own row, so the grid rows are appended only otherwise.
                for (int i = 0; i < this.dataGridViewPos1.Rows.Count; i++)
                {
                    this.cellCollection.Add(this.dataGridViewPos1.Rows[i].Cells);
                }
            }
        }
        /// <summary>
        /// Shortcut lookup with no scale fallback and no unit filtering. Every grid row is appended
        /// to cellCollection, even when the table is empty.
        /// </summary>
        internal void BingGridByShortCut(string ShortCut)
        {
            DataTable dt = PtypeManager.GetPtypeWithShortCut(ShortCut);

            DataSource = dt;
            this.dataGridViewPos1.DataSource = DataSource;

            for (int i = 0; i < this.dataGridViewPos1.Rows.Count; i++)
            {
                this.cellCollection.Add(this.dataGridViewPos1.Rows[i].Cells);
            }
        }


        internal void NewGrid()
        {
        }

        /// <summary>
        /// With KeyPreview this runs before the focused control's own handling. Escape disposes the
        /// form without setting DialogResult, just as BtnCancel does.
        /// </summary>
        private void PtypeSelector_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Dispose();
            }
            // F4 is ignored while multi-select is hidden, which matches the hidden BtnSelected
            // button.
            if (e.KeyCode == Keys.F4 && selectVisiable)
            {
                SelectAll();
            }
        }
        /// <summary>
        /// Runs before KeyDown and before the focused control, so it can redirect keys or consume
        /// them.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (keyData == Keys.Enter) //判断的键
            {
                if (this.txtFilter.Focused)
                {
                    // Enter in the filter box runs the search and consumes the key, so the form's
                    // accept handling does not also fire. Enter in the grid confirms the selection
                    // instead.
                    string condition = this.txtFilter.Text.Trim();
                    // This is the same search as btnFilter_Click. This path also refreshes the
                    // grid and appends the result rows to cellCollection.
                    DataSet ds = PtypeManager.GetPtypeWithCondition(condition, isTransher);


                    if (ds.Tables[0].Rows.Count != 0)
                    {
                        DataSource = ds.Tables[0];

                        // Selecting row 0 and focusing the grid means the next Enter reaches the
                        // grid branch below, which confirms that row.
                        this.dataGridViewPos1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        this.dataGridViewPos1.DataSource = DataSource;
                        this.dataGridViewPos1.Rows[0].Selected = true;
                        this.dataGridViewPos1.Focus();
                        this.dataGridViewPos1.Refresh();
                    }
                    else
                    {
                        // This placeholder table is built and then emptied but never bound. The
                        // grid is bound to the empty query result instead, which clears the old
                        // rows.
                        DataTable dt = InitNewData();
                        dt.Rows.Remove(dt.Rows[0]);
                        DataSource = ds.Tables[0];
                        this.dataGridViewPos1.DataSource = DataSource;
                        this.txtFilter.SelectAll();
                        this.dataGridViewPos1.Refresh();
                    }

                    // Appended rows are only provisional, because GetResults clears the list
                    // before it collects the ticked or current rows.
                    for (int i = 0; i < this.dataGridViewPos1.Rows.Count; i++)
                    {
                        this.cellCollection.Add(this.dataGridViewPos1.Rows[i].Cells);
                    }
                    return true;
                }
                else if (this.dataGridViewPos1.Focused)
                {
                    // GetResults sets DialogResult, but this branch does not return true, so the
                    // Enter key still reaches base.ProcessCmdKey.
                    GetResults();
                }
            }
            else if ((canFilter && ((int)keyData >= 48 && (int)keyData <= 90))
                || ((int)keyData >= 96 && (int)keyData <= 106))
            {
                if (this.dataGridViewPos1.Focused)
                {
                    // Typing a character while the grid has focus moves focus to the search box
                    // and selects its text. Returning true consumes that keystroke.
                    this.txtFilter.Focus();
                    this.txtFilter.SelectAll();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Load runs after any bind method the caller used before showing, so RowCount reflects
        /// that preloaded result.
        /// </summary>
        private void PtypeSelector_Load(object sender, EventArgs e)
        {
            // When rows were preloaded before showing, focus goes to the grid with the first row
            // selected. Otherwise it goes to the search box.
            if (this.dataGridViewPos1.RowCount >= 1)
            {
                this.dataGridViewPos1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridViewPos1.Rows[0].Selected = true;
                // The filter box and button are re-enabled here whenever rows were preloaded.
                this.canFilter = true;
                this.txtFilter.Enabled = true;
                this.btnFilter.Enabled = true;
                this.dataGridViewPos1.Focus();
                this.ActiveControl = this.dataGridViewPos1;
                // The instance is not stored, so only work done during its construction with the
                // grid and UserInfo.UserCode takes effect.
                DataGridViewColumnStyle vs = new DataGridViewColumnStyle(this.dataGridViewPos1, UserInfo.UserCode);
            }
            else
                this.txtFilter.Focus();
        }

        /// <summary>
        /// Only called when the normal search found nothing and nothing has been collected yet. It
        /// re-queries by the product code cut from the barcode. The scale fields are set before the
        /// row count is checked, so they change even when no single product matches.
        /// </summary>
        private void DoRelectronWeighEntryCode(string filter)
        {
            // Without a scale config the method does nothing, and the grid keeps the empty result
            // bound by the caller.
            WeighBeanConfig weigh = PtypeManager.GetWeighBeamSource();
            if (weigh != null)
            {
                // A null result means the filter does not fit the scale layout. In that case
                // neither the grid nor the scale fields change.
                List<string> ivalue = ConvertBarCode(weigh, filter);

                if (ivalue != null)
                {
                    // Looks the product up by the cut-out code, with the second argument true,
                    // unlike the plain lookups.
                    DataSet ds = PtypeManager.GetPtypeWithFilter(ivalue[0], true, (int)RetailVar.inputCodeType);
                    // Runs before the row count is known, so a zero weight shows its tip even if
                    // no product matches.
                    ProcessBarCodeBit(ivalue);

                    DataSource = ds.Tables[0];
                    //检索
                    this.dataGridViewPos1.DataSource = DataSource;
                    //检索结果只有一行并不满足消息的条码则视为称重条码
                    if (ds.Tables[0].Rows.Count == 1)
                    {
                        // This is the only place the flag is set. It is set only when exactly one
                        // product matches.
                        isElecCode = true;
                        cellCollection.Add(this.dataGridViewPos1.Rows[0].Cells);
                        // Index 0 holds the row added just above only because the caller
                        // guarantees cellCollection was empty.
                        cellCollection[0]["EntryCode"].Value = filter; //强行将条码拼接为
                        // The cast to int requires the column to hold boxed Int32 values, and a
                        // DBNull or a different numeric type throws here.
                        if (ds.Tables[0].Columns.Contains("ScaleWeightType") && (int)ds.Tables[0].Rows[0]["ScaleWeightType"] == 1)
                        {
                            //有修正单价
                            if (ivalue.Count > 2)
                            {
                                // Unit price here divides by the raw weight digits with no /1000
                                // scaling. A zero weight field keeps the fields as ProcessBarCodeBit
                                // left them after its tip; otherwise these assignments overwrite the
                                // fields it set from the same digits, only when the matched row has
                                // ScaleWeightType 1.
                                if (decimal.Parse(ivalue[2]) == 0) return;
                                // With price "001250" and weight digits "500", this gives
                                // ToPrice(12.50 / 500) = ToPrice(0.025), a quantity of 500 and a
                                // total of 12.50.
                                elecPrice = DigitUtils.ToPrice(decimal.Parse(ivalue[1]) / 100 / decimal.Parse(ivalue[2]));
                                elecQty = decimal.Parse(ivalue[2]);
                                elecTotal = DigitUtils.ToTotal(decimal.Parse(ivalue[1]) / 100);
                            }
                            else
                            {
                                elecTotal = DigitUtils.ToTotal(decimal.Parse(ivalue[1]) / 100);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes the public scale fields from the split barcode: index 1 holds the price digits
        /// and index 2, if present, the weight digits.
        /// </summary>
        private void ProcessBarCodeBit(List<string> code)
        {
            // Count > 2 means ConvertBarCode found a weight field. Otherwise the barcode is
            // price-only, only elecTotal is set, and elecPrice and elecQty keep their earlier
            // values.
            if (code.Count > 2)
            {
                // A zero weight would make the unit price divide by zero. The tip is shown and the
                // three fields are left as they were, so earlier values can survive.
                if (decimal.Parse(code[2]) == 0)
                {
                    MainFormMessager.ShowTips("称重商品重量为0，商品错误");
                    return;
                }
                // Price digits are in hundredths and weight digits in thousandths. Price field
                // "001250" and weight "00500" give 12.50 / 0.500 = 25.00 per unit, a quantity of
                // 0.5 and a total of 12.50.
                elecPrice = DigitUtils.ToPrice(decimal.Parse(code[1]) / 100 / (decimal.Parse(code[2]) / 1000));
                elecQty = decimal.Parse(code[2]) / 1000;
                elecTotal = DigitUtils.ToTotal(decimal.Parse(code[1]) / 100);
            }
            else
            {
                // For a price-only barcode, price digits "001250" give a total of 12.50.
                elecTotal = DigitUtils.ToTotal(decimal.Parse(code[1]) / 100);
            }
        }

        /// <summary>
        /// Splits a scale barcode into [product code, price digits, optional weight digits], or
        /// returns null when it does not match the layout. int.Parse on the config fields runs
        /// outside the try, so a config value that is not a number throws to the caller.
        /// </summary>
        public static List<string> ConvertBarCode(WeighBeanConfig config, string BarCode)
        {
            // It is static and depends only on its arguments, so other code can split a barcode
            // without creating the form.
            int recogniseAmount = int.Parse(config.RecogniseAmount);
            string recogniseCode = config.RecogniseCode;
            int codingAmount = int.Parse(config.CodingAmount);
            int priceAmount = int.Parse(config.PriceAmount);
            int weightAmount = int.Parse(config.WeightAmount);
            int xiaoYanAmount = int.Parse(config.XiaoYanAmount);
            // The same sum as GetBarCodeLenth, so a barcode is accepted only when its length
            // equals the value that method gives.
            int length = recogniseAmount + codingAmount + priceAmount + weightAmount + xiaoYanAmount;
            try
            {
                // The prefix must match RecogniseCode and the total length must equal the
                // configured sum, otherwise the input is not treated as a scale barcode. If the
                // code is shorter than recogniseAmount, Substring throws, and the catch turns that
                // into null.
                if ((recogniseCode != BarCode.Substring(0, recogniseAmount)) || (length != BarCode.Length))
                {
                    return null;
                }
                List<string> Ivalue = new List<string>();
                // The fields are read in a fixed order: prefix, product code, price, weight, then
                // check digits. The check digits are counted in the length but never read or
                // verified.
                Ivalue.Add(BarCode.Substring(recogniseAmount, codingAmount)); //商品编号
                // With widths 2, 5, 5, 0 and 1 and recognise code "21", the barcode
                // "2112345012504" gives ["12345", "01250"]. The last character is the unread check
                // digit.
                Ivalue.Add(BarCode.Substring(recogniseAmount + codingAmount, priceAmount)); //商品价格
                // A weight width of zero gives a two-item list (code, price). Callers use Count >
                // 2 to tell a weighed barcode from a price-only one.
                if (weightAmount > 0)
                    Ivalue.Add(BarCode.Substring(recogniseAmount + codingAmount + priceAmount, weightAmount)); //商品称重
                return Ivalue;
            }
            catch
            {
                // Any exception inside the try, including Substring overruns, is logged with this
                // fixed text and turns into null.
                Log.Error("错误日志：条形码格式处理错误发生在PtypeSelector.cs 位置300行");
                return null;
            }
        }
        /// <summary>
        /// 查询按钮单击事件
        /// </summary>
        public void btnFilter_Click(object sender, EventArgs e)
        {
            string condition = this.txtFilter.Text.Trim();
            DataSet ds = PtypeManager.GetPtypeWithCondition(condition, isTransher);
            if (ds.Tables[0].Rows.Count != 0)
            {
                DataSource = ds.Tables[0];

                this.dataGridViewPos1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridViewPos1.DataSource = DataSource;
                this.dataGridViewPos1.Rows[0].Selected = true;
                this.dataGridViewPos1.Focus();
            }
            else
            {
                DataTable dt = InitNewData();
                dt.Rows.Remove(dt.Rows[0]);
                DataSource = ds.Tables[0];
                this.dataGridViewPos1.DataSource = DataSource;
                this.txtFilter.SelectAll();
            }
        }


        /// <summary>
        /// 修改格式
        /// </summary> 
        private void DoNumberCellFormatter(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The price column is matched by DataPropertyName rather than by position, so user
            // column reordering (AllowUserToOrderColumns) does not affect which cell gets price
            // formatting.
            DataGridViewPos dgv = sender as DataGridViewPos;
            if (dgv != null && dgv.Columns[e.ColumnIndex].DataPropertyName == "RetailPrice")
            {
                if (e.Value != null)
                {
                    decimal dec;
                    // A value that cannot be parsed formats as 0 because TryParse leaves dec at
                    // zero.
                    decimal.TryParse(e.Value.ToString(), out dec);
                    e.Value = DigitUtils.ToPriceText(dec);
                }

            }
            // These two assignments run on every cell formatting event. Once the grid paints, they
            // replace the designer's selection colour (230, 230, 230) with (138, 172, 223).
            this.dataGridViewPos1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;  // 选择模式：整行      
            this.dataGridViewPos1.DefaultCellStyle.SelectionBackColor = Color.FromArgb(138, 172, 223);
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Disposing closes the form without setting DialogResult to OK, so cellCollection
            // keeps whatever the bind methods or searches appended.
            this.Dispose();
        }

        /// <summary>
        ///确定
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Confirming with the button and with Enter in the grid both go through GetResults.
            GetResults();
        }

        /// <summary>
        /// 单元格值绑定
        /// </summary>
        private void CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || DataSource.Rows.Count == 0)
                return;
            // The grid runs in VirtualMode, so values are pulled from DataSource by each column's
            // DataPropertyName. The row-count guard keeps an empty table from being indexed.
            e.Value = DataSource.Rows[e.RowIndex][this.dataGridViewPos1.Columns[e.ColumnIndex].DataPropertyName];
        }

        /// <summary>
        /// 返回选择的单元格集合
        /// </summary>
        public void GetResults()
        {
            // Clearing first drops the rows appended by the bind methods and searches. Only ticked
            // rows remain, or the current row when none is ticked. For example, ticking rows 2 and
            // 5 returns exactly those two.
            this.cellCollection.Clear();
            for (int i = 0; i < this.dataGridViewPos1.Rows.Count; i++)
            {
                // Cells[1] is the Selected column, so reordering the grid columns changes which
                // cell is tested. The text comparison works on the formatted value "True" and not
                // on TrueValue "1".
                if (this.dataGridViewPos1.Rows[i].Cells[1].EditedFormattedValue.ToString() == "True")
                    this.cellCollection.Add(this.dataGridViewPos1.Rows[i].Cells);
            }


            //没有选择直接回车
            if (this.cellCollection.Count == 0 && (this.dataGridViewPos1.Rows.Count > 0))
                this.cellCollection.Add(this.dataGridViewPos1.CurrentRow.Cells);
            // Setting DialogResult on a modally shown form closes it, and the caller then reads
            // cellCollection.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 全选/反选
        /// </summary>
        void SelectAll()
        {
            try
            {
                // A null table means nothing has been bound yet, and the flag is left unchanged.
                if (DataSource == null) return;
                isAll = !isAll;
                for (int i = 0; i < DataSource.Rows.Count; i++)
                {
                    // Writing the value into the table needs a "Selected" column in DataSource,
                    // otherwise it throws. Each call flips isAll, so the button toggles between
                    // all ticked and all cleared.
                    DataSource.Rows[i]["Selected"] = isAll;
                }
                // The same table is assigned again after the flags are written, and the grid is
                // focused so that a following Enter confirms.
                this.dataGridViewPos1.DataSource = DataSource;
                dataGridViewPos1.Focus();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 全选/反选
        /// </summary>
        void ClickSelectAll(object sender, EventArgs e)
        {
            // The button handler shares the F4 path. The button is hidden whenever multi-select is
            // disabled.
            SelectAll();
        }

        /// <summary>
        /// Escape and the cancel button both reach this through Dispose(). The base form is always
        /// disposed, even when components is null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The grid runs in VirtualMode with CellValueNeeded and CellFormatting
        /// hooked up. Selected is the second column (index 1), which GetResults tests, and uses the
        /// string values "1" and "0" as its true and false values. EditOnEnter lets a checkbox cell
        /// toggle without first entering edit mode.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PtypeSelector));
            this.dataGridViewPos1 = new ZalneVio.Controls.DataGridViewPos();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnOk = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnFilter = new ZalneVio.Controls.ButtonPos();
            this.txtFilter = new ZalneVio.Controls.TextBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.BtnSelected = new System.Windows.Forms.Button();
            this.PId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ifserial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isservice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Standard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitsId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customitemid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customitemfrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EntryCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PromoType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iscombinationproduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ifusegoodsnum = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RetailPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewPos1
            // 
            this.dataGridViewPos1.AllowUserToAddRows = false;
            this.dataGridViewPos1.AllowUserToDeleteRows = false;
            this.dataGridViewPos1.AllowUserToOrderColumns = true;
            this.dataGridViewPos1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.dataGridViewPos1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewPos1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewPos1.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dataGridViewPos1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewPos1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPos1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewPos1.ColumnHeadersHeight = 30;
            this.dataGridViewPos1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewPos1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PId,
            this.Selected,
            this.ifserial,
            this.isservice,
            this.UserCode,
            this.FullName,
            this.ShortName,
            this.Standard,
            this.type,
            this.UnitsId,
            this.UnitName,
            this.UnitRate,
            this.PyCode,
            this.customitemid,
            this.customitemfrom,
            this.EntryCode,
            this.PromoType,
            this.iscombinationproduct,
            this.ifusegoodsnum,
            this.name,
            this.RetailPrice,
            this.comment});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPos1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewPos1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewPos1.EnableHeadersVisualStyles = false;
            this.dataGridViewPos1.IsSumColumns = false;
            this.dataGridViewPos1.Location = new System.Drawing.Point(6, 138);
            this.dataGridViewPos1.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dataGridViewPos1.Name = "dataGridViewPos1";
            this.dataGridViewPos1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewPos1.RowHeadersVisible = false;
            this.dataGridViewPos1.RowHeadersWidth = 35;
            this.dataGridViewPos1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewPos1.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewPos1.RowTemplate.Height = 35;
            this.dataGridViewPos1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewPos1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPos1.Size = new System.Drawing.Size(799, 304);
            this.dataGridViewPos1.SumColumnName = null;
            this.dataGridViewPos1.SumControlName = null;
            this.dataGridViewPos1.SummaryColumnsList = ((System.Collections.Generic.List<string>)(resources.GetObject("dataGridViewPos1.SummaryColumnsList")));
            this.dataGridViewPos1.TabIndex = 4;
            this.dataGridViewPos1.VirtualMode = true;
            this.dataGridViewPos1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DoNumberCellFormatter);
            this.dataGridViewPos1.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.CellValueNeeded);
            // 
            // BtnCancel
            // 
            this.BtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.BtnCancel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.BtnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnCancel.FlatAppearance.BorderSize = 0;
            this.BtnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnCancel.Font = new System.Drawing.Font("宋体", 18F);
            this.BtnCancel.Location = new System.Drawing.Point(155, 457);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(135, 45);
            this.BtnCancel.TabIndex = 8;
            this.BtnCancel.Text = "取  消";
            this.BtnCancel.UseVisualStyleBackColor = false;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnOk
            // 
            this.BtnOk.BackColor = System.Drawing.Color.Transparent;
            this.BtnOk.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.BtnOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnOk.FlatAppearance.BorderSize = 0;
            this.BtnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnOk.Font = new System.Drawing.Font("宋体", 18F);
            this.BtnOk.Location = new System.Drawing.Point(516, 457);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(150, 45);
            this.BtnOk.TabIndex = 9;
            this.BtnOk.Text = "确  定";
            this.BtnOk.UseVisualStyleBackColor = false;
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.btnFilter);
            this.panel1.Controls.Add(this.txtFilter);
            this.panel1.Controls.Add(this.labelPos1);
            this.panel1.Location = new System.Drawing.Point(6, 66);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(799, 54);
            this.panel1.TabIndex = 10;
            // 
            // btnFilter
            // 
            this.btnFilter.AutoBackGroungIamge = false;
            this.btnFilter.BackColor = System.Drawing.Color.Transparent;
            this.btnFilter.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.btnFilter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFilter.FlatAppearance.BorderSize = 0;
            this.btnFilter.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnFilter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFilter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.Font = new System.Drawing.Font("宋体", 18F);
            this.btnFilter.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.btnFilter.Location = new System.Drawing.Point(665, 6);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(100, 45);
            this.btnFilter.TabIndex = 10;
            this.btnFilter.Text = "查询";
            this.btnFilter.UseVisualStyleBackColor = false;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // txtFilter
            // 
            this.txtFilter.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFilter.Font = new System.Drawing.Font("宋体", 18F);
            this.txtFilter.Location = new System.Drawing.Point(130, 11);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(503, 35);
            this.txtFilter.TabIndex = 8;
            this.txtFilter.WaterMarkText = null;
            this.txtFilter.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.BackColor = System.Drawing.Color.Transparent;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 17F);
            this.labelPos1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPos1.Location = new System.Drawing.Point(45, 17);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(79, 23);
            this.labelPos1.TabIndex = 9;
            this.labelPos1.Text = "关键字";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(6, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(799, 44);
            this.panel2.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(316, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "商品选择列表";
            // 
            // BtnSelected
            // 
            this.BtnSelected.BackColor = System.Drawing.Color.Transparent;
            this.BtnSelected.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.BtnSelected.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnSelected.FlatAppearance.BorderSize = 0;
            this.BtnSelected.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnSelected.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnSelected.Font = new System.Drawing.Font("宋体", 18F);
            this.BtnSelected.Location = new System.Drawing.Point(309, 457);
            this.BtnSelected.Name = "BtnSelected";
            this.BtnSelected.Size = new System.Drawing.Size(188, 45);
            this.BtnSelected.TabIndex = 12;
            this.BtnSelected.Text = "全选/反选<F4>";
            this.BtnSelected.UseVisualStyleBackColor = false;
            this.BtnSelected.Click += new System.EventHandler(this.ClickSelectAll);
            // 
            // PId
            // 
            this.PId.DataPropertyName = "PID";
            this.PId.HeaderText = "PID";
            this.PId.Name = "PId";
            this.PId.Visible = false;
            // 
            // Selected
            // 
            this.Selected.DataPropertyName = "Selected";
            this.Selected.FalseValue = "0";
            this.Selected.FillWeight = 50F;
            this.Selected.HeaderText = "选择";
            this.Selected.Name = "Selected";
            this.Selected.TrueValue = "1";
            // 
            // ifserial
            // 
            this.ifserial.DataPropertyName = "ifserial";
            this.ifserial.HeaderText = "ifserial";
            this.ifserial.Name = "ifserial";
            this.ifserial.ReadOnly = true;
            this.ifserial.Visible = false;
            // 
            // isservice
            // 
            this.isservice.DataPropertyName = "isservice";
            this.isservice.HeaderText = "isserivce";
            this.isservice.Name = "isservice";
            this.isservice.Visible = false;
            // 
            // UserCode
            // 
            this.UserCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.UserCode.DataPropertyName = "UserCode";
            this.UserCode.DividerWidth = 1;
            this.UserCode.HeaderText = "商品编号";
            this.UserCode.MaxInputLength = 200;
            this.UserCode.Name = "UserCode";
            this.UserCode.ReadOnly = true;
            this.UserCode.Width = 103;
            // 
            // FullName
            // 
            this.FullName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.FullName.DataPropertyName = "Fullname";
            this.FullName.DividerWidth = 1;
            this.FullName.FillWeight = 150F;
            this.FullName.HeaderText = "商品名称";
            this.FullName.MaxInputLength = 200;
            this.FullName.Name = "FullName";
            this.FullName.ReadOnly = true;
            this.FullName.Width = 155;
            // 
            // ShortName
            // 
            this.ShortName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ShortName.DataPropertyName = "Name";
            this.ShortName.DividerWidth = 1;
            this.ShortName.HeaderText = "简名";
            this.ShortName.MaxInputLength = 50;
            this.ShortName.Name = "ShortName";
            this.ShortName.ReadOnly = true;
            this.ShortName.Width = 104;
            // 
            // Standard
            // 
            this.Standard.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Standard.DataPropertyName = "Standard";
            this.Standard.DividerWidth = 1;
            this.Standard.FillWeight = 70F;
            this.Standard.HeaderText = "规格";
            this.Standard.MaxInputLength = 200;
            this.Standard.Name = "Standard";
            this.Standard.ReadOnly = true;
            this.Standard.Width = 72;
            // 
            // type
            // 
            this.type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.type.DataPropertyName = "type";
            this.type.DividerWidth = 1;
            this.type.HeaderText = "型号";
            this.type.Name = "type";
            this.type.ReadOnly = true;
            this.type.Visible = false;
            // 
            // UnitsId
            // 
            this.UnitsId.DataPropertyName = "unitsid";
            this.UnitsId.HeaderText = "UnitsId";
            this.UnitsId.Name = "UnitsId";
            this.UnitsId.Visible = false;
            // 
            // UnitName
            // 
            this.UnitName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.UnitName.DataPropertyName = "UnitsName";
            this.UnitName.DividerWidth = 1;
            this.UnitName.HeaderText = "单位";
            this.UnitName.MaxInputLength = 200;
            this.UnitName.Name = "UnitName";
            this.UnitName.ReadOnly = true;
            this.UnitName.Width = 104;
            // 
            // UnitRate
            // 
            this.UnitRate.DataPropertyName = "Rate";
            this.UnitRate.HeaderText = "UnitRate";
            this.UnitRate.Name = "UnitRate";
            this.UnitRate.Visible = false;
            // 
            // PyCode
            // 
            this.PyCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PyCode.DataPropertyName = "PyCode";
            this.PyCode.DividerWidth = 1;
            this.PyCode.HeaderText = "拼音码";
            this.PyCode.MaxInputLength = 50;
            this.PyCode.Name = "PyCode";
            this.PyCode.ReadOnly = true;
            this.PyCode.Width = 103;
            // 
            // customitemid
            // 
            this.customitemid.DataPropertyName = "customitemid";
            this.customitemid.HeaderText = "customitemid";
            this.customitemid.Name = "customitemid";
            this.customitemid.Visible = false;
            // 
            // customitemfrom
            // 
            this.customitemfrom.DataPropertyName = "customitemfrom";
            this.customitemfrom.HeaderText = "customitemfrom";
            this.customitemfrom.Name = "customitemfrom";
            this.customitemfrom.Visible = false;
            // 
            // EntryCode
            // 
            this.EntryCode.DataPropertyName = "EntryCode";
            this.EntryCode.HeaderText = "EntryCode";
            this.EntryCode.Name = "EntryCode";
            this.EntryCode.Visible = false;
            // 
            // PromoType
            // 
            this.PromoType.DataPropertyName = "PromoType";
            this.PromoType.HeaderText = "PromoType";
            this.PromoType.Name = "PromoType";
            this.PromoType.ReadOnly = true;
            this.PromoType.Visible = false;
            // 
            // iscombinationproduct
            // 
            this.iscombinationproduct.DataPropertyName = "iscombinationproduct";
            this.iscombinationproduct.HeaderText = "iscombinationproduct";
            this.iscombinationproduct.Name = "iscombinationproduct";
            this.iscombinationproduct.Visible = false;
            // 
            // ifusegoodsnum
            // 
            this.ifusegoodsnum.DataPropertyName = "ifusegoodsnum";
            this.ifusegoodsnum.HeaderText = "ifusegoodsnum";
            this.ifusegoodsnum.Name = "ifusegoodsnum";
            this.ifusegoodsnum.ReadOnly = true;
            this.ifusegoodsnum.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ifusegoodsnum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ifusegoodsnum.Visible = false;
            // 
            // name
            // 
            this.name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.name.DataPropertyName = "name";
            this.name.DividerWidth = 1;
            this.name.HeaderText = "简名";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            this.name.Visible = false;
            // 
            // RetailPrice
            // 
            this.RetailPrice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RetailPrice.DataPropertyName = "RetailPrice";
            this.RetailPrice.DividerWidth = 1;
            this.RetailPrice.HeaderText = "零售价";
            this.RetailPrice.Name = "RetailPrice";
            this.RetailPrice.ReadOnly = true;
            this.RetailPrice.Width = 104;
            // 
            // comment
            // 
            this.comment.DataPropertyName = "comment";
            this.comment.DividerWidth = 1;
            this.comment.HeaderText = "备注";
            this.comment.Name = "comment";
            this.comment.Visible = false;
            // 
            // PtypeSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(812, 514);
            this.ControlBox = false;
            this.Controls.Add(this.BtnSelected);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.dataGridViewPos1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "PtypeSelector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.PtypeSelector_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PtypeSelector_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
