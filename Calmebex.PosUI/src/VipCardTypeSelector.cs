/*
 * Lets the user pick a membership card type from a list fetched from the server when the form
 * loads. The server's JSON rows are copied into a DataTable of strings whose columns match the
 * grid's predefined columns. Confirming by button, Enter or double-click copies the current row's
 * cells into the public selected fields and closes with OK. Those fields are filled only on OK; on
 * cancel they keep their default values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using LitJson;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 会员卡类型选择（办卡时用），类型取自服务器
    /// </summary>
    public class VipCardTypeSelector : SkinForm
    {
        private DataGridViewPos dgvType;
        private ButtonPos btnOk;
        private ButtonPos btnCancel;

        /// <summary>
        /// 服务器返回的列，也是表格的列
        /// </summary>
        private static readonly string[] columns = { "vipcardtypeid", "vipcardtypename", "discounttype", "cardtypediscount", "ifjf", "givecent", "validtype", "validate" };
        private static readonly string[] headers = { "类型ID", "卡类型", "折扣类型", "卡类型折扣", "参与积分", "赠送积分", "有效期类型", "有效期" };

        public string selectedvipcardtypeid;
        public string selectedvipcardtypename;

        /// <summary>
        /// 折扣类型 0~10，与办卡界面折扣类型下拉的行号一致
        /// </summary>
        public int selecteddiscounttype;
        public string selectedcardtypediscount;
        public string selectedifjf;
        public string selectgivecent;

        /// <summary>
        /// 有效期类型：0 年，1 月，2 日
        /// </summary>
        public string selectedvalidtype;
        public string selectvalidate;

        public VipCardTypeSelector()
        {
            InitializeComponent();
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            this.Load += delegate { LoadVipCardType(); };
        }

        /// <summary>
        /// 从服务器取会员卡类型
        /// </summary>
        private void LoadVipCardType()
        {
            // With no connection, or a reply that is empty or the literal "null", the grid stays
            // empty and no message is shown; only a failed request shows an error.
            if (!RetailUIUtils.CheckConnectInternet()) return;
            JsonData jd = new JsonData();
            jd["database"] = MasterFormManager.DataBase;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
            {
                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosVipPriceService.ajax/GetVipCardTypeList", MasterFormManager.ServiceUrl),
                MethodParams = jd,
                Timeout = 30000
            });
            if (!result.Status)
            {
                ExtMessageBox.Show("联网失败！");
                return;
            }
            if (string.IsNullOrEmpty(result.Value) || result.Value == "null")
                return;

            DataTable dt = new DataTable();
            foreach (string col in columns)
                dt.Columns.Add(col);
            foreach (Dictionary<string, object> item in JsonUtils<List<Dictionary<string, object>>>.FromJson(result.Value))
            {
                DataRow row = dt.NewRow();
                foreach (string col in columns)
                    row[col] = item.ContainsKey(col) && item[col] != null ? item[col].ToString() : "";
                dt.Rows.Add(row);
            }
            dgvType.DataSource = dt;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the list is empty, so OK does nothing in that case.
            if (dgvType.CurrentRow == null)
                return;
            DataGridViewRow row = dgvType.CurrentRow;
            selectedvipcardtypeid = Convert.ToString(row.Cells["vipcardtypeid"].Value);
            selectedvipcardtypename = Convert.ToString(row.Cells["vipcardtypename"].Value);
            // TryParse leaves 0 when it fails, so a blank or non-numeric discount type becomes 0.
            int.TryParse(Convert.ToString(row.Cells["discounttype"].Value), out selecteddiscounttype);
            selectedcardtypediscount = Convert.ToString(row.Cells["cardtypediscount"].Value);
            selectedifjf = Convert.ToString(row.Cells["ifjf"].Value);
            selectgivecent = Convert.ToString(row.Cells["givecent"].Value);
            selectedvalidtype = Convert.ToString(row.Cells["validtype"].Value);
            selectvalidate = Convert.ToString(row.Cells["validate"].Value);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void VipCardTypeSelector_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marking Enter as handled keeps the grid from acting on the key as well.
                e.Handled = true;
                btnOk_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(sender, e);
        }

        /// <summary>
        /// Builds one grid column per columns/headers pair and hides the ID, discount type, points
        /// flag and validity type. AutoGenerateColumns is off, so the DataTable binds only through
        /// DataPropertyName. Double-clicking a data row confirms it, while header double-clicks
        /// (RowIndex -1) are skipped.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvType = new DataGridViewPos();
            this.btnOk = new ButtonPos();
            this.btnCancel = new ButtonPos();
            ((System.ComponentModel.ISupportInitialize)this.dgvType).BeginInit();
            this.SuspendLayout();
            // 
            // dgvType
            // 
            this.dgvType.AllowUserToAddRows = false;
            this.dgvType.AllowUserToDeleteRows = false;
            this.dgvType.AutoGenerateColumns = false;
            this.dgvType.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgvType.Location = new System.Drawing.Point(6, 34);
            this.dgvType.MultiSelect = false;
            this.dgvType.Name = "dgvType";
            this.dgvType.ReadOnly = true;
            this.dgvType.RowHeadersVisible = false;
            this.dgvType.RowTemplate.Height = 35;
            this.dgvType.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvType.Size = new System.Drawing.Size(588, 300);
            this.dgvType.TabIndex = 0;
            for (int i = 0; i < columns.Length; i++)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = columns[i];
                col.Name = columns[i];
                col.HeaderText = headers[i];
                // 只显示卡类型、卡类型折扣、赠送积分、有效期
                col.Visible = i == 1 || i == 3 || i == 5 || i == 7;
                this.dgvType.Columns.Add(col);
            }
            this.dgvType.CellDoubleClick += delegate(object s, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) btnOk_Click(s, e); };
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(350, 345);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 40);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确  定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(475, 345);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 40);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取  消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // VipCardTypeSelector
            // 
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.dgvType);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.Name = "VipCardTypeSelector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "会员卡类型选择";
            this.KeyDown += new KeyEventHandler(this.VipCardTypeSelector_KeyDown);
            ((System.ComponentModel.ISupportInitialize)this.dgvType).EndInit();
            this.ResumeLayout(false);
        }
    }
}
