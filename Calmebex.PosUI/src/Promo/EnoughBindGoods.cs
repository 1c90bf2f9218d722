/*
 * Shows a dialog for a "buy enough, get bundled goods" promotion and turns its grid rows into gift
 * line items. On load it reads "promoid", "ptypeinfo" and "totalmoney" from PageParams. It then
 * fetches the promotion header and detail rows through EnoughBindGoodsManager and fills the grid.
 * If the header or details are missing, the grid stays empty and the confirm button is disabled.
 * Confirming by button or Enter calls GetRuleData, stores the result in SelectedRowData, then
 * calls DoOk and closes; cancelling by button or Escape only closes.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using ZalneVio.Controls;
using Calmebex.PosUI.UIHelper;
using Calmebex.AppUtils;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 买够数量捆绑销售
    /// </summary>
    public class EnoughBindGoods : BaseForm, Calmebex.PosUI.Promo.IPromoReturn<System.Collections.Generic.Dictionary<string, object>>, Calmebex.PosUI.Promo.IRuleDataForm
    {
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.LabelPos BillCode;
        private ZalneVio.Controls.LabelPos FullName;
        private ZalneVio.Controls.DataGridViewPos dgvPromo;
        private ZalneVio.Controls.ButtonPos btnEnter;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Routes Enter and Escape to HotKeyEnter and HotKeyEsc; the constructor sets FormObj
        /// before InitializeInvoke and before registering keys.
        /// </summary>
        protected Calmebex.PosBLL.HotKey  hotKey = new Calmebex.PosBLL.HotKey();
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid;
        private System.Windows.Forms.DataGridViewTextBoxColumn usercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn pfullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn totalqty;
        private System.Windows.Forms.DataGridViewTextBoxColumn flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyqty;
        private System.Windows.Forms.DataGridViewTextBoxColumn bindpid;
        private System.Windows.Forms.DataGridViewTextBoxColumn bindusercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn bindfullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn othertotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn multiple;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// While this holds any entries, GetRuleData returns it unchanged instead of rebuilding
        /// from the grid; it starts empty, so the first call builds from the grid.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, object> selectedRowData = new Dictionary<string, object>();//捆绑销售中设置的赠送商品

        /// <summary>
        /// 默认构造。
        /// </summary>
        public EnoughBindGoods()
        {
            InitializeComponent();
            // KeyPreview makes the form receive key events before the focused control, such as the
            // grid.
            this.KeyPreview = true;
            hotKey.FormObj = this;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Enter, HotKeyEnter);
            hotKey.RegisterHotKey(Keys.Escape, HotKeyEsc);
            UIHelper.UICtrl.InitOkCancelClickedBg(this.btnEnter, this.btnCancel);
        }

        /// <summary>
        /// 选中的捆绑商品
        /// </summary>
        public Dictionary<string, object> SelectedRowData
        {
            get { return selectedRowData; }
            set { selectedRowData = value; }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            this.HotKeyEnter();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.HotKeyEsc();
        }

        private void HotKeyEsc()
        {
            this.Close();
        }

        private void HotKeyEnter()
        {
            // The Enter hotkey does not go through the button, so this check stops Enter from
            // confirming after load disabled the button for missing promotion data.
            if (!this.btnEnter.Enabled) return;
            // Saving the result here means any later GetRuleData call returns this same
            // dictionary.
            SelectedRowData = GetRuleData();
            this.DoOk();
            this.Close();
        }

        /// <summary>
        /// 获取选中的商品信息
        /// </summary>
        public Dictionary<string, object> GetSelBindGoodsInfo(string ptypeid)
        {
            System.Data.DataRow dr = PromoManager.GetSelGifInfo(ptypeid);
            return AppUtils.StringHelper.ConvertDataRow2Dic(dr);
        }

        private void EnoughBindGoods_Load(object sender, EventArgs e)
        {
            // The cast on the next line throws InvalidCastException if "ptypeinfo" holds a
            // non-null value of another type.
            string promoid = this.PageParams["promoid"].ToString();
            Dictionary<string, object> ptypeInfo = (Dictionary<string, object>)this.PageParams["ptypeinfo"];
            Dictionary<string, object> promoData = GetPromoData(promoid, ptypeInfo);
            if (promoData == null || promoData.Count == 0)
            {
                btnEnter.Enabled = false;
            }
            else
            {
                // Details must be a non-empty List of dictionaries; a null value, any other type
                // or an empty list disables confirm and leaves the grid empty.
                if ((promoData["details"] == null) || !(promoData["details"] is List<Dictionary<string, object>>) || ((promoData["details"] as List<Dictionary<string, object>>).Count == 0))
                {
                    btnEnter.Enabled = false;
                }
                else
                {
                    // Formats the sale total to two decimals, so 12.5 becomes "12.50";
                    // Dictionary.Add throws if the promotion data already has a "totalmoney" key.
                    promoData.Add("totalmoney", Convert.ToDecimal(this.PageParams["totalmoney"]).ToString("0.00"));
                    BindGrid(promoData);
                }
            }
        }

        /// <summary>
        /// Returns null when no header row exists, and Load treats that as "disable confirm".
        /// </summary>
        private Dictionary<string, object> GetPromoData(string promoid, Dictionary<string, object> ptypeInfo)
        {
            Dictionary<string, object> promoData = GetPromoIndexData(promoid);//获取促销单数据
            if (promoData == null)
            {
                return null;
            }
            // The detail call returns the dictionary from which Load reads "details".
            promoData = GetPromoDetailData(promoid, promoData, ptypeInfo);//获取促销单细单
            return promoData;
        }

        private Dictionary<string, object> GetPromoIndexData(string promoid)
        {
            System.Data.DataRow dr = EnoughBindGoodsManager.GetPromoIndexData(promoid);
            if (dr == null) return null;
            Dictionary<string, object> dic = AppUtils.StringHelper.ConvertDataRow2Dic(dr);
            return dic;
        }

        private Dictionary<string, object> GetPromoDetailData(string promoid, Dictionary<string, object> bill, Dictionary<string, object> ptypeInfo)
        {
            return EnoughBindGoodsManager.GetPromoDetailData(ptypeInfo, bill, promoid);
        }

        /// <summary>
        /// The promotion name set here in FullName is later read by GetRuleData for "promotionmsg"
        /// and "promoname".
        /// </summary>
        private void BindGrid(Dictionary<string, object> bill)
        {
            //显示单头信息
            this.BillCode.Text = bill["billcode"].ToString();
            this.FullName.Text = bill["fullname"].ToString();

            //行数据
            IList<Dictionary<string, object>> list = (IList<Dictionary<string, object>>)bill["details"];
            foreach (Dictionary<string, object> item in list)
            {
                // Skips detail rows whose bound item code is empty, so only rows that name a
                // bundled item reach the grid and, through it, GetRuleData.
                if (string.IsNullOrEmpty(item["bindusercode"].ToString())) continue;
                // Rows.Add() appends a blank row and returns its index; the cell names used below
                // must match the designer column names.
                int index = dgvPromo.Rows.Add();
                DataGridViewRow dgvr = this.dgvPromo.Rows[index];
                dgvr.Cells["id"].Value = item["id"];
                dgvr.Cells["pid"].Value = item["pid"];
                dgvr.Cells["usercode"].Value = item["usercode"];
                dgvr.Cells["pfullname"].Value = item["pfullname"];
                dgvr.Cells["totalqty"].Value = item["totalqty"];
                dgvr.Cells["flag"].Value = item["flag"];
                dgvr.Cells["buyqty"].Value = item["buyqty"];
                dgvr.Cells["bindpid"].Value = item["bindpid"];
                dgvr.Cells["bindusercode"].Value = item["bindusercode"];
                dgvr.Cells["bindfullname"].Value = item["bindfullname"];
                dgvr.Cells["othertotal"].Value = item["othertotal"];
                dgvr.Cells["qty"].Value = item["qty"];
                dgvr.Cells["multiple"].Value = item["multiple"];
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            // Clears rows first so that re-running the load handler does not append duplicates.
            this.dgvPromo.Rows.Clear();
            EnoughBindGoods_Load(this, new EventArgs());
        }

        /// <summary>
        /// Builds one gift entry per grid row and returns them under "ptypelist", along with a
        /// promotion message and name.
        /// </summary>
        public Dictionary<string, object> GetRuleData()
        {
            //如果用户选中了捆绑销售，则直接返回选中捆绑的信息
            if (SelectedRowData != null && SelectedRowData.Count > 0)
            {
                return SelectedRowData;
            }
            Dictionary<string, object> ptypinfo = new Dictionary<string, object>();
            IList<Dictionary<string, object>> list = StringHelper.ConvertDGVData2List(this.dgvPromo);//获取选中商品行数据
            IList<Dictionary<string, object>> retlist = new List<Dictionary<string, object>>();//返回的赠送商品列表
            decimal totalAllMoney = 0;
            foreach (Dictionary<string, object> dic in list)
            {
                string bindPid = Convert.ToString(dic["bindpid"]);
                // Each row's add-on price and quantity are scaled by this multiple.
                int bindMulti = Convert.ToInt32(dic["multiple"]);//捆绑倍数
                // Example: add-on price 5 with multiple 3 gives 15, which is then rounded by
                // DigitUtils.ToTotal.
                decimal othertotal = DigitUtils.ToTotal(Convert.ToDecimal(dic["othertotal"]) * bindMulti);//加价金额=捆绑商品的加价金额*捆绑倍数
                // Example: bundle quantity 2 with multiple 3 gives 6, which is then rounded by
                // DigitUtils.ToQty.
                decimal qty = DigitUtils.ToQty(Convert.ToDecimal(dic["qty"]) * bindMulti);//捆绑数量
                Dictionary<string, object> retdic = GetSelBindGoodsInfo(bindPid);//赠送商品的信息
                // A row whose bundled item lookup returns no fields is skipped, and its price is
                // left out of the total.
                if (retdic.Count == 0) continue;
                // Marks the entry as a gift at full discount factor, priced at the scaled add-on
                // amount and labelled with the bundle-sale text.
                retdic["discount"] = 1;
                retdic["ntotal"] = othertotal;
                retdic["qty"] = qty;
                retdic["isgift"] = 1;
                retdic["base"] = "捆绑销售";
                // Add throws if the looked-up item dictionary already contains "cxpid"; the value
                // links the gift to the promoted item's pid.
                retdic.Add("cxpid", dic["pid"]);
                retlist.Add(retdic);
                // Example: rows with scaled prices 15 and 4 give a total of 19, shown as "19.00"
                // in the message.
                totalAllMoney += othertotal;
            }
            ptypinfo["ptypelist"] = retlist;
            // Uses the promotion name shown in the FullName label, which is empty if BindGrid
            // never ran.
            ptypinfo["promotionmsg"] = string.Format("参与促销活动{0}，添{1}元,捆绑销售商品", this.FullName.Text, totalAllMoney.ToString("0.00"));
            ptypinfo["promoname"] = this.FullName.Text;
            return ptypinfo;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on explicit disposal, then lets the
            // base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnoughBindGoods));
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.BillCode = new ZalneVio.Controls.LabelPos();
            this.FullName = new ZalneVio.Controls.LabelPos();
            this.dgvPromo = new ZalneVio.Controls.DataGridViewPos();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.usercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pfullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.totalqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindpid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindusercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindfullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.othertotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.multiple = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnEnter = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPromo)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.BackColor = System.Drawing.Color.Transparent;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 14F);
            this.labelPos1.Location = new System.Drawing.Point(6, 58);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(104, 19);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "促销编号：";
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.BackColor = System.Drawing.Color.Transparent;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 14F);
            this.labelPos3.Location = new System.Drawing.Point(402, 58);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(104, 19);
            this.labelPos3.TabIndex = 7;
            this.labelPos3.Text = "促销名称：";
            // 
            // BillCode
            // 
            this.BillCode.AutoSize = true;
            this.BillCode.BackColor = System.Drawing.Color.Transparent;
            this.BillCode.Font = new System.Drawing.Font("宋体", 14F);
            this.BillCode.Location = new System.Drawing.Point(102, 58);
            this.BillCode.Name = "BillCode";
            this.BillCode.Size = new System.Drawing.Size(0, 19);
            this.BillCode.TabIndex = 8;
            // 
            // FullName
            // 
            this.FullName.AutoSize = true;
            this.FullName.BackColor = System.Drawing.Color.Transparent;
            this.FullName.Font = new System.Drawing.Font("宋体", 14F);
            this.FullName.Location = new System.Drawing.Point(500, 58);
            this.FullName.Name = "FullName";
            this.FullName.Size = new System.Drawing.Size(0, 19);
            this.FullName.TabIndex = 9;
            // 
            // dgvPromo
            // 
            this.dgvPromo.AllowUserToAddRows = false;
            this.dgvPromo.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.dgvPromo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPromo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.dgvPromo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPromo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.dgvPromo.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPromo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPromo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPromo.ColumnHeadersHeight = 30;
            this.dgvPromo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPromo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.pid,
            this.usercode,
            this.pfullname,
            this.totalqty,
            this.flag,
            this.buyqty,
            this.bindpid,
            this.bindusercode,
            this.bindfullname,
            this.othertotal,
            this.qty,
            this.multiple});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPromo.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPromo.EnableHeadersVisualStyles = false;
            this.dgvPromo.IsSumColumns = false;
            this.dgvPromo.Location = new System.Drawing.Point(6, 88);
            this.dgvPromo.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvPromo.MultiSelect = false;
            this.dgvPromo.Name = "dgvPromo";
            this.dgvPromo.RowHeadersVisible = false;
            this.dgvPromo.RowTemplate.Height = 30;
            this.dgvPromo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPromo.Size = new System.Drawing.Size(780, 279);
            this.dgvPromo.SumColumnName = null;
            this.dgvPromo.SumControlName = null;
            this.dgvPromo.SummaryColumnsList = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvPromo.SummaryColumnsList")));
            this.dgvPromo.TabIndex = 14;
            // 
            // id
            // 
            this.id.FillWeight = 60F;
            this.id.HeaderText = "行号";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pid
            // 
            this.pid.HeaderText = "PID";
            this.pid.Name = "pid";
            this.pid.ReadOnly = true;
            this.pid.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.pid.Visible = false;
            // 
            // usercode
            // 
            this.usercode.FillWeight = 59.85883F;
            this.usercode.HeaderText = "商品编号";
            this.usercode.Name = "usercode";
            this.usercode.ReadOnly = true;
            this.usercode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pfullname
            // 
            this.pfullname.HeaderText = "商品名称";
            this.pfullname.Name = "pfullname";
            this.pfullname.ReadOnly = true;
            this.pfullname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.pfullname.Visible = false;
            // 
            // totalqty
            // 
            this.totalqty.FillWeight = 59.85883F;
            this.totalqty.HeaderText = "有效数量";
            this.totalqty.Name = "totalqty";
            this.totalqty.ReadOnly = true;
            this.totalqty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // flag
            // 
            this.flag.FillWeight = 46.48016F;
            this.flag.HeaderText = "";
            this.flag.Name = "flag";
            this.flag.ReadOnly = true;
            this.flag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // buyqty
            // 
            this.buyqty.FillWeight = 59.85883F;
            this.buyqty.HeaderText = "买够数量";
            this.buyqty.Name = "buyqty";
            this.buyqty.ReadOnly = true;
            this.buyqty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // bindpid
            // 
            this.bindpid.HeaderText = "捆绑商品ID";
            this.bindpid.Name = "bindpid";
            this.bindpid.ReadOnly = true;
            this.bindpid.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.bindpid.Visible = false;
            // 
            // bindusercode
            // 
            this.bindusercode.FillWeight = 79F;
            this.bindusercode.HeaderText = "捆绑商品编号";
            this.bindusercode.Name = "bindusercode";
            this.bindusercode.ReadOnly = true;
            this.bindusercode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // bindfullname
            // 
            this.bindfullname.FillWeight = 79F;
            this.bindfullname.HeaderText = "捆绑商品名称";
            this.bindfullname.Name = "bindfullname";
            this.bindfullname.ReadOnly = true;
            this.bindfullname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // othertotal
            // 
            this.othertotal.FillWeight = 59.85883F;
            this.othertotal.HeaderText = "加价金额";
            this.othertotal.Name = "othertotal";
            this.othertotal.ReadOnly = true;
            this.othertotal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // qty
            // 
            this.qty.FillWeight = 59.85883F;
            this.qty.HeaderText = "捆绑数量";
            this.qty.Name = "qty";
            this.qty.ReadOnly = true;
            this.qty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // multiple
            // 
            this.multiple.FillWeight = 59.85883F;
            this.multiple.HeaderText = "捆绑倍数";
            this.multiple.Name = "multiple";
            this.multiple.ReadOnly = true;
            this.multiple.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnEnter
            // 
            this.btnEnter.AutoBackGroungIamge = false;
            this.btnEnter.BackColor = System.Drawing.Color.Transparent;
            this.btnEnter.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEnter.FlatAppearance.BorderSize = 0;
            this.btnEnter.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnter.Font = new System.Drawing.Font("宋体", 18F);
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnEnter.Location = new System.Drawing.Point(616, 381);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(150, 45);
            this.btnEnter.TabIndex = 18;
            this.btnEnter.Text = "确  定";
            this.btnEnter.UseVisualStyleBackColor = false;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoBackGroungIamge = false;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 18F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.Location = new System.Drawing.Point(406, 381);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(135, 45);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "取  消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(250, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(335, 24);
            this.label1.TabIndex = 20;
            this.label1.Text = "促销模式：买够数量捆绑销售";
            // 
            // EnoughBindGoods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.CaptionHeight = 30;
            this.ClientSize = new System.Drawing.Size(792, 436);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.dgvPromo);
            this.Controls.Add(this.FullName);
            this.Controls.Add(this.BillCode);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.labelPos1);
            this.Name = "EnoughBindGoods";
            this.RoundStyle = Calmebex.PosSkin.RoundStyle.None;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.EnoughBindGoods_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPromo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
