/*
 * Shows per-product delivery statistics for a date range, filtered by outbound warehouse,
 * requesting warehouse, handler and product code, and can export the result to Excel. The
 * constructor sets up the Esc hot key, the on-screen keyboard and column visibility by permission.
 * The warehouse and handler boxes are filled only through selector dialogs, which put display
 * names in Text and ids in Tag. The query button checks the warehouses, builds parameters from
 * those boxes, posts them to the server and turns the returned JSON array into a DataTable bound
 * to the grid. Export trims restricted columns from that same bound table before saving, so it has
 * nothing to write until a query has filled the grid.
 */
using Calmebex.AppUtils;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using LitJson;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosUI.Touch.VKeyBoard;
using System.Linq;
using Calmebex.PosUI.UIHelper;
namespace Calmebex.PosUI
{
    public partial class PtypeDeliveryStatForm : SkinForm
    {
        /// <summary>热键管理类</summary>
        protected HotKey hotKey = new HotKey();
        /// <summary>
        /// Column names of the DataTable filled from the query result. ToDataTable looks up each
        /// name as a key in every returned item, so each item must carry all thirteen.
        /// </summary>
        protected string[] indexcolumns = new string[] { "UserCode", "FullName", "unit", "ApplyQty", "DeliveryQty", "DeliveryTotal", "CheckQty", "CheckTotal", "CheckPrice","BackQty", "BackTotal", "OnWayQty", "OnWayTotal" };
        protected string[] detailcolumns = new string[] { "usercode", "fullname", "itemname", "standard", "type", "pkfullname", "pkfullnamein", "baseunit", "qty", "premark", "pid", "poutkid", "pinkid", "baseunitid", "itemid", "iscombined", "ifserial"};
        public PtypeDeliveryStatForm()
        {
            InitializeComponent();

            //注册Esc的键事件
            hotKey.FormObj = this;
            hotKey.InitializeInvoke();
            // Esc closes the form through HotKeyEsc, the same path the Cancel button takes.
            hotKey.RegisterHotKey(Keys.Escape, () => this.HotKeyEsc());

            // The button shows only with the report permission; its click handler also checks a
            // separate export permission.
            btnExport.Visible = Calmebex.PosUI.UIHelper.Limit.LIMIT_POS_TRANS_PTYPE_REPORT;

            Control[] ctks = new Control[]{
                txtEtype,
                txtInktype,
                txtOutktype
            };
            // Only the handler box and the two warehouse boxes get the on-screen keyboard. The
            // product code box has no key filter and takes ordinary typing.
            VkManager.Bind(this, ctks.ToList<Control>(), null);

            txtOutktype.Focus();

            // Column 3 is the requested quantity and is hidden for every user; export also drops
            // it from the data.
            dataGridViewPos1.Columns[3].Visible = false;


            // Columns 5, 7, 8, 10 and 12 hold the delivery, check-in, average check-in price,
            // return and in-transit amounts. They show only with the amount permission, and export
            // removes the same columns from the data when that permission is missing.
            dataGridViewPos1.Columns[5].Visible = Calmebex.PosUI.UIHelper.Limit.LIMIT_POS_TRANS_BILL_SHOWCELL;
            dataGridViewPos1.Columns[7].Visible = Calmebex.PosUI.UIHelper.Limit.LIMIT_POS_TRANS_BILL_SHOWCELL;
            dataGridViewPos1.Columns[8].Visible = Calmebex.PosUI.UIHelper.Limit.LIMIT_POS_TRANS_BILL_SHOWCELL;
            dataGridViewPos1.Columns[10].Visible = Calmebex.PosUI.UIHelper.Limit.LIMIT_POS_TRANS_BILL_SHOWCELL;
            dataGridViewPos1.Columns[12].Visible = Calmebex.PosUI.UIHelper.Limit.LIMIT_POS_TRANS_BILL_SHOWCELL;
            
        }

        private void HotKeyEsc()
        {
            this.btnQuery.Focus();
            base.Close();
        }

