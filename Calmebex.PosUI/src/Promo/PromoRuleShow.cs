/*
 * Base dialog for promotion rules. The constructor adds one read-only grid column per name and
 * title pair. On Load, GetPromoData builds bill, the grid shows each detail's values whose keys
 * match column names, and GetPromoRule decides whether 确定 stays enabled. GetRuleData returns the
 * rule stored by 确定 if there is one, and otherwise recomputes it from bill. Pagers can therefore
 * call LoadData and then GetRuleData without showing the form. Subclasses supply the two abstract
 * methods and read PageParams through PtypeInfo and TotalMoney.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.PosBLL;
using Calmebex.PosUI.UIHelper;
using ZalneVio.Controls;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销规则页面：显示促销方案和零售单达到的促销明细，确定后返回促销规则
    /// </summary>
    public abstract class PromoRuleShow : BaseForm, IPromoReturn<Dictionary<string, object>>, IRuleDataForm
    {
        /// <summary>
        /// The constructor registers Enter and Escape on this.
        /// </summary>
        protected HotKey hotKey = new HotKey();
        /// <summary>
        /// This stays empty until 确定; once it is non-empty, GetRuleData returns it instead of
        /// recomputing.
        /// </summary>
        private Dictionary<string, object> selectedRowData = new Dictionary<string, object>();
        /// <summary>
        /// 促销单据：主表字段和 details（页面显示的明细）
        /// </summary>
        protected Dictionary<string, object> bill = null;
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private LabelPos labelPos1;
        private LabelPos BillCode;
        private LabelPos labelPos3;
        private LabelPos FullName;
        private LabelPos lblTip;
        private DataGridViewPos dgvPromo;
        private ButtonPos btnEnter;
        private ButtonPos btnCancel;

        /// <param name="promoStyle">促销模式</param>
        /// <param name="columns">明细列：列名（details 的键）、列标题</param>
        protected PromoRuleShow(string promoStyle, string[,] columns)
        {
            InitializeComponent();
            this.label1.Text = "促销模式：" + promoStyle;
            // GetLength(0) is the number of pairs; [i,0] becomes the column name and must equal a
            // details key for the cell to be filled.
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = columns[i, 0];
                column.HeaderText = columns[i, 1];
                column.ReadOnly = true;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvPromo.Columns.Add(column);
            }
            hotKey.FormObj = this;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Enter, () => { this.btnEnter_Click(null, null); });
            // Escape only closes the form, so DoOk is not called and no rule is stored, the same
            // as 取消.
            hotKey.RegisterHotKey(Keys.Escape, () => { this.Close(); });
            UICtrl.InitOkCancelClickedBg(btnEnter, btnCancel);
        }

        /// <summary>
        /// 选定的促销规则
        /// </summary>
        public Dictionary<string, object> SelectedRowData
        {
            get { return selectedRowData; }
            set { selectedRowData = value; }
        }

        /// <summary>
        /// 读取促销单据，没有该促销方案时返回 null
        /// </summary>
        protected abstract Dictionary<string, object> GetPromoData(string promoid);

        /// <summary>
        /// 按促销单据和参与促销的商品生成促销规则，不满足促销条件时返回空字典
        /// </summary>
        protected abstract Dictionary<string, object> GetPromoRule();

        /// <summary>
        /// 参与促销的商品：details（ptypeid,fullname,usercode,qty,totalmoney），totalqty
        /// </summary>
        protected Dictionary<string, object> PtypeInfo
        {
            // PageParams must hold ptypeinfo as a Dictionary<string, object>, or this cast throws.
            get { return (Dictionary<string, object>)PageParams["ptypeinfo"]; }
        }

        /// <summary>
        /// 参与促销的金额
        /// </summary>
        protected decimal TotalMoney
        {
            // A missing or null totalmoney converts to 0, which hides the amount tip on Load.
            get { return Convert.ToDecimal(PageParams["totalmoney"]); }
        }

        /// <summary>
        /// 在赠品列表中加入达到的最高一档的赠品：levelKey 为档次字段（buytotal/buyqty），reach 为达到的金额或数量，
        /// accumulate 时按达到的倍数赠送；赠品不存在时加入不含 pid 的项
        /// </summary>
        protected static void AddGifts(List<Dictionary<string, object>> ptypelist, IList<Dictionary<string, object>> tiers, string levelKey, string pidKey, decimal reach, bool accumulate, object cxpid)
        {
            // level ends as the highest positive tier value not above reach; for example, tiers 3,
            // 5 and 8 with reach 6 give 5.
            decimal level = 0;
            foreach (Dictionary<string, object> tier in tiers)
            {
                decimal buy = Convert.ToDecimal(tier[levelKey]);
                if (buy > 0 && buy <= reach && buy > level)
                    level = buy;
            }
            // If no tier was reached, ptypelist is left unchanged.
            if (level == 0) return;
            // With accumulate set, reach 11 and level 5 give multiple 2; without it, the multiple
            // is always 1.
            decimal multiple = accumulate ? Math.Floor(reach / level) : 1;
            foreach (Dictionary<string, object> tier in tiers)
            {
                // Every tier whose value equals level adds its own gift, so several gifts at one
                // level are all given.
                if (Convert.ToDecimal(tier[levelKey]) != level) continue;
                Dictionary<string, object> gift = new Dictionary<string, object>();
                System.Data.DataRow dr = PromoManager.GetSelGifInfo(tier[pidKey].ToString());
                // If no gift row is found, the item still goes in, with only the fields set below.
                if (dr != null)
                    gift = StringHelper.ConvertDataRow2Dic(dr);
                // qty 1 and othertotal 2 with multiple 2 become qty 2 and ntotal 4.
                gift["qty"] = DigitUtils.ToQty(Convert.ToDecimal(tier["qty"]) * multiple);
                gift["ntotal"] = DigitUtils.ToTotal(Convert.ToDecimal(tier["othertotal"]) * multiple);
                gift["discount"] = 1;
                gift["isgift"] = 1;
                gift["cxpid"] = cxpid;
                ptypelist.Add(gift);
            }
        }

        private void PromoRuleShow_Load(object sender, EventArgs e)
        {
            // bill is replaced on every load, including through LoadData.
            bill = GetPromoData(PageParams["promoid"].ToString());
            // A missing promotion leaves the grid empty, and 确定 stays disabled until LoadData runs
            // again.
            if (bill == null)
            {
                this.lblTip.Text = "没有找到该促销方案";
                this.btnEnter.Enabled = false;
                return;
            }
            this.BillCode.Text = bill["billcode"].ToString();
            this.FullName.Text = bill["fullname"].ToString();
            // details is optional, and a value that is not an IList is treated as absent.
            IList details = bill.ContainsKey("details") ? bill["details"] as IList : null;
            if (details != null)
            {
                // Each element must be a Dictionary<string, object>, or this foreach cast throws.
                foreach (Dictionary<string, object> detail in details)
                {
                    DataGridViewRow row = this.dgvPromo.Rows[this.dgvPromo.Rows.Add()];
                    foreach (DataGridViewColumn column in this.dgvPromo.Columns)
                    {
                        // Columns with no matching key stay blank.
                        if (detail.ContainsKey(column.Name))
                            row.Cells[column.Index].Value = detail[column.Name];
                    }
                }
            }
            // The rule is computed here only to decide whether 确定 is enabled; GetRuleData builds
            // it again later.
            if (GetPromoRule().Count == 0)
            {
                this.lblTip.Text = "当前商品未达到促销条件";
                this.btnEnter.Enabled = false;
            }
            else if (TotalMoney > 0)
            {
                // The amount shows only when a rule exists and TotalMoney is positive.
                this.lblTip.Text = "参与促销金额：" + DigitUtils.ToTotalText(TotalMoney);
            }
        }

        /// <summary>
        /// 重新加载数据
        /// </summary>
        public void LoadData()
        {
            // Load only adds rows and only ever disables 确定, so both are reset before it runs
            // again.
            this.dgvPromo.Rows.Clear();
            this.btnEnter.Enabled = true;
            PromoRuleShow_Load(this, new EventArgs());
        }

        /// <summary>
        /// 获取规则页面中的值：确定过的返回选定的规则
        /// </summary>
        public Dictionary<string, object> GetRuleData()
        {
            // A null or empty selection falls through, so the rule is computed from the current
            // bill.
            if (SelectedRowData != null && SelectedRowData.Count != 0)
                return SelectedRowData;
            // If bill is null, because the form was never loaded or the promotion is missing, the
            // result is an empty rule.
            if (bill == null)
                return new Dictionary<string, object>();
            return GetPromoRule();
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            // The Enter hotkey calls this handler directly, so the disabled state has to be
            // checked here as well.
            if (!this.btnEnter.Enabled) return;
            // The rule is stored before DoOk and Close, so later GetRuleData calls return this
            // same rule.
            SelectedRowData = GetRuleData();
            DoOk();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.labelPos1 = new LabelPos();
            this.BillCode = new LabelPos();
            this.labelPos3 = new LabelPos();
            this.FullName = new LabelPos();
            this.lblTip = new LabelPos();
            this.dgvPromo = new DataGridViewPos();
            this.btnEnter = new ButtonPos();
            this.btnCancel = new ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPromo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(150, 24);
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.BackColor = System.Drawing.Color.Transparent;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 14F);
            this.labelPos1.Location = new System.Drawing.Point(6, 60);
            this.labelPos1.Text = "促销编号：";
            // 
            // BillCode
            // 
            this.BillCode.AutoSize = true;
            this.BillCode.BackColor = System.Drawing.Color.Transparent;
            this.BillCode.Font = new System.Drawing.Font("宋体", 14F);
            this.BillCode.Location = new System.Drawing.Point(104, 60);
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.BackColor = System.Drawing.Color.Transparent;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 14F);
            this.labelPos3.Location = new System.Drawing.Point(300, 60);
            this.labelPos3.Text = "促销名称：";
            // 
            // FullName
            // 
            this.FullName.AutoSize = true;
            this.FullName.BackColor = System.Drawing.Color.Transparent;
            this.FullName.Font = new System.Drawing.Font("宋体", 14F);
            this.FullName.Location = new System.Drawing.Point(398, 60);
            // 
            // dgvPromo
            // 
            this.dgvPromo.AllowUserToAddRows = false;
            this.dgvPromo.AllowUserToDeleteRows = false;
            this.dgvPromo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPromo.BackgroundColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dgvPromo.ColumnHeadersHeight = 30;
            this.dgvPromo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPromo.IsSumColumns = false;
            this.dgvPromo.Location = new System.Drawing.Point(6, 88);
            this.dgvPromo.MultiSelect = false;
            this.dgvPromo.ReadOnly = true;
            this.dgvPromo.RowHeadersVisible = false;
            this.dgvPromo.RowTemplate.Height = 30;
            this.dgvPromo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvPromo.Size = new System.Drawing.Size(620, 220);
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.BackColor = System.Drawing.Color.Transparent;
            this.lblTip.Font = new System.Drawing.Font("宋体", 12F);
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(6, 318);
            // 
            // btnEnter
            // 
            this.btnEnter.BackColor = System.Drawing.Color.Transparent;
            this.btnEnter.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_23b659;
            this.btnEnter.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnEnter.FlatAppearance.BorderSize = 0;
            this.btnEnter.FlatStyle = FlatStyle.Flat;
            this.btnEnter.Font = new System.Drawing.Font("宋体", 18F);
            this.btnEnter.Location = new System.Drawing.Point(476, 346);
            this.btnEnter.Size = new System.Drawing.Size(150, 45);
            this.btnEnter.Text = "确  定";
            this.btnEnter.UseVisualStyleBackColor = false;
            this.btnEnter.Click += new EventHandler(this.btnEnter_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.button_b3b3b3;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 18F);
            this.btnCancel.Location = new System.Drawing.Point(300, 346);
            this.btnCancel.Size = new System.Drawing.Size(135, 45);
            this.btnCancel.Text = "取  消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // PromoRuleShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.CaptionHeight = 30;
            this.ClientSize = new System.Drawing.Size(632, 400);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.BillCode);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.FullName);
            this.Controls.Add(this.dgvPromo);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.RoundStyle = Calmebex.PosSkin.RoundStyle.None;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.PromoRuleShow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPromo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
