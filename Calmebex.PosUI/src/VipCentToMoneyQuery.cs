/*
 * Queries points-to-stored-value bills from the server for a date range and an optional card code,
 * and lists them read-only. Each query sends the database, this POS's ID, both dates as yyyy-MM-dd
 * and the trimmed card code, then rebuilds the grid's DataTable from the JSON reply. The form is
 * closed directly rather than returning a DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.Touch.VKeyBoard;
using LitJson;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 积分转储值查询：按日期和卡号查服务器上本POS的积分转储值单
    /// </summary>
    public class VipCentToMoneyQuery : SkinForm
    {
        private LabelPos labelPos1;
        private DateTimePickerPos startdate;
        private LabelPos labelPos2;
        private DateTimePickerPos enddate;
        private LabelPos labelPos3;
        private TextBoxPos txtVipCardCode;
        private ButtonPos btnQuery;
        private ButtonPos btnCancel;
        private DataGridViewPos dgvBills;

        /// <summary>
        /// 积分转储值单的字段（与 VipCentToMoney 保存的单据一致），也是表格的列
        /// </summary>
        private static readonly string[] columns = { "billcode", "billdate", "vipcardcode", "bname", "beforeyecent", "changecent", "afteryecent", "beforeczmoney", "changemoney", "afterczmoney", "efullname", "comment" };
        /// <summary>
        /// Headers line up index by index with columns, and InitializeComponent builds one grid
        /// column per pair.
        /// </summary>
        private static readonly string[] headers = { "单据编号", "单据日期", "会员卡号", "持卡人", "此前积分", "兑换积分", "兑换后积分", "此前储值", "兑换储值", "兑换后储值", "操作员", "摘要" };

        public VipCentToMoneyQuery()
        {
            InitializeComponent();
            UIHelper.UICtrl.InitOkCancelClickedBg(btnQuery, btnCancel);
            // Only the card box is bound to the on-screen keyboard; the date pickers are not.
            VkManager.Bind(this, new List<Control> { txtVipCardCode }, txtVipCardCode);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            if (!RetailUIUtils.CheckConnectInternet()) return;
            JsonData jd = new JsonData();
            jd["database"] = MasterFormManager.DataBase;
            jd["posid"] = PosConfigInfo.ID;
            jd["startdate"] = startdate.Value.ToString("yyyy-MM-dd");
            jd["enddate"] = enddate.Value.ToString("yyyy-MM-dd");
            // An empty card code is still sent, as an empty string.
            jd["vipcardcode"] = txtVipCardCode.Text.Trim();
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosVipPriceService.ajax/GetVipCentToMoneyList", MasterFormManager.ServiceUrl),
                MethodParams = jd,
                Timeout = 30000
            });
            if (!result.Status)
            {
                ExtMessageBox.Show("联网失败！");
                return;
            }
            // The table is rebuilt on every successful query, so a reply that is empty or the
            // literal "null" clears earlier results instead of leaving them on screen.
            DataTable dt = new DataTable();
            foreach (string col in columns)
                dt.Columns.Add(col);
            if (!string.IsNullOrEmpty(result.Value) && result.Value != "null")
            {
                foreach (Dictionary<string, object> item in JsonUtils<List<Dictionary<string, object>>>.FromJson(result.Value))
                {
                    DataRow row = dt.NewRow();
                    foreach (string col in columns)
                        row[col] = item.ContainsKey(col) && item[col] != null ? item[col].ToString() : "";
                    dt.Rows.Add(row);
                }
            }
            dgvBills.DataSource = dt;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// KeyPreview lets Enter rerun the query from any control, including the card box.
        /// </summary>
        private void VipCentToMoneyQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
            else if (e.KeyCode == Keys.Enter)
                btnQuery_Click(sender, e);
        }

        /// <summary>
        /// All labels and the card box share one 12pt font; grid columns are added in columns order
        /// with AutoGenerateColumns off.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPos1 = new LabelPos();
            this.startdate = new DateTimePickerPos();
            this.labelPos2 = new LabelPos();
            this.enddate = new DateTimePickerPos();
            this.labelPos3 = new LabelPos();
            this.txtVipCardCode = new TextBoxPos();
            this.btnQuery = new ButtonPos();
            this.btnCancel = new ButtonPos();
            this.dgvBills = new DataGridViewPos();
            ((System.ComponentModel.ISupportInitialize)this.dgvBills).BeginInit();
            this.SuspendLayout();
            System.Drawing.Font font = new System.Drawing.Font("宋体", 12F);
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = font;
            this.labelPos1.Location = new System.Drawing.Point(15, 45);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Text = "查询日期";
            // 
            // startdate
            // 
            this.startdate.CustomFormat = "yyyy-MM-dd";
            this.startdate.Format = DateTimePickerFormat.Custom;
            this.startdate.Location = new System.Drawing.Point(95, 42);
            this.startdate.Name = "startdate";
            this.startdate.Size = new System.Drawing.Size(120, 21);
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Font = font;
            this.labelPos2.Location = new System.Drawing.Point(222, 45);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Text = "至";
            // 
            // enddate
            // 
            this.enddate.CustomFormat = "yyyy-MM-dd";
            this.enddate.Format = DateTimePickerFormat.Custom;
            this.enddate.Location = new System.Drawing.Point(250, 42);
            this.enddate.Name = "enddate";
            this.enddate.Size = new System.Drawing.Size(120, 21);
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Font = font;
            this.labelPos3.Location = new System.Drawing.Point(385, 45);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Text = "会员卡号";
            // 
            // txtVipCardCode
            // 
            this.txtVipCardCode.Font = font;
            this.txtVipCardCode.Location = new System.Drawing.Point(465, 40);
            this.txtVipCardCode.Name = "txtVipCardCode";
            this.txtVipCardCode.Size = new System.Drawing.Size(140, 26);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(620, 35);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(90, 36);
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(720, 35);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // dgvBills
            // 
            this.dgvBills.AllowUserToAddRows = false;
            this.dgvBills.AllowUserToDeleteRows = false;
            this.dgvBills.AutoGenerateColumns = false;
            this.dgvBills.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgvBills.Location = new System.Drawing.Point(10, 80);
            this.dgvBills.Name = "dgvBills";
            this.dgvBills.ReadOnly = true;
            this.dgvBills.RowHeadersVisible = false;
            this.dgvBills.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvBills.Size = new System.Drawing.Size(800, 420);
            for (int i = 0; i < columns.Length; i++)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = columns[i];
                col.Name = columns[i];
                col.HeaderText = headers[i];
                this.dgvBills.Columns.Add(col);
            }
            // 
            // VipCentToMoneyQuery
            // 
            this.ClientSize = new System.Drawing.Size(820, 510);
            this.Controls.AddRange(new Control[] { this.labelPos1, this.startdate, this.labelPos2, this.enddate, this.labelPos3, this.txtVipCardCode,
                this.btnQuery, this.btnCancel, this.dgvBills });
            this.KeyPreview = true;
            this.Name = "VipCentToMoneyQuery";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "积分转储值查询";
            this.KeyDown += new KeyEventHandler(this.VipCentToMoneyQuery_KeyDown);
            ((System.ComponentModel.ISupportInitialize)this.dgvBills).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