        private void txtOutktype_DoubleClick(object sender, EventArgs e)
        {
            KtypeSelector KS = new KtypeSelector(1, true);

            DialogResult Result = KS.ShowDialog();

            if (DialogResult.OK == Result)
            {
                // The selector returns ';'-separated lists with a trailing ';', which is trimmed
                // off. Names go to Text for display; ids go to Tag, which GetDeliveryBillPraram
                // sends as outkid.
                this.txtOutktype.Text = KS.kfullnamelist.ToString().TrimEnd(';');
                this.txtOutktype.Tag = KS.ktypeidlist.ToString().TrimEnd(';');
            }
        }

        private void txtInktype_DoubleClick(object sender, EventArgs e)
        {
            KtypeSelector KS = new KtypeSelector(1, true);

            DialogResult Result = KS.ShowDialog();

            if (DialogResult.OK == Result)
            {
                // Same as the outbound box, except the ids in Tag are sent as inkid.
                this.txtInktype.Text = KS.kfullnamelist.ToString().TrimEnd(';');
                this.txtInktype.Tag = KS.ktypeidlist.ToString().TrimEnd(';');
            }
        }

        private void txtEtype_DoubleClick(object sender, EventArgs e)
        {
            EtypeSelector ES = new EtypeSelector();

            DialogResult Result = ES.ShowDialog();

            if (DialogResult.OK == Result)
            {
                // The chosen row's Fullname is displayed, and its SaleEid is kept in Tag and sent
                // as etypeid.
                this.txtEtype.Text = ES.cellCollection["Fullname"].Value.ToString().TrimEnd(';');
                this.txtEtype.Tag = ES.cellCollection["SaleEid"].Value.ToString().TrimEnd(';');
            }

        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            this.btnQuery.Focus();
            // The button stays disabled while the query runs, and every exit path below enables it
            // again.
            btnQuery.Enabled = false;
            if(txtOutktype.Text==""&&txtInktype.Text==""){
                ExtMessageBox.Show("至少选择一个要货仓库或出库仓库，且必须选为POS当前仓库！ 请确认后重试。");
                btnQuery.Enabled = true;
                // A rejected query also clears rows from any earlier query, so the grid never
                // shows results for other filters. The cast holds because ToDataTable's table is
                // the only DataSource ever assigned.
                if (this.dataGridViewPos1.Rows.Count > 0)
                {
                    DataTable dt = (DataTable)dataGridViewPos1.DataSource;
                    dt.Rows.Clear();
                    dataGridViewPos1.DataSource = dt;
                }

                return;
            }
            // The whole Text is compared. If several warehouses were picked, the Text is something
            // like "A;B" and matches neither name, so at least one box must hold exactly the POS's
            // own warehouse.
            if (txtOutktype.Text != PosBLL.PosConfigInfo.KFullName && txtInktype.Text != PosBLL.PosConfigInfo.KFullName)
            {
                ExtMessageBox.Show("至少选择一个要货仓库或出库仓库，且必须选为POS当前仓库！ 请确认后重试。");
                btnQuery.Enabled = true;
                if (this.dataGridViewPos1.Rows.Count > 0)
                {
                    DataTable dt = (DataTable)dataGridViewPos1.DataSource;
                    dt.Rows.Clear();
                    dataGridViewPos1.DataSource = dt;
                }

                return;
            }
            // A false Status covers both no internet connection and a failed request.
            var result = doInvokeService(String.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosTransferGoodsService.ajax/GetDeliveryList", MasterFormManager.ServiceUrl), GetDeliveryBillPraram());
            if (!result.Status)
            {
                ExtMessageBox.Show("联网失败！");
            }
            else
            {
                // Old rows are cleared before the result is checked, so an empty answer leaves an
                // empty grid rather than stale data.
                if (this.dataGridViewPos1.Rows.Count > 0)
                {
                    DataTable dt = (DataTable)dataGridViewPos1.DataSource;
                    dt.Rows.Clear();
                    dataGridViewPos1.DataSource = dt;
                }
                // An empty string or "[]" means no products matched, and the grid stays empty.
                if (result.Value == null || String.IsNullOrEmpty(result.Value) || result.Value == "[]") { btnQuery.Enabled = true; return; }
                DataTable table = ToDataTable(result.Value, indexcolumns);
                dataGridViewPos1.DataSource = table;
            }
            btnQuery.Enabled = true;
        }

        /// <summary>
        /// Builds a DataTable of string columns from a JSON array of objects. If columns are given
        /// they define the table; if columns is null, the keys of the first item become the
        /// columns. An item with no keys stops reading and returns the rows added so far. Any parse
        /// or lookup failure is shown in a message box and the partly filled table is still
        /// returned; for example, a key missing from the third item leaves two rows.
        /// </summary>
        public DataTable ToDataTable(string json, string[] columns)
        {
            DataTable dataTable = new DataTable();
            if (columns != null)
            {
                foreach (var col in columns)
                {
                    dataTable.Columns.Add(col);
                }
            }
            IList<Dictionary<string, object>> result;
            try
            {
                result = JsonUtils<IList<Dictionary<string, object>>>.FromJson(json);

                if (result.Count > 0)
                {
                    foreach (var item in result)
                    {
                        if (item.Keys.Count == 0)
                        {
                            return dataTable;
                        }
                        if (dataTable.Columns.Count == 0)
                        {
                            foreach (string key in item.Keys)
                            {
                                dataTable.Columns.Add(key);
                            }
                        }
                        var row = dataTable.NewRow();
                        foreach (DataColumn col in dataTable.Columns)
                        {
                            // The Dictionary lookup needs each column name as an exact key, so a
                            // name that differs in case throws and ends the fill.
                            row[col.ColumnName] = item[col.ColumnName];
                        }
                        dataTable.Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                ExtMessageBox.Show(ex.Message);

            }
            return dataTable;


        }

        /// <summary>
        /// 获取门店配送单查询参数
        /// </summary>
        /// <returns></returns>
        private JsonData GetDeliveryBillPraram()
        {

            string queryparamjson = string.Empty;

            JsonData paramData = new JsonData();

            Dictionary<string, object> queryParamDic = new Dictionary<string, object>();
            queryParamDic.Add("ptypeid", txtPtype.Text==null?"00000":txtPtype.Text);
            queryParamDic.Add("startdate", dateTimePicker1.Value.Date.ToShortDateString());
            // The end date is moved one day later so the range covers the whole last chosen day;
            // picking the 5th through the 7th sends the 5th and the 8th. Both dates use the
            // current culture's short date format.
            queryParamDic.Add("enddate", dateTimePicker2.Value.Date.AddDays(1).ToShortDateString());
            // A box with no selection sends an empty string instead of null.
            queryParamDic.Add("etypeid", txtEtype.Tag==null?"":txtEtype.Tag);   
            queryParamDic.Add("outkid", txtOutktype.Tag==null?"":txtOutktype.Tag); 
            queryParamDic.Add("inkid", txtInktype.Tag==null?"": txtInktype.Tag);
            queryParamDic.Add("sid", PosConfigInfo.SID); 

            // The filters travel as a JSON string nested under queryparamjson, next to the
            // database name and the user's EID.
            paramData["queryparamjson"] = JsonUtils<System.Collections.Generic.Dictionary<string, object>>.ToJson(queryParamDic);
            paramData["database"] = MasterFormManager.DataBase;
            paramData["eid"] = UserInfo.EID;
            return paramData;
        }

        /// <summary>
        /// 导出EXCEL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (!Calmebex.PosUI.UIHelper.Limit.LIMIT_POS_TRANS_GETCHECK_QUERY_EXPORT)
            {
                Calmebex.MessageBoxForm.ExtMessageBox.Show("没有该操作的权限", "系统提示");
                return;
            }

            if (this.dataGridViewPos1.Rows.Count > 0)
            {
                DataTable dt = (DataTable)dataGridViewPos1.DataSource;
                // Columns are removed from the bound table itself, so the grid keeps the reduced
                // set until the next query builds a new table. Without the amount permission, the
                // exported file then leaves out the amount and price columns hidden in the grid.
                if (dt.Columns.Contains("ApplyQty")) dt.Columns.Remove("ApplyQty");
                if (!Calmebex.PosUI.UIHelper.Limit.LIMIT_POS_TRANS_BILL_SHOWCELL)
                {
                    if (dt.Columns.Contains("DeliveryTotal")) dt.Columns.Remove("DeliveryTotal");
                    if (dt.Columns.Contains("CheckTotal")) dt.Columns.Remove("CheckTotal");
                    if (dt.Columns.Contains("CheckPrice")) dt.Columns.Remove("CheckPrice");
                    if (dt.Columns.Contains("BackTotal")) dt.Columns.Remove("BackTotal");
                    if (dt.Columns.Contains("OnWayTotal")) dt.Columns.Remove("OnWayTotal");
                }
                dataGridViewPos1.DataSource = null; //Mono 不随数据表删列重新绑定：先解绑再绑定
                dataGridViewPos1.DataSource = dt;
            }
            // SaveAs takes an array of grids, and export proceeds if any of them has rows.
            DataGridView[] dgvs = new DataGridView[] { dataGridViewPos1 };


            bool hasData = false;

            foreach (DataGridView dgv in dgvs)
            {
                if (dgv.Rows.Count != 0)
                {
                    hasData = true;
                    break;
                }
            }

            if (hasData)
                Calmebex.PosUI.UIHelper.ExcelHelper.SaveAs(dgvs);
            else
                Calmebex.MessageBoxForm.ExtMessageBox.Show("没有需要导出的POS数据！", "系统提醒", MessageBoxButtons.OK, MessageBoxIcon.Warning);


        }

        private HttpRequestResult<string, string> doInvokeService(string Address, JsonData MethodParams)
        {
            // The result starts as failed with no value and is returned unchanged when there is no
            // internet connection, so callers see the same false Status as for a failed request.
            HttpRequestResult<string, string> result = default(HttpRequestResult<string, string>);
            result.Status = false;
            result.Value = null;

            if (!RetailUIUtils.CheckConnectInternet())
            {
                return result;
            }

            result = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
            {
                Address = Address,
                MethodParams = MethodParams,
                Timeout = 30 * 1000
            });

            return result;
        }

        private void txtOutktype_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (13) opens the selector and Backspace (8) passes through. Every other key is
            // swallowed, so the text comes only from the selector or is deleted.
            if (e.KeyChar == 13)
            {
                txtOutktype_DoubleClick(sender, e);
            }
            else if (e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void txtInktype_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                txtInktype_DoubleClick(sender, e);
            }
            else if (e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void txtEtype_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                txtEtype_DoubleClick(sender, e);
            }
            else if (e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }



        private void DeliveryApplyForm_Load(object sender, EventArgs e)
        {
        }

        private void txtOutktype_TextChanged(object sender, EventArgs e)
        {
            // Emptying the box also clears the ids so the query sends an empty outkid. Partly
            // deleted text keeps the old Tag until the box is fully empty.
            if (txtOutktype.Text == "") txtOutktype.Tag = "";
        }

        private void txtInktype_TextChanged(object sender, EventArgs e)
        {
            // Same rule for the requesting warehouse: an empty box sends an empty inkid.
            if (txtInktype.Text == "") txtInktype.Tag = "";
        }

        private void txtEtype_TextChanged(object sender, EventArgs e)
        {
            if (txtEtype.Text == "") txtEtype.Tag = "";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel uses the Esc close path, so both move focus to the query button before
            // closing.
            this.btnCancel.Focus();
            HotKeyEsc();
        }

        private void txtEtype_TextChanged_1(object sender, EventArgs e)
        {
            // This is the handler box's wired TextChanged handler; emptying the box sends an empty
            // etypeid.
            if (txtEtype.Text == "") txtEtype.Tag = "";
        }

    }
}
