/*
 * Shows a near-expiry discount promotion described by PageParams and returns its rule data to the
 * caller. On Load, the promotion id selects a header row, which becomes a dictionary; the detail
 * list for the product info in PageParams and the original total are added to it, and it is bound
 * to labels and to one grid row per detail. Enter or the OK button builds the rule dictionary from
 * that bill and the label texts, stores it in SelectedRowData and closes the form. Escape or
 * Cancel only closes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.AppUtils;
using ZalneVio.Controls;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI.UIHelper;

namespace Calmebex.PosUI.Promo
{
    public partial class GoodsNearOutDateDiscountShow : BaseForm, IPromoReturn<Dictionary<string, object>>, IRuleDataForm
    {
        #region Fields
        protected HotKey hotKey = new HotKey();
        /// <summary>
        /// Starts empty rather than null, so GetRuleData's Count check treats it as not yet chosen
        /// and builds the data from the bill.
        /// </summary>
        private Dictionary<string, object> selectedRowData = new Dictionary<string, object>();
        private LabelPos ReduceMoney;
        private LabelPos TotalMoney;
        private ButtonPos btnCancel;
        private LabelPos FullName;
        private LabelPos labelPos3;
        private LabelPos BillCode;
        private DataGridViewPos dgvPromo;
        private ButtonPos btnEnter;
        private LabelPos labelPos1;
        private LabelPos fun;
        private LabelPos tiaojian;
        private CheckBoxPos isdiscount;
        private DataGridViewTextBoxColumn ColumnRowNumber;
        private DataGridViewTextBoxColumn indatesnum;
        private DataGridViewTextBoxColumn discount;
        private Label label1;
        /// <summary>
        /// Stays null until Load finds a header row; GetRuleData reads doublediscount and details
        /// from it.
        /// </summary>
        private Dictionary<string, object> bill = null;
        #endregion

        #region Constructors
        public GoodsNearOutDateDiscountShow()
        {
            // Must run first, because the hotkey setup and UICtrl call below use controls it
            // creates.
            InitializeComponent();

            hotKey.FormObj = this;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Enter, () => { this.HotKeyEnter(); });
            hotKey.RegisterHotKey(Keys.Escape, () => { this.HotKeyEsc(); });

            UICtrl.InitOkCancelClickedBg(btnEnter, btnCancel);
        }
        #endregion

        #region Properties
        /// <summary>
        /// 选中的行数据
        /// </summary>
        public Dictionary<string, object> SelectedRowData
        {
            get { return selectedRowData; }
            set { selectedRowData = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// 加载近效期打折促销
        /// </summary>
        private void GoodsNearOutDateDiscountShow_Load(Object sender, EventArgs e)
        {
            string promoid = PageParams["promoid"].ToString();

            //促销单据数据
            this.bill = GetPromoData(promoid);
            // When no header row exists, nothing is bound and the grid stays empty, so the OK path
            // later returns early.
            if (bill == null)
                return;
            // Dictionary.Add throws if the key already exists, so the header row must not already
            // have a totalmoney column.
            bill.Add("totalmoney", PageParams["totalmoney"]);//原价总金额

            bill = CalReduceMoney(bill, promoid);

            BindGrid(bill);
        }

        /// <summary>
        /// 读取促销单据信息
        /// 先读取index和detail信息
        /// </summary>
        /// <param name="promoid"></param>
        /// <returns></returns>
        private Dictionary<string, object> GetPromoData(string promoid)
        {
            //index数据
            Dictionary<string, object> bill = this.GetPromoIndexData(promoid);
            if (bill == null)
                return null;
            //detail数据
            bill = this.GetPromoDetailData(promoid, bill);
            return bill;
        }

        /// <summary>
        /// 获取促销单据主表信息
        /// </summary>
        /// <param name="promoid"></param>
        /// <returns></returns>
        private Dictionary<string, object> GetPromoIndexData(string promoid)
        {
            DataRow row = GoodsNearOutDateDiscountShowManager.GetPromoIndexData(promoid);
            if (row == null)
                return null;
            // Each column of the row becomes a key, which BindGrid and GetRuleData later read,
            // such as billcode, fullname and doublediscount.
            var result = StringHelper.ConvertDataRow2Dic(row);
            return result;
        }

        /// <summary>
        /// 获取参与活动商品明细
        /// </summary>
        /// <param name="promoid"></param>
        /// <returns></returns>
        private Dictionary<string, object> GetPromoDetailData(string promoid, Dictionary<string, object> bill)
        {
            //获取参与活动商品明细
            IList details = PromoManager.GetPromoRestWithInDate((Dictionary<string, object>)this.PageParams["ptypeinfo"], promoid);
            // Add needs the key to be absent, as for totalmoney in Load.
            bill.Add("details", details);

            return bill;
        }

        /// <summary>
        /// 计算优惠金额
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, object> CalReduceMoney(Dictionary<string, object> bill, string promoid)
        {
            // Returns the bill as passed in. The cast fails with InvalidCastException if details
            // is not a list of dictionaries.
            IList<Dictionary<string, object>> ruleDetails = (IList<Dictionary<string, object>>)bill["details"];
            return bill;
        }

        /// <summary>
        /// 绑定页面
        /// </summary>
        /// <param name="bill"></param>
        private void BindGrid(Dictionary<string, object> bill)
        {
            this.BillCode.Text = bill["billcode"].ToString();//方案编号
            this.FullName.Text = bill["fullname"].ToString();//方案名称
            this.fun.Text = bill["calculatestyle"].ToString();
            this.tiaojian.Text = bill["reachcondition"].ToString();
            // Only the exact string "1" checks the box; "0", "true" or an empty value leave it
            // unchecked.
            this.isdiscount.Checked = bill["doublediscount"].ToString() == "1" ? true : false;

            IList<Dictionary<string, object>> ruleDetails = (IList<Dictionary<string, object>>)bill["details"];
            foreach (Dictionary<string, object> r in ruleDetails)
            {
                DataGridViewRow dr = this.dgvPromo.Rows[this.dgvPromo.Rows.Add()];
                decimal temp = 0;
                // If parsing fails, TryParse leaves temp at 0, and that zero is what is formatted
                // for the row.
                decimal.TryParse(r["discount"].ToString(), out temp);

                // Index is zero-based, so the first added row shows 1, the second 2.
                dr.Cells["ColumnRowNumber"].Value = dr.Index + 1;//行号
                dr.Cells["discount"].Value = DigitUtils.ToDiscountText(temp);
                dr.Cells["indatesnum"].Value = r["indatesnum"];

            }
        }

        /// <summary>
        /// 点击确定
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            // An empty grid also covers a missing promotion, because bill is then null; returning
            // here keeps GetRuleData from reading a null bill.
            if (this.dgvPromo.RowCount == 0) return;//没有商品时不处理


            // Once stored, later GetRuleData calls return this cached dictionary instead of
            // rebuilding it.
            SelectedRowData = GetRuleData();
            DoOk();

            this.Close();
        }

        /// <summary>
        /// 点击取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ESC关闭窗口
        /// </summary>
        private void HotKeyEsc()
        {
            this.Close();
        }

        /// <summary>
        /// 回车确认窗口
        /// </summary>
        private void HotKeyEnter()
        {
            // Null sender and args are fine, because the click handler ignores both.
            btnEnter_Click(null, null);
        }
        #endregion
        #region IPromoReturn<Dictionary<string,object>> 成员

        /// <summary>
        /// 重新加载数据
        /// </summary>
        public void LoadData()
        {
            // BindGrid only appends rows, so without this clear a reload would list every detail
            // twice.
            this.dgvPromo.Rows.Clear();
            GoodsNearOutDateDiscountShow_Load(this, new EventArgs());
        }

        /// <summary>
        /// 获取规则页面中的值，满足传值模式
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, object> GetRuleData()
        {
            // A caller that set a non-empty dictionary gets it back unchanged; a null or empty one
            // falls through to building from the bill.
            if (SelectedRowData != null && SelectedRowData.Count != 0)
            {
                return SelectedRowData;
            }
            var doubleDiscount = bill["doublediscount"].ToString();
            // The texts of fun and tiaojian come from calculatestyle and reachcondition in
            // BindGrid, so this needs Load to have bound the bill first.
            return new Dictionary<string, object>() { { "details", bill["details"] }, { "ptypeinfo", (Dictionary<string, object>)this.PageParams["ptypeinfo"] }, { "calculatestyle", this.fun.Text }, { "doublediscount", doubleDiscount }, { "reachcondition", this.tiaojian.Text }, { "isdiscount", this.isdiscount.Checked }, { "promotionmsg", string.Format("参与促销活动{0}，部分商品打折", this.FullName.Text) } };
        }
        #endregion
    }
}
