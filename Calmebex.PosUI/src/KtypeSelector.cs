/*
 * Fetches a list of stock records from a remote service, shows them in a grid under warehouse code
 * and name headers, and lets the user confirm one or more rows. Each constructor builds the
 * controls, binds the on-screen keyboard to the filter box and runs the query at once, so the grid
 * is filled before the form is shown. On confirmation the chosen ids and names are appended, each
 * followed by ';', to two public StringBuilders, and DialogResult is set to OK for the caller to
 * read them. GetKIDByKFullName and GetAllKtypeForTransfer reuse the same grid when called from
 * outside.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Calmebex.AppUtils;
using ZalneVio.Controls;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.Properties;
using Calmebex.PosUI.Touch.VKeyBoard;

namespace Calmebex.PosUI
{
    public class KtypeSelector : SkinForm
    {
        internal DataGridViewPos dataGridViewPos1;
        private ButtonPos btnCancel;
        private ButtonPos btnOk;
        private Panel panel1;
        private Label label1;
        private Panel panel2;
        private TextBoxPos txtFilter;
        private ButtonPos btnFilter;
        private LabelPos labelPos1;
        private DataGridViewTextBoxColumn ktypeid;
        private DataGridViewTextBoxColumn kdeleted;
        private DataGridViewTextBoxColumn sdi;
        private DataGridViewCheckBoxColumn selected;
        private DataGridViewTextBoxColumn kusercode;
        private DataGridViewTextBoxColumn kfullname;
        /// <summary>
        /// 标记
        /// </summary>
        private bool allotFlag = false;
        /// <summary>
        /// Sent to the service as "checklimit". A value of 0 also keeps the checkbox column visible
        /// in the (int, bool) constructor and, when allotFlag is set, drops the row whose ktypeid
        /// equals PosConfigInfo.KID.
        /// </summary>
        private int flag = 0;
        public RetailForm Retail = null;
        /// <summary>
        /// Nothing in this class clears these builders, so each confirmation appends to earlier
        /// results; for example, checking ids 3 and 7 yields "3;7;".
        /// </summary>
        public StringBuilder ktypeidlist = new StringBuilder();
        public StringBuilder kfullnamelist = new StringBuilder();
        /// <summary>
        /// Filled only by GetAllKtypeForTransfer, in grid row order, parallel to
        /// kFullNameListForAllot.
        /// </summary>
        public List<string> ktypeidListForAllot = new List<string>();
        public List<string> kFullNameListForAllot = new List<string>();
        private IContainer components = null;

        //构造函数
        public KtypeSelector(RetailForm _rform)
        {
            InitializeComponent();
            Retail = _rform;
            dataGridViewPos1.AutoGenerateColumns = false;
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            UIHelper.UICtrl.InitOkCancelClickedBg(null, btnFilter);
            VkManager.Bind(this, new List<Control> { txtFilter });
            // Here flag stays 0 and allotFlag stays false, so the checkbox column is shown and no
            // rows are filtered out.
            btnFilter_Click(null, null);
        }
        public KtypeSelector(int flag,bool allotFlag)
        {
            InitializeComponent();
            selected.Visible = flag == 0;
            this.flag = flag;
            this.allotFlag = allotFlag;
            this.dataGridViewPos1.AutoGenerateColumns = false;
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            UIHelper.UICtrl.InitOkCancelClickedBg(null, btnFilter);
            VkManager.Bind(this, new List<Control> { txtFilter });
            btnFilter_Click(null, null);
        }

        /// <summary>
        /// The caller's state becomes allotFlag, while flag keeps its default of 0.
        /// </summary>
        public KtypeSelector(RetailForm _rform,bool state)
        {
            InitializeComponent();
            Retail = _rform;
            allotFlag = state;
            dataGridViewPos1.AutoGenerateColumns = false;
            UIHelper.UICtrl.InitOkCancelClickedBg(btnOk, btnCancel);
            UIHelper.UICtrl.InitOkCancelClickedBg(null, btnFilter);
            VkManager.Bind(this, new List<Control> { txtFilter });
            btnFilter_Click(null, null);
        }
        //数据查询
        private void btnFilter_Click(object sender, EventArgs e)
        {
            // Returning here leaves whatever the grid already shows.
            if (!RetailUIUtils.CheckConnectInternet()) return;
            string strkeyword = txtFilter.Text.Trim();
            JsonData p = new JsonData();
            p["database"] = MasterFormManager.DataBase;
            p["eid"] = UserInfo.EID;
            p["keyword"] = strkeyword;
            p["checklimit"] = flag.ToString();
            
            // The timeout is in milliseconds, so 30000 is 30 seconds.
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosStockQueryDataService.ajax/GetStockInfoList", MasterFormManager.ServiceUrl),
                MethodParams = p,
                Timeout = ((30000))
            });
            if (!result.Status)
            {
                MessageBox.Show("联网失败！");
                return;
            }

            // An empty body or the literal "null" leaves the previous DataSource bound.
            if (string.IsNullOrEmpty(result.Value) || result.Value == "null")
                return;
            List<StockInfo> data = JsonUtils<List<StockInfo>>.FromJson(result.Value);
            if (allotFlag)
            {
                List<StockInfo> tempData = new List<StockInfo>();
                StockInfo temp;
                foreach (StockInfo item in data)
                {
                    temp = item;
                    // A row is dropped if it is deleted (kdeleted 1) or has a sid other than
                    // PosConfigInfo.SID, whatever the flag. With flag 0 and KID 5, the row with
                    // ktypeid 5 is dropped as well.
                    if ((flag == 0 && temp.ktypeid == PosConfigInfo.KID) || temp.kdeleted == 1 || temp.sid != PosConfigInfo.SID)
                    {
                        tempData.Add(temp);
                    }
                }
                // Removal runs in a second pass because removing from a List while a foreach is
                // enumerating it throws.
                foreach (StockInfo item in tempData)
                {
                    temp = item;
                    data.Remove(temp);
                }
            }
            dataGridViewPos1.DataSource = data;
            // The first row is selected and the grid is focused so Enter confirms at once; with no
            // rows, focus returns to the filter for a new keyword.
            if (data.Count > 0)
            {
                this.ActiveControl = dataGridViewPos1;
                dataGridViewPos1.Rows[0].Selected = true;
                dataGridViewPos1.Focus();
            }
            else
            {
                txtFilter.Focus();
            }
        }

        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 转换界面时存储所有的仓库编号，用于调货检测
        /// </summary>
        public void GetAllKtypeForTransfer()
        {
            // Reads whatever rows the grid holds at that moment, so the query must already have
            // run. Repeat calls add duplicates because the lists are never cleared.
            foreach (DataGridViewRow dgr in dataGridViewPos1.Rows)
            {
                ktypeidListForAllot.Add(dgr.Cells["ktypeid"].Value.ToString());
                kFullNameListForAllot.Add(dgr.Cells["kfullname"].Value.ToString());
            }
        }
        /// <summary>
        /// Puts the name into the filter box and runs the same query, without the allotFlag
        /// filtering. It returns the first matching row's ktypeid as an int, or null when there is
        /// no connection, the request fails, the response is empty, or no rows match.
        /// </summary>
        public int? GetKIDByKFullName(String kFullName)
        {
            txtFilter.Text = kFullName;
            if (!RetailUIUtils.CheckConnectInternet()) return null;
            string strkeyword = txtFilter.Text.Trim();
            JsonData p = new JsonData();
            p["database"] = MasterFormManager.DataBase;
            p["eid"] = UserInfo.EID;
            p["keyword"] = strkeyword;
            p["checklimit"] = flag.ToString();

            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosStockQueryDataService.ajax/GetStockInfoList", MasterFormManager.ServiceUrl),
                MethodParams = p,
                Timeout = ((30000))
            });
            if (!result.Status)
            {
                MessageBox.Show("联网失败！");
                return null;
            }

            if (string.IsNullOrEmpty(result.Value) || result.Value == "null")
                return null;
            List<StockInfo> data = JsonUtils<List<StockInfo>>.FromJson(result.Value);
            dataGridViewPos1.DataSource = data;
            if (data.Count > 0)
            {
                this.ActiveControl = dataGridViewPos1;
                dataGridViewPos1.Rows[0].Selected = true;
                dataGridViewPos1.Focus();
                return Convert.ToInt32(dataGridViewPos1.Rows[0].Cells["ktypeid"].Value);
            }

            return null;
        }
        //选择
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Checkbox cells are read through EditedFormattedValue. With EditOnEnter, a box still
            // being edited counts before its value is committed.
            if (dataGridViewPos1.Rows.Count == 0) return;
            foreach (DataGridViewRow dgr in dataGridViewPos1.Rows)
            {
                if (Convert.ToBoolean(dgr.Cells["selected"].EditedFormattedValue))
                {
                    ktypeidlist.Append(dgr.Cells["ktypeid"].Value.ToString() + ";");
                    kfullnamelist.Append(dgr.Cells["kfullname"].Value.ToString() + ";");
                }
            }
            // If no box is checked, including when the checkbox column is hidden because flag is
            // not 0, the current row becomes the single choice.
            if (string.IsNullOrEmpty(ktypeidlist.ToString()))
            {
                DataGridViewCell dcell = dataGridViewPos1.CurrentCell;
                if (dcell == null) return;
                DataGridViewRow dgr = dataGridViewPos1.Rows[dcell.RowIndex];
                ktypeidlist.Append(dgr.Cells["ktypeid"].Value.ToString() + ";");
                kfullnamelist.Append(dgr.Cells["kfullname"].Value.ToString() + ";");
            }
            // Setting DialogResult on a modal form closes it and returns OK from ShowDialog.
            DialogResult = DialogResult.OK;//设置其为ok，主界面判断用
        }

        private void KtypeSelector_Load(object sender, EventArgs e)
        {
            if (dataGridViewPos1.RowCount > 0)
            {
                dataGridViewPos1.Rows[0].Selected = true;
                dataGridViewPos1.Focus();
                this.ActiveControl = dataGridViewPos1;
            }
            else
            {
                txtFilter.Focus();
            }
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form's KeyDown runs first and starts the query while the
            // filter still has focus. Focus then moves to the filter button.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)//部门查询
            {
                btnFilter.Focus();
            }
        }

        private void KtypeSelector_KeyDown(object sender, KeyEventArgs e)
        {
            // After Escape the Return check below still runs but cannot match.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
            }
            // Enter in the filter box re-queries. Elsewhere it applies the same confirm logic as
            // btnOk_Click.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)//选中值
            {
                if (txtFilter.Focused)//查询
                {
                    btnFilter_Click(null, null);
                }
                else
                {
                    if (dataGridViewPos1.Rows.Count == 0) return;
                    foreach (DataGridViewRow dgr in dataGridViewPos1.Rows)
                    {
                        if (Convert.ToBoolean(dgr.Cells["selected"].EditedFormattedValue))
                        {
                            ktypeidlist.Append(dgr.Cells["ktypeid"].Value.ToString() + ";");
                            kfullnamelist.Append(dgr.Cells["kfullname"].Value.ToString() + ";");
                        }
                    }
                    if (string.IsNullOrEmpty(ktypeidlist.ToString()))
                    {
                        DataGridViewCell dcell = dataGridViewPos1.CurrentCell;
                        if (dcell == null) return;
                        DataGridViewRow dgr = dataGridViewPos1.Rows[dcell.RowIndex];
                        ktypeidlist.Append(dgr.Cells["ktypeid"].Value.ToString() + ";");
                        kfullnamelist.Append(dgr.Cells["kfullname"].Value.ToString() + ";");
                    }
                    DialogResult = DialogResult.OK;//设置其为ok，主界面判断用              
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cells are looked up by column Name. "ktypeid", "kfullname" and "selected" must keep
        /// those names. The column named "sdi" binds to property "sid". "selected" has no
        /// DataPropertyName, so its checks live only in the grid and are lost when the DataSource
        /// is rebound.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(KtypeSelector));
            this.dataGridViewPos1 = new DataGridViewPos();
            this.ktypeid = new DataGridViewTextBoxColumn();
            this.kdeleted = new DataGridViewTextBoxColumn();
            this.sdi = new DataGridViewTextBoxColumn();
            this.selected = new DataGridViewCheckBoxColumn();
            this.kusercode = new DataGridViewTextBoxColumn();
            this.kfullname = new DataGridViewTextBoxColumn();
            this.btnCancel = new ButtonPos();
            this.btnOk = new ButtonPos();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.panel2 = new Panel();
            this.txtFilter = new TextBoxPos();
            this.btnFilter = new ButtonPos();
            this.labelPos1 = new LabelPos();
            ((ISupportInitialize)(this.dataGridViewPos1)).BeginInit();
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
            alternatingStyle.BackColor = Color.FromArgb(235, 235, 235);
            this.dataGridViewPos1.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dataGridViewPos1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewPos1.BackgroundColor = Color.FromArgb(250, 250, 250);
            this.dataGridViewPos1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridViewPos1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = Color.FromArgb(153, 153, 153);
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = Color.White;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewPos1.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridViewPos1.ColumnHeadersHeight = 30;
            this.dataGridViewPos1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewPos1.Columns.AddRange(new DataGridViewColumn[] {
            this.ktypeid,
            this.kdeleted,
            this.sdi,
            this.selected,
            this.kusercode,
            this.kfullname});
            defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = Color.WhiteSmoke;
            defaultStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            defaultStyle.ForeColor = Color.FromArgb(1, 1, 1);
            defaultStyle.SelectionBackColor = Color.FromArgb(230, 230, 230);
            defaultStyle.SelectionForeColor = Color.FromArgb(1, 1, 1);
            defaultStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridViewPos1.DefaultCellStyle = defaultStyle;
            this.dataGridViewPos1.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataGridViewPos1.EnableHeadersVisualStyles = false;
            this.dataGridViewPos1.IsSumColumns = false;
            this.dataGridViewPos1.Location = new Point(11, 135);
            this.dataGridViewPos1.MouseOverHighColor = Color.LightSkyBlue;
            this.dataGridViewPos1.Name = "dataGridViewPos1";
            this.dataGridViewPos1.RowHeadersVisible = false;
            rowsStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewPos1.RowsDefaultCellStyle = rowsStyle;
            this.dataGridViewPos1.RowTemplate.Height = 30;
            this.dataGridViewPos1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPos1.Size = new Size(487, 287);
            this.dataGridViewPos1.SumColumnName = null;
            this.dataGridViewPos1.SumControlName = null;
            this.dataGridViewPos1.SummaryColumnsList = ((List<string>)(resources.GetObject("dataGridViewPos1.SummaryColumnsList")));
            this.dataGridViewPos1.TabIndex = 4;
            // 
            // ktypeid
            // 
            this.ktypeid.DataPropertyName = "ktypeid";
            this.ktypeid.HeaderText = "ktypeid";
            this.ktypeid.Name = "ktypeid";
            this.ktypeid.Visible = false;
            // 
            // kdeleted
            // 
            this.kdeleted.DataPropertyName = "kdeleted";
            this.kdeleted.HeaderText = "kdeleted";
            this.kdeleted.Name = "kdeleted";
            this.kdeleted.Visible = false;
            // 
            // sdi
            // 
            this.sdi.DataPropertyName = "sid";
            this.sdi.HeaderText = "sid";
            this.sdi.Name = "sdi";
            this.sdi.Visible = false;
            // 
            // selected
            // 
            this.selected.HeaderText = "选中";
            this.selected.Name = "selected";
            // 
            // kusercode
            // 
            this.kusercode.DataPropertyName = "kusercode";
            this.kusercode.HeaderText = "仓库编号";
            this.kusercode.MaxInputLength = 200;
            this.kusercode.Name = "kusercode";
            this.kusercode.ReadOnly = true;
            // 
            // kfullname
            // 
            this.kfullname.DataPropertyName = "kfullname";
            this.kfullname.HeaderText = "仓库名称";
            this.kfullname.MaxInputLength = 200;
            this.kfullname.Name = "kfullname";
            this.kfullname.ReadOnly = true;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoBackGroungIamge = false;
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.BackgroundImage = Resources.button_b3b3b3;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.btnCancel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("宋体", 18F);
            this.btnCancel.ForeColor = Color.FromArgb(75, 75, 75);
            this.btnCancel.Location = new Point(85, 428);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(135, 45);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取  消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AutoBackGroungIamge = false;
            this.btnOk.BackColor = Color.Transparent;
            this.btnOk.BackgroundImage = Resources.button_23b659;
            this.btnOk.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.btnOk.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnOk.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.Font = new Font("宋体", 18F);
            this.btnOk.ForeColor = Color.FromArgb(75, 75, 75);
            this.btnOk.Location = new Point(277, 428);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(150, 45);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "确  定";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(4, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(494, 40);
            this.panel1.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 18F, FontStyle.Bold);
            this.label1.Location = new Point(161, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(210, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "仓库信息选择列表";
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.WhiteSmoke;
            this.panel2.Controls.Add(this.txtFilter);
            this.panel2.Controls.Add(this.btnFilter);
            this.panel2.Controls.Add(this.labelPos1);
            this.panel2.Location = new Point(-10, 66);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(518, 57);
            this.panel2.TabIndex = 11;
            // 
            // txtFilter
            // 
            this.txtFilter.BorderColor = Color.FromArgb(204, 204, 204);
            this.txtFilter.BorderStyle = BorderStyle.FixedSingle;
            this.txtFilter.Font = new Font("宋体", 18F);
            this.txtFilter.Location = new Point(146, 11);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new Size(239, 35);
            this.txtFilter.TabIndex = 8;
            this.txtFilter.WaterMarkText = null;
            this.txtFilter.WaterMarkTextColor = Color.DarkGray;
            this.txtFilter.KeyDown += new KeyEventHandler(this.txtFilter_KeyDown);
            // 
            // btnFilter
            // 
            this.btnFilter.AutoBackGroungIamge = false;
            this.btnFilter.BackColor = Color.Transparent;
            this.btnFilter.BackgroundImage = Resources.button_b3b3b3;
            this.btnFilter.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnFilter.FlatAppearance.BorderSize = 0;
            this.btnFilter.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.btnFilter.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnFilter.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnFilter.FlatStyle = FlatStyle.Flat;
            this.btnFilter.Font = new Font("宋体", 18F);
            this.btnFilter.ForeColor = Color.FromArgb(75, 75, 75);
            this.btnFilter.Location = new Point(391, 7);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new Size(100, 45);
            this.btnFilter.TabIndex = 10;
            this.btnFilter.Text = "查询";
            this.btnFilter.UseVisualStyleBackColor = false;
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.BackColor = Color.Transparent;
            this.labelPos1.Font = new Font("宋体", 17F);
            this.labelPos1.ForeColor = SystemColors.ControlText;
            this.labelPos1.Location = new Point(38, 18);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new Size(102, 23);
            this.labelPos1.TabIndex = 9;
            this.labelPos1.Text = "快速查找";
            // 
            // KtypeSelector
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(504, 479);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dataGridViewPos1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "KtypeSelector";
            this.RoundStyle = RoundStyle.None;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.KtypeSelector_Load);
            this.KeyDown += new KeyEventHandler(this.KtypeSelector_KeyDown);
            ((ISupportInitialize)(this.dataGridViewPos1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
