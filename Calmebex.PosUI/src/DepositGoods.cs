/*
 * Lets the cashier choose which lines of a sale bill go into storage, and how much of each, then
 * saves them as a deposit bill. The constructor copies the sale header into deposotBill. BindGrid,
 * or BtnQuery_Click for a filtered reload, adds one grid row per sale line and then looks up any
 * earlier deposit of that line to set the stored and still-storable quantities. The user ticks
 * rows in the ckAll column and types into depositqty under a keystroke filter, and CellEndEdit
 * recomputes each row's deposit amount. Enter and the OK button run HotKeyEnter, which calls
 * checkBill, rebuilds deposotBill.details from the grid, saves through DepositBillManager and
 * queues an upload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Calmebex.PosUI.Properties;
using Calmebex.PosSkin;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosDAL;
using Calmebex.AppUtils;
using Calmebex.PosUI.Touch.VKeyBoard;
using System.Text.RegularExpressions;

namespace Calmebex.PosUI
{
    public partial class DepositGoods : SkinForm
    {
        /// <summary>
        /// Sale bill handed to the constructor; BindGrid reads its details, and its header fields
        /// are copied into deposotBill in both BindGrid and HotKeyEnter.
        /// </summary>
        BillIndex currentBill;
        /// <summary>
        /// Deposit bill that is saved; its header is refreshed from currentBill and its details
        /// list is cleared and rebuilt on every confirm, so repeated confirms do not stack rows.
        /// </summary>
        DepositBillIndex deposotBill;
        /// <summary>
        /// False means the next select-all click ticks every row; selectAll flips it after each
        /// click.
        /// </summary>
        private bool isAll = false; //点击全选按钮标记

        
        /// <summary>
        /// Routes Esc and Enter to HotKeyEsc and HotKeyEnter once FormObj is set to this form in
        /// the constructor.
        /// </summary>
        HotKey hotKey = new HotKey();       //热键类

        public DepositGoods(BillIndex index)
        {
            InitializeComponent();
            currentBill = new BillIndex();
            deposotBill = new DepositBillIndex();

            // Lets the form see key presses before the focused control, so DepositGoods_KeyDown
            // gets Esc and Enter even while a text box or grid cell has focus.
            this.KeyPreview = true;

            hotKey.FormObj = this;
            //Esc按键，关闭。Enter确认
            hotKey.RegisterHotKey(Keys.Escape, this.HotKeyEsc);
            hotKey.RegisterHotKey(Keys.Return, this.HotKeyEnter);

            currentBill = index; 
            // The hidden label holds the sale bill number id as text; HotKeyEnter parses it back
            // with int.Parse into every detail's BillNumberID, so it must stay a plain integer
            // string.
            lblBillId.Text = currentBill.PosBillNumberID.ToString(); 
            // Runs only after currentBill is assigned, because it reads that bill's header and
            // details.
            BindGrid(); 
            //绑定弹出式键盘
            VkManager.Bind(this, new List<Control>() { txtDepositPerson ,this.txtGoods}, null);
        }

        //Esc按键关闭
        private void HotKeyEsc()
        {
            this.Close();
        }

        private void GetBillInfo()
        {
        }

        //绑定明细行
        private void BindGrid()
        {
            // Starts from an empty grid so that calling this again leaves no duplicate rows.
            DetailGrid.Rows.Clear();
            deposotBill.BID = currentBill.BID;
            deposotBill.BillCode = currentBill.BillCode;
            deposotBill.EID = currentBill.EID;
            deposotBill.KID = currentBill.KID;
            deposotBill.PosBillNumberID = currentBill.PosBillNumberID;
            deposotBill.POSID = currentBill.POSID;
            deposotBill.SID = currentBill.SID;
            deposotBill.SaleTime = currentBill.BillTime;
            // First pass adds one row per sale line and assumes nothing is stored yet: all deposit
            // counts are 0 and the storable quantity equals the sold quantity.
            foreach (BillDetail detail in currentBill.details)
            {
                int index = DetailGrid.Rows.Add();
                DataGridViewRow row = DetailGrid.Rows[index];
                row.Cells["ID"].Value = detail.ID;
                row.Cells["PID"].Value = detail.PID;
                row.Cells["UnitID"].Value = detail.UnitID;
                row.Cells["UnitsName"].Value = detail.UnitName;
                row.Cells["UserCode"].Value = detail.UserCode;
                row.Cells["FullName"].Value = detail.FullName;
                row.Cells["BarCode"].Value = detail.BarCode;
                row.Cells["Standard"].Value = detail.Standard;
                row.Cells["type"].Value = detail.Type;
                row.Cells["BaseUnitId"].Value = detail.BaseUnitId;
                row.Cells["UnitRate"].Value = detail.UnitRate;
                row.Cells["Price"].Value = detail.Price;
                row.Cells["total"].Value = detail.Total;
                row.Cells["saleqty"].Value = detail.Qty;
                row.Cells["remainqty"].Value = detail.Qty;
                row.Cells["depositedqty"].Value = 0;
                row.Cells["depositqty"].Value = 0;
                row.Cells["depositprice"].Value = 0;
                row.Cells["pickedupqty"].Value = 0;
            }

            // Second pass corrects each row from any earlier deposit record, found by the line id,
            // product id and unit id; a null result keeps the defaults set above.
            for (int i = 0; i < DetailGrid.RowCount; i++)
            {
                DataGridViewRow row = DetailGrid.Rows[i];
                // int.Parse needs ID, PID and UnitID to be non-null integer values, or the form
                // throws while it loads.
                int id = int.Parse(row.Cells["ID"].Value.ToString());
                int pid = int.Parse(row.Cells["PID"].Value.ToString());
                int unitid = int.Parse(row.Cells["UnitID"].Value.ToString());
                DataRow dr = DepositBillManager.LoadDepositBillDetail(id, pid, unitid);
                if (dr != null)
                {
                    // Storable quantity is sold minus already stored; for example, 10 sold with 4
                    // stored leaves 6 that can still be deposited.
                    row.Cells["remainqty"].Value = Convert.ToDecimal(dr["saleqty"]) - Convert.ToDecimal(dr["depositedqty"]);
                    row.Cells["depositedqty"].Value = dr["depositedqty"];
                    row.Cells["pickedupqty"].Value = dr["pickedupqty"];
                }
            }
        }

       

        //查询是否存在
        private bool IsExist(string billcode)
        {
            return DepositBillManager.IsExistDepositBill(billcode);          
        }
        //确定
        private void BtnOk_Click(object sender, EventArgs e)
        {
            // The OK button follows the same path as the Enter key.
            HotKeyEnter();
        }
        //Enter按键
        private void HotKeyEnter()
        {
            // Nothing is built or saved unless every ticked row passes validation.
            if (!checkBill()) return;
            deposotBill.details.Clear();
            int count = 0;
            deposotBill.BID = currentBill.BID;
            deposotBill.BillCode = currentBill.BillCode;
            deposotBill.EID = currentBill.EID;
            deposotBill.KID = currentBill.KID;
            deposotBill.PosBillNumberID = currentBill.PosBillNumberID;
            deposotBill.POSID = currentBill.POSID;
            deposotBill.SID = currentBill.SID;
            deposotBill.DepositPerson = txtDepositPerson.Text;
            deposotBill.DepositBillTime = System.DateTime.Now;
            deposotBill.SaleTime = currentBill.BillDate;
            for (int i = 0; i < DetailGrid.RowCount; i++)
            {
                DataGridViewRow row = DetailGrid.Rows[i];
                bool isAdd = false;
                DepositBillDetail detail = new DepositBillDetail();
                // A row stored before starts with this deposit's quantity at 0 and carries over
                // its stored and picked-up totals, so the new bill still lists it.
                if (Convert.ToDecimal(row.Cells["depositedqty"].Value) > 0)
                {
                    detail.depositqty = 0;
                    detail.depositedqty = Convert.ToDecimal(row.Cells["depositedqty"].Value);
                    detail.pickedupqty = Convert.ToDecimal(row.Cells["pickedupqty"].Value);
                }
                // EditedFormattedValue reads the checkbox as shown on screen, so a box just
                // clicked counts even if its edit has not been committed yet.
                if (Convert.ToBoolean(row.Cells["ckAll"].EditedFormattedValue))
                {
                    
                    detail.pickedupqty = Convert.ToDecimal(row.Cells["pickedupqty"].Value);
                    detail.depositqty = Convert.ToDecimal(row.Cells["depositqty"].Value);
                    // Stored total grows by this deposit; with 3 stored before, 2 now and 1 picked
                    // up, depositedqty becomes 5 and remainqty 4.
                    detail.depositedqty = Convert.ToDecimal(row.Cells["depositedqty"].Value) + Convert.ToDecimal(row.Cells["depositqty"].Value);
                    // On the detail, remainqty means stored minus picked up (what is still held),
                    // not the grid's sold-minus-stored value.
                    detail.remainqty = detail.depositedqty - Convert.ToDecimal(row.Cells["pickedupqty"].Value);
                    detail.BarCode = row.Cells["BarCode"].Value.ToString();
                    detail.depositprice = Convert.ToDecimal(row.Cells["depositprice"].Value);
                    detail.UserCode = row.Cells["UserCode"].Value.ToString();
                    detail.FullName = row.Cells["FullName"].Value.ToString();
                    detail.PID = int.Parse(row.Cells["PID"].Value.ToString());
                    detail.BillNumberID = int.Parse(lblBillId.Text);
                    detail.price = Convert.ToDecimal(row.Cells["price"].Value);
                    detail.saleqty = Convert.ToDecimal(row.Cells["saleqty"].Value);
                    detail.Standard = row.Cells["Standard"].Value.ToString();
                    detail.total = Convert.ToDecimal(row.Cells["total"].Value);
                    detail.UnitID = int.Parse(row.Cells["UnitID"].Value.ToString());
                    detail.PosBillDetailID = int.Parse(row.Cells["ID"].Value.ToString());
                    detail.BaseUnitId  = int.Parse(row.Cells["BaseUnitId"].Value.ToString());
                    detail.UnitRate = Convert.ToDecimal(row.Cells["UnitRate"].Value.ToString());

                    deposotBill.details.Add(detail);
                    isAdd = true;
                    // Only ticked rows raise count, so rows carried over from earlier deposits
                    // alone do not allow a save.
                    count ++;
                }
                // A row stored before but not ticked is still added, with no new quantity, so the
                // saved bill keeps its existing stored and picked-up totals.
                if (Convert.ToDecimal(row.Cells["depositedqty"].Value) > 0 && isAdd == false)
                {
                    detail.remainqty = Convert.ToDecimal(row.Cells["depositedqty"].Value) - Convert.ToDecimal(row.Cells["pickedupqty"].Value);
                    detail.BarCode = row.Cells["BarCode"].Value.ToString();
                    detail.depositprice = Convert.ToDecimal(row.Cells["depositprice"].Value);
                    detail.UserCode = row.Cells["UserCode"].Value.ToString();
                    detail.FullName = row.Cells["FullName"].Value.ToString();
                    detail.PID = int.Parse(row.Cells["PID"].Value.ToString());
                    detail.BillNumberID = int.Parse(lblBillId.Text);
                    detail.price = Convert.ToDecimal(row.Cells["price"].Value);
                    detail.saleqty = Convert.ToDecimal(row.Cells["saleqty"].Value);
                    detail.Standard = row.Cells["Standard"].Value.ToString();
                    detail.total = Convert.ToDecimal(row.Cells["total"].Value);
                    detail.UnitID = int.Parse(row.Cells["UnitID"].Value.ToString());
                    detail.PosBillDetailID = int.Parse(row.Cells["ID"].Value.ToString());
                    detail.BaseUnitId = int.Parse(row.Cells["BaseUnitId"].Value.ToString());
                    detail.UnitRate = Convert.ToDecimal(row.Cells["UnitRate"].Value.ToString());

                    deposotBill.details.Add(detail);
                }
            }
            // The save is refused unless at least one row was ticked.
            if (deposotBill.details.Count <= 0 || count <= 0)
            {
                MessageBoxForm.ExtMessageBox.Show("没有选择明细行！");
                return;
            }

            // On failure the form stays open with its grid unchanged, so the user can try again.
            bool flag = DepositBillManager.SaveBill(deposotBill);
            if (flag)
            {
                MessageBoxForm.ExtMessageBox.Show("寄存保存成功！");

                //上传未上传的寄存单
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    string errorbill;
                    // BeginInvoke queues the upload of deposit bills on the UI thread, so it runs
                    // after this handler returns rather than before the form closes; the errorbill
                    // output is not read here.
                    PosSaleBillManager.UpLoadDepositBill(out errorbill);
                }));

            }
            else
            {
                MessageBoxForm.ExtMessageBox.Show("寄存保存失败！");
                return;
            }
            // DialogResult is set to OK only after a successful save; Esc and Cancel close the
            // form without setting it.
            this.DialogResult = DialogResult.OK;

            this.Close();
        }

      

        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DetailGrid_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            for (int i = 0; i < DetailGrid.RowCount; i++)
            {
                DataGridViewRow row = DetailGrid.Rows[i];
                if (row.Cells["depositqty"].Value is DBNull)
                    continue;
                row.Cells["depositprice"].Value = Convert.ToDecimal(row.Cells["price"].Value) * Convert.ToDecimal(row.Cells["depositqty"].Value);
            }
        }

        /// <summary>
        ///单据检查
        /// </summary>
        private bool checkBill()
        {
            try
            {
                // One-based row number used in the error messages; it is taken from RowIndex + 1.
                int rowNum = 1;
                foreach (DataGridViewRow row in DetailGrid.Rows)
                {
                    if (Convert.ToBoolean(row.Cells["ckAll"].EditedFormattedValue))
                    { 
                    string num = Convert.ToString(row.Cells["depositqty"].Value);
                    string isSerial = "0";
                    rowNum = row.Cells["ckAll"].RowIndex + 1;
                    //数量为空
                    if (num == "")
                            AppUtil.CheckError(true, string.Format(("第{0}行商品本次寄存数量没有录入数量！"), rowNum));
                    //数量格式不正确
                    if (num.Contains(".") && !IsQtyNumeric("1", isSerial, num))
                            AppUtil.CheckError(true, string.Format(("第{0}行商品本次寄存数量格式不正确！"), rowNum));
                    //数量必需强制转换
                    decimal qty = Convert.ToDecimal(row.Cells["depositqty"].Value);
                        //数量小于等于0
                    if (qty <= 0)
                            AppUtil.CheckError(true, string.Format(("第{0}行商品本次寄存数量小于等于0！"), rowNum));
                        //数量大于可寄存数量
                    if (qty > Convert.ToDecimal(row.Cells["remainqty"].Value))
                            AppUtil.CheckError(true, string.Format(("第{0}行商品本次寄存数量大于可寄存数量！"), rowNum));
                    }
                    else
                    {
                        continue;
                    }
                }              
            }
            catch (Exception ex)
            {
             // Any exception raised in the loop, including a failed Convert.ToDecimal, is shown to
             // the user and turns into a false result.
             MessageBoxForm.ExtMessageBox.Show(ex.Message);
             return false;
            }
            return true;
        }

        /// <summary>
        /// 批量验证数值型数据
        /// </summary>
        /// <param name="isdigit">是否允许有小数"0"表示不允许有小数,"1"表示允许有小数</param>
        /// <param name="ifserial">是否是序列号控制,"0"表示不是序列号控制,"1"表示是序列号控制</param>
        /// <param name="value">验证值</param>
        /// <param name="lenght">数值长度</param>
        /// <returns></returns>
        public bool IsQtyNumeric(string isdigit, string ifserial, string value,int lenght = 20)
        {
            string pattern = string.Empty;
            int qtyBit = DigitUtils.QtyDigit;
          
            // Decimals are allowed only for non-serial checks when DigitUtils.QtyDigit is above 0;
            // otherwise only whole numbers up to lenght digits match.
            if (ifserial == "0" && qtyBit > 0)
            {
                // With isdigit "1" and QtyDigit 2 the pattern is ^\d{1,20}(\.\d{1,2})?$, so "3.25"
                // matches and "3." and "3.256" do not; with isdigit "0" the part after the dot may
                // be empty, so "3." matches.
                pattern = @"^\d{1," + lenght + @"}(\." + @"\d{" + isdigit + @"," + qtyBit + @"})?$";
            }
            else
            {
                pattern = @"^\d{1," + lenght + @"}$";
            }
            Regex r = new Regex(pattern);
            // \d also matches full-width digits, so IsHalf is needed as well to reject them.
            return r.IsMatch(value) && IsHalf(value);
        }

        /// <summary>
        /// 判断字符串是否全部由半角字符组成
        /// </summary>
        /// <param name="value">待检查的对象</param>
        /// <returns>true:全半角字符</returns>
        public static bool IsHalf(string value)
        {
            // A character that takes more than one byte in Encoding.Default, such as a full-width
            // digit, makes the byte count larger than the length, so the check fails.
            return value.Length == System.Text.Encoding.Default.GetByteCount(value);
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void selectAll()
        {
            DetailGrid.Focus();
            // Sets the checkbox cell of every row, so selectAll works the same whatever is ticked,
            // then flips isAll so the next click does the opposite.
            foreach (DataGridViewRow row in DetailGrid.Rows)
            {
                for (int j = 0; j < row.Cells.Count; j++)
                {
                    if (row.Cells[j] is DataGridViewCheckBoxCell)
                        row.Cells["ckAll"].Value = !isAll;
                }
            }
            // Ends any open cell edit so the grid shows the values just set.
            DetailGrid.EndEdit();
            if (isAll)
                isAll = false;
            else
                isAll = true;
        }

        private void DetailGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void DetailGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Recomputes every row, not just the edited one; a row whose text is null or fails the
            // pattern keeps its previous amount.
            for (int i = 0; i < DetailGrid.RowCount; i++)
            {
                DataGridViewRow row = DetailGrid.Rows[i];
                if (row.Cells["depositqty"].Value == null)
                    continue;
                if (!IsQtyNumeric("1", "0", row.Cells["depositqty"].Value.ToString()))
                    continue;
                // Deposit amount is price times this deposit's quantity, passed through
                // DigitUtils.ToTotal; for example, price 12.5 and quantity 2 give 25.
                row.Cells["depositprice"].Value = DigitUtils.ToTotal(Convert.ToDecimal(row.Cells["price"].Value) * Convert.ToDecimal(row.Cells["depositqty"].Value));
            }
        }

        /// <summary>
        /// 按钮监听
        /// </summary>
        private void DepositGoods_KeyDown(object sender, KeyEventArgs e)
        {
            // Sends Escape and Return to the same methods the hotkeys use.
            if (e.KeyCode == Keys.Escape)
                this.HotKeyEsc(); 
            if (e.KeyCode == Keys.Return)
                this.HotKeyEnter();
        }

        //全选
        private void BtnBackBill_Click(object sender, EventArgs e)
        {
            selectAll();
       
        }
        //查询
        private void BtnQuery_Click(object sender, EventArgs e)
        {
            // Clears the grid first, so a search with no match leaves it empty.
            DetailGrid.Rows.Clear();
            // Reloads the sale lines of this bill, filtered by the text in txtGoods.
            DataTable dt = DepositBillManager.GetSaleGoodsDetail(currentBill.PosBillNumberID.ToString() , txtGoods.Text);
            if (dt == null || dt.Rows.Count < 1) return;
            foreach (DataRow dr in dt.Rows)
            {
                int index = DetailGrid.Rows.Add();
                DataGridViewRow row = DetailGrid.Rows[index];
                row.Cells["ID"].Value = dr["id"];
                row.Cells["PID"].Value = dr["pid"];
                row.Cells["UnitID"].Value = dr["unitid"];
                row.Cells["UserCode"].Value = dr["UserCode"];
                row.Cells["FullName"].Value = dr["FullName"];
                row.Cells["BarCode"].Value = dr["barcode"];
                row.Cells["Standard"].Value = dr["Standard"];
                row.Cells["UnitsName"].Value = dr["unitsname"];
                row.Cells["BaseUnitId"].Value = dr["BaseUnitId"];
                row.Cells["UnitRate"].Value = dr["UnitRate"];

                // Values here go through DigitUtils formatting, unlike BindGrid, which copies the
                // raw detail values.
                row.Cells["Price"].Value = DigitUtils.ToPrice(dr["Price"]);
                row.Cells["total"].Value = DigitUtils.ToTotal(dr["Total"]);
                row.Cells["saleqty"].Value = DigitUtils.ToQty(dr["Qty"]);
                row.Cells["remainqty"].Value = DigitUtils.ToQty(dr["Qty"]);
                row.Cells["depositedqty"].Value = 0;
                row.Cells["depositqty"].Value = 0;
                row.Cells["depositprice"].Value = 0;
                row.Cells["pickedupqty"].Value = 0;
            }
            for (int i = 0; i < DetailGrid.RowCount; i++)
            {
                DataGridViewRow row = DetailGrid.Rows[i];
                int id = int.Parse(row.Cells["ID"].Value.ToString());
                int pid = int.Parse(row.Cells["PID"].Value.ToString());
                int unitid = int.Parse(row.Cells["UnitID"].Value.ToString());
                DataRow dr = DepositBillManager.LoadDepositBillDetail(id, pid, unitid);
                if (dr != null)
                {
                    // Same sold-minus-stored rule as BindGrid; this reload also fills depositprice
                    // from the stored deposit record.
                    row.Cells["remainqty"].Value = DigitUtils.ToQty(Convert.ToDecimal(dr["saleqty"]) - Convert.ToDecimal(dr["depositedqty"])); 
                    row.Cells["depositedqty"].Value = DigitUtils.ToQty(dr["depositedqty"]);
                    row.Cells["depositprice"].Value = DigitUtils.ToPrice(dr["depositprice"]);
                    row.Cells["pickedupqty"].Value = DigitUtils.ToQty(dr["pickedupqty"]);
                }
            }
        }

        //编辑模式下控制输入框只能输入数值
        private void DetailGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewCell ss = DetailGrid.CurrentCell;

            if (ss != null)
            {
                // The cast holds because every other column is a text box column and checkbox
                // cells show no editing control.
                DataGridViewTextBoxEditingControl control = (DataGridViewTextBoxEditingControl)e.Control;
                // The grid reuses one editing control for all text cells, so the filter is removed
                // first and added back only for depositqty; this keeps it off other columns and
                // stops it being attached twice.
                control.KeyPress -= new KeyPressEventHandler(Cells_KeyPress);

                if (ss.OwningColumn.Name == "depositqty")
                {
                    control.KeyPress += new KeyPressEventHandler(Cells_KeyPress);
                }
            }
        }

        //控制输入框只能输入数值
        private void Cells_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace is always allowed.
            if (e.KeyChar == (char)8)
            {
                e.Handled = false;
            }
            else
                //只允许数字和小数点
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '.')
                {
                    // Any key other than a digit or a dot is blocked.
                    e.Handled = true;
                }
                else
                {
                    DataGridViewTextBoxEditingControl txt = (DataGridViewTextBoxEditingControl)sender;
                    // The new text is built by adding the key to the end of the current text.
                    string value = txt.Text + e.KeyChar;
                    DataGridViewCell curCell = DetailGrid.CurrentCell;
                    //数量不做序列号检查
                    string isSerial = "0";

                    // The "0" argument lets a trailing dot through, such as "3." while typing, but
                    // blocks extra decimal places or a second dot.
                    if (!IsQtyNumeric("0", isSerial, value, 20))
                    {
                        e.Handled = true;
                    }
                }

        }

        private void DepositGoods_Load(object sender, EventArgs e)
        {
            // Puts focus on the goods search box when the form opens, ready for typing.
            this.ActiveControl = this.txtGoods;
            this.txtGoods.Focus();
        }

      
    }
}
