/*
 * Shows a dialog where the user picks one or more stores from a list fetched from the Pos service.
 * On load it posts the current database name to the service and binds the returned list to a grid
 * of checkbox rows. Confirming joins the checked rows' posid and fullname values into the
 * selectedposid and selectedfullname strings and sets DialogResult to OK, so callers should read
 * those properties only after an OK result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Calmebex.PosModel.Vip;
using Calmebex.PosSkin;
using LitJson;
using Calmebex.PosBLL;
using Calmebex.AppUtils;
using Calmebex.PosUI;
using Calmebex.PosModel;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI.Vip
{
    /// <summary>
    /// 选择适用门店
    /// </summary>
    public class ApplicableStoreSelector : SkinForm
    {
        private Panel panel2;
        private Label label1;
        private Button btnOk;
        private Button btnCancel;
        /// <summary>
        /// Columns are fixed in InitializeComponent and bound to list items through
        /// DataPropertyName, so a new column needs a matching property on VipApplicableStore.
        /// </summary>
        internal ZalneVio.Controls.DataGridViewPos applicableDataGridView;
        private DataGridViewCheckBoxColumn posckid;
        private DataGridViewTextBoxColumn posid;
        private DataGridViewTextBoxColumn usercode;
        private DataGridViewTextBoxColumn fullname;
        private DataGridViewTextBoxColumn ktypeid;
        private DataGridViewTextBoxColumn kusercode;
        private DataGridViewTextBoxColumn kfullname;
        /// <summary>
        /// Back selectedposid and selectedfullname; both stay null until a confirm with at least
        /// one checked row.
        /// </summary>
        private string ts;
        private string tt;

        public RetailForm Retail = null;

        private IContainer components = null;

        public ApplicableStoreSelector()
        {
            InitializeComponent();
            // Without this the grid would also generate columns for every property of the bound
            // items.
            applicableDataGridView.AutoGenerateColumns = false;
        }

        /// <summary>
        /// 取消，关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public string selectedposid
        {
            get { return ts; }
            set { ts = value; }
        }

        public string selectedfullname
        {
            get { return tt; }
            set { tt = value; }
        }

        /// <summary>
        /// Shared by the button and the Enter key, so it must not use sender or e.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (applicableDataGridView.Rows.Count == 0)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();

            for (int index = 0; index < applicableDataGridView.Rows.Count; index++)
            {
                DataGridViewRow dgvRow = applicableDataGridView.Rows[index];

                var checkCell = (DataGridViewCheckBoxCell)dgvRow.Cells["posckid"];

                // EditedFormattedValue includes a tick still in edit mode, which EditOnEnter makes
                // likely for the last clicked cell.
                if (Convert.ToBoolean(checkCell.EditedFormattedValue))
                {
                    sb.Append(dgvRow.Cells["posid"].Value + ";");
                    sb1.Append(dgvRow.Cells["fullname"].Value + ";");
                }
            }

            // With nothing checked the dialog stays open and both properties keep their previous
            // values.
            if (sb.Length <= 0)
            {
                ExtMessageBox.Show("请先选择门店信息！");
            }
            else
            {
                // Checked rows with posid 3 and 7 give "3;;7;" trimmed to "3;7"; names are joined
                // in the same row order, so the two lists match by position.
                selectedposid = sb.Length > 0 ? sb.ToString().TrimEnd(';') : "";
                selectedfullname = sb1.Length > 0 ? sb1.ToString().TrimEnd(';') : "";
                this.DialogResult = DialogResult.OK;
            }
        }

        private void ApplicableStoreSelector_Load(object sender, EventArgs e)
        {
            if (!RetailUIUtils.CheckConnectInternet())
            {
                return;
            }

            // The service receives only the database name as its request parameters.
            JsonData jd = new JsonData();
            jd["database"] = MasterFormManager.DataBase;

            // Waits up to 30000 ms.
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
            {
                Address = String.Format("{0}GalbeniaServer/GalbeniaServer.Pos.VipApplicableStore.ajax/GetApplicableStoreList", MasterFormManager.ServiceUrl),
                MethodParams = jd,
                Timeout = 30000
            });

            if (!result.Status)
            {
                ExtMessageBox.Show("联网失败！");
                return;
            }

            // An empty reply leaves the grid without rows, so OK then does nothing.
            if (String.IsNullOrEmpty(result.Value))
            {
                return;
            }

            List<VipApplicableStore> list = JsonUtils<List<VipApplicableStore>>.FromJson(result.Value);

            applicableDataGridView.DataSource = list;
        }

        /// <summary>
        /// KeyPreview is set, so these keys reach the form even while the grid has focus.
        /// </summary>
        private void ApplicableStoreSelector_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (e.KeyCode == Keys.Enter)
            {
                btnOk_Click(null, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The posckid column maps checked and unchecked to the strings "True" and "False", which
        /// Convert.ToBoolean in btnOk_Click turns back into bool.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ApplicableStoreSelector));
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.applicableDataGridView = new ZalneVio.Controls.DataGridViewPos();
            this.posckid = new DataGridViewCheckBoxColumn();
            this.posid = new DataGridViewTextBoxColumn();
            this.usercode = new DataGridViewTextBoxColumn();
            this.fullname = new DataGridViewTextBoxColumn();
            this.ktypeid = new DataGridViewTextBoxColumn();
            this.kusercode = new DataGridViewTextBoxColumn();
            this.kfullname = new DataGridViewTextBoxColumn();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.applicableDataGridView).BeginInit();
            this.SuspendLayout();
            //
            // panel2
            //
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new Point(6, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(790, 44);
            this.panel2.TabIndex = 21;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 18F, FontStyle.Bold);
            this.label1.Location = new Point(288, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(160, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择适用门店";
            //
            // btnOk
            //
            this.btnOk.BackColor = Color.Transparent;
            this.btnOk.BackgroundImage = Properties.Resources.button_23b659;
            this.btnOk.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnOk.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.Font = new Font("宋体", 18F);
            this.btnOk.Location = new Point(619, 361);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(150, 45);
            this.btnOk.TabIndex = 19;
            this.btnOk.Text = "确 定";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            //
            // btnCancel
            //
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.BackgroundImage = Properties.Resources.button_b3b3b3;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("宋体", 18F);
            this.btnCancel.Location = new Point(429, 361);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(135, 45);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            //
            // applicableDataGridView
            //
            this.applicableDataGridView.AllowUserToAddRows = false;
            this.applicableDataGridView.AllowUserToDeleteRows = false;
            this.applicableDataGridView.AllowUserToOrderColumns = true;
            this.applicableDataGridView.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = Color.FromArgb(235, 235, 235);
            this.applicableDataGridView.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.applicableDataGridView.BackgroundColor = SystemColors.ControlLightLight;
            this.applicableDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.applicableDataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = Color.FromArgb(153, 153, 153);
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = Color.White;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.applicableDataGridView.ColumnHeadersDefaultCellStyle = headerStyle;
            this.applicableDataGridView.ColumnHeadersHeight = 30;
            this.applicableDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.applicableDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.posckid,
            this.posid,
            this.usercode,
            this.fullname,
            this.ktypeid,
            this.kusercode,
            this.kfullname});
            defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = Color.WhiteSmoke;
            defaultStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            defaultStyle.ForeColor = Color.FromArgb(1, 1, 1);
            defaultStyle.SelectionBackColor = Color.FromArgb(230, 230, 230);
            defaultStyle.SelectionForeColor = Color.FromArgb(1, 1, 1);
            defaultStyle.WrapMode = DataGridViewTriState.False;
            this.applicableDataGridView.DefaultCellStyle = defaultStyle;
            this.applicableDataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            this.applicableDataGridView.EnableHeadersVisualStyles = false;
            this.applicableDataGridView.IsSumColumns = false;
            this.applicableDataGridView.Location = new Point(6, 51);
            this.applicableDataGridView.MouseOverHighColor = Color.LightSkyBlue;
            this.applicableDataGridView.Name = "applicableDataGridView";
            this.applicableDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.applicableDataGridView.RowHeadersVisible = false;
            this.applicableDataGridView.RowHeadersWidth = 35;
            this.applicableDataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.applicableDataGridView.RowsDefaultCellStyle = rowsStyle;
            this.applicableDataGridView.RowTemplate.Height = 35;
            this.applicableDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.applicableDataGridView.Size = new Size(786, 304);
            this.applicableDataGridView.SumColumnName = null;
            this.applicableDataGridView.SumControlName = null;
            this.applicableDataGridView.SummaryColumnsList = ((List<string>)(resources.GetObject("applicableDataGridView.SummaryColumnsList")));
            this.applicableDataGridView.TabIndex = 1;
            //
            // posckid
            //
            this.posckid.DataPropertyName = "posckid";
            this.posckid.FalseValue = "False";
            this.posckid.HeaderText = "选 择";
            this.posckid.Name = "posckid";
            this.posckid.Resizable = DataGridViewTriState.True;
            this.posckid.TrueValue = "True";
            //
            // posid
            //
            this.posid.DataPropertyName = "posid";
            this.posid.HeaderText = "PosID";
            this.posid.Name = "posid";
            this.posid.ReadOnly = true;
            this.posid.Visible = false;
            //
            // usercode
            //
            this.usercode.DataPropertyName = "usercode";
            this.usercode.HeaderText = "POS编号";
            this.usercode.Name = "usercode";
            this.usercode.ReadOnly = true;
            this.usercode.Width = 180;
            //
            // fullname
            //
            this.fullname.DataPropertyName = "fullname";
            this.fullname.HeaderText = "POS名称";
            this.fullname.Name = "fullname";
            this.fullname.ReadOnly = true;
            this.fullname.Width = 190;
            //
            // ktypeid
            //
            this.ktypeid.DataPropertyName = "ktypeid";
            this.ktypeid.HeaderText = "KtypeID";
            this.ktypeid.Name = "ktypeid";
            this.ktypeid.ReadOnly = true;
            this.ktypeid.Visible = false;
            //
            // kusercode
            //
            this.kusercode.DataPropertyName = "kusercode";
            this.kusercode.HeaderText = "仓库编号";
            this.kusercode.Name = "kusercode";
            this.kusercode.ReadOnly = true;
            this.kusercode.Width = 180;
            //
            // kfullname
            //
            this.kfullname.DataPropertyName = "kfullname";
            this.kfullname.HeaderText = "仓库名称";
            this.kfullname.Name = "kfullname";
            this.kfullname.ReadOnly = true;
            this.kfullname.Width = 180;
            //
            // ApplicableStoreSelector
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new Size(802, 422);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.applicableDataGridView);
            this.KeyPreview = true;
            this.Name = "ApplicableStoreSelector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "选择适用门店";
            this.Load += new EventHandler(this.ApplicableStoreSelector_Load);
            this.KeyDown += new KeyEventHandler(this.ApplicableStoreSelector_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)this.applicableDataGridView).EndInit();
            this.ResumeLayout(false);
        }
    }
}
