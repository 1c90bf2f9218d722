/*
 * Queries a remote coupon report service and shows the result in a read-only grid that can be
 * exported to Excel. Query clicks build a request from the date range, coupon type index and
 * coupon code in GetQueryPraram, send it through doInvokeService, and turn the returned JSON array
 * into a DataTable with ToDataTable, which becomes the grid's data source. Esc and the cancel
 * button both close the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosBLL;

using Calmebex.PosModel;
using Calmebex.PosModel.Coupon;
using LitJson;
using Calmebex.PosUI.UIHelper;
using Calmebex.AppUtils;
using Calmebex.MessageBoxForm;
using Calmebex.PosUI.Touch.VKeyBoard;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 优惠券报表查询。
    /// </summary>
    public partial class CouponReportQuery : Calmebex.PosSkin.SkinForm
    {
        protected HotKey hotKey = new HotKey();
        /// <summary>
        /// ToDataTable only checks this for null, so the table schema comes from the grid's column
        /// names, not from these strings.
        /// </summary>
        string[] columns = new string[] { 
                                            "coupontype","couponusercode","couponvalue","createdate","backdate","invaliddate","remark"
                                        };
        public CouponReportQuery()
        {
            InitializeComponent();
            // Starts on index 0, the first item in the designer list ("全部"), so a query before any
            // choice sends type 0.
            coupontype.SelectedIndex = 0;
            hotKey.FormObj = this;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Escape, new HotKeyMethod(() => HotKeyEsc()));
            //绑定虚拟键盘
            VkManager.Bind(this, new List<Control> { txtCouponCode, startdate, enddate }, txtCouponCode);
        }
        /// <summary>
        /// 热键Esc会触发，关闭窗体
        /// </summary>
        private void HotKeyEsc()
        {
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Goes through HotKeyEsc so this closes the form the same way the Esc hotkey does.
            HotKeyEsc();
        }
        /// <summary>
        /// 查询优惠券报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            var result = this.doInvokeService(MasterFormManager.ServiceUrl + "GalbeniaServer/GalbeniaServer.Pos.CouponReportQueryService.ajax/GetCouponInfo", GetQueryPraram());
            if (!result.Status)
            {
                ExtMessageBox.Show("联网失败！");
                return;
            }
            // A "null", empty or "[]" reply clears the rows of the table already bound, keeping
            // its columns. The cast holds because this form only ever assigns a DataTable as the
            // grid's source.
            if (result.Value == "null" || string.IsNullOrEmpty(result.Value) || result.Value == "[]")
            {
                if (this.CouponReport.DataSource != null)
                    ((DataTable)CouponReport.DataSource).Rows.Clear();
                return;
            }

            DataTable dt = ToDataTable(result.Value);
            this.CouponReport.DataSource = dt;
        }

        #region Datable和Json转换
        /// <summary>
        /// Builds a table whose columns are the grid column Names (couponusercode, BILLCODE, …,
        /// remark), so each JSON object must carry those exact keys. The keys of the first object
        /// are used as columns only when the grid has no columns.
        /// </summary>
        public DataTable ToDataTable(string json)
        {
            DataTable dataTable = new DataTable();
            if (this.columns != null)
            {
                foreach (DataGridViewTextBoxColumn dc in this.CouponReport.Columns)
                {
                    dataTable.Columns.Add(dc.Name);
                }
            }
            try
            {
                IList<Dictionary<string, object>> list = JsonUtils<IList<Dictionary<string, object>>>.FromJson(json);
                if (list.Count > 0)
                {
                    foreach (Dictionary<string, object> objs in list)
                    {
                        // An empty object stops the conversion, and any objects after it are
                        // dropped.
                        if (objs.Keys.Count == 0)
                        {
                            return dataTable;
                        }
                        if (dataTable.Columns.Count == 0)
                        {
                            foreach (string key in objs.Keys)
                            {
                                dataTable.Columns.Add(key);
                            }
                        }

                        DataRow row = dataTable.NewRow();
                        foreach (DataColumn column in dataTable.Columns)
                        {
                            // CouponValue is the only field passed through DigitUtils.ToTotal
                            // before it is stored. Every other field is copied as it is.
                            if (column.ColumnName == "CouponValue")
                            {
                                row[column.ColumnName] = DigitUtils.ToTotal(objs[column.ColumnName]);
                            }
                            else
                                row[column.ColumnName] = objs[column.ColumnName];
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
        /// Fills a table the caller supplies, using that table's columns as the keys to look up. It
        /// applies no CouponValue formatting.
        /// </summary>
        public DataTable ToDataTable(string json, DataTable dataTable)
        {
            try
            {
                IList<Dictionary<string, object>> list = JsonUtils<IList<Dictionary<string, object>>>.FromJson(json);
                if (list.Count > 0)
                {
                    foreach (Dictionary<string, object> objs in list)
                    {
                        if (objs.Keys.Count == 0)
                        {
                            return dataTable;
                        }
                        DataRow row = dataTable.NewRow();
                        foreach (DataColumn column in dataTable.Columns)
                        {
                            row[column.ColumnName] = objs[column.ColumnName];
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
        #endregion

        /// <summary>
        /// Without an internet connection, this returns the starting result with a null Value and
        /// makes no request. Otherwise it sends the call with a 30000 ms timeout.
        /// </summary>
        private HttpRequestResult<string, string> doInvokeService(string Address, JsonData MethodParams)
        {
            HttpRequestResult<string, string> result = new HttpRequestResult<string, string> { Value = null };
            if (!RetailUIUtils.CheckConnectInternet()) return result;
            result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = Address,
                MethodParams = MethodParams,
                Timeout = 30000
            });
            return result;
        }
        /// <summary>
        /// 获取查询参数
        /// </summary>
        private JsonData GetQueryPraram()
        {
            CouponReportQueryEntity Praram = new CouponReportQueryEntity();
            Praram.startdate = startdate.Value.Date.ToShortDateString();
            Praram.enddate = enddate.Value.Date.ToShortDateString();
            Praram.coupontype = coupontype.SelectedIndex;
            Praram.couponusercode = txtCouponCode.Text;

            // The request body has three fields. queryparamjson holds the filter dictionary
            // serialised as a JSON string inside the JsonData, and database and eid are sent next
            // to it.
            JsonData jsondata = new JsonData();

            var dic = new Dictionary<string, object>();
            // The dates are formatted with the current culture's short date pattern, so the server
            // receives them in the machine's locale format.
            dic.Add("startdate", startdate.Value.Date.ToShortDateString());
            dic.Add("enddate", enddate.Value.Date.ToShortDateString());
            // This sends the combo's position, not its text: 0 to 3 in the order of the designer's
            // item list.
            dic.Add("coupontype", coupontype.SelectedIndex);
            dic.Add("couponusercode", txtCouponCode.Text);
            dic.Add("posid", PosConfigInfo.ID);
            jsondata["queryparamjson"] = JsonUtils<Dictionary<string, object>>.ToJson(dic);
            jsondata["database"] = MasterFormManager.DataBase;
            jsondata["eid"] = UserInfo.EID;
            return jsondata;
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnexport_Click(object sender, EventArgs e)
        {
            DataGridView[] dgvArray = new DataGridView[] 
            { 
                CouponReport 
            };

            bool isSaveExcel = false;
            foreach (DataGridView item in dgvArray)
            {
                // The grid disallows user-added rows, so a Count above zero means real data rows
                // are present rather than the blank new-row line.
                if (item.Rows.Count > 0)
                {
                    isSaveExcel = true;
                    break;
                }
            }

            if (isSaveExcel)
                ExcelHelper.SaveAs(dgvArray);
            else
                ExtMessageBox.Show("没有需要导出的POS数据！", "系统提醒", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void btncancel_Click_1(object sender, EventArgs e)
        {
            Close();
        }
    }
}
