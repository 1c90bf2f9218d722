/*
 * Turns the chosen buy-over gift rule into gift rows on the owning retail form's grid. When the
 * result check runs, it reads the rule data and adds one row per gift product. Each row gets a
 * price derived from its total, is marked as a gift, takes its salesperson from the grid's first
 * row, and may prompt for a free custom item or request a stock transfer. If the data is empty,
 * cancelPromo is set. If a free-item prompt is declined, cancelPromo is set and every row added in
 * this run is removed. Otherwise promoDesc takes the rule's promotion message.
 */
using Calmebex.PosBLL;
using Calmebex.PosUI;
using Calmebex.PosUI.UIHelper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Calmebex.PosUI.Promo
{
    public class BuyOverHandselGifPager : PromoTypeExecuteBasePager
    {
        public BuyOverHandselGifPager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        /// <summary>
        /// A new BuyOverHandselGifShow instance is built on every call.
        /// </summary>
        protected override BaseForm GetTargetForm()
        {
            return new BuyOverHandselGifShow(); ;
        }

        private Dictionary<string, object> GetRule()
        {
            var retailData = this.GetRuleData();
            return retailData;
        }

        /// <summary>
        /// doRetailData runs before the empty check so that empty data still sets cancelPromo to
        /// true; promoDesc is then left as it was.
        /// </summary>
        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            var retailData = GetRule();
            doRetailData(retailData);
            if (retailData.Count == 0)
            {
                return;
            }
            promoDesc = retailData["promotionmsg"].ToString();
        }

        /// <summary>
        /// 赠品，选中的数据放置到零售单中去
        /// </summary>
        /// <param name="selectedData"></param>
        private void doRetailData(Dictionary<string, object> selectedData)
        {
            if (selectedData.Count == 0)
            {
                cancelPromo = true;
                return;
            }
            else
            {
                cancelPromo = false;
            }
            // A null or empty list returns with cancelPromo already false, so the promotion goes
            // ahead with no gift rows added.
            IList<Dictionary<string, object>> pList =
                (IList<Dictionary<string, object>>)selectedData["ptypelist"];

            //不选赠品则返回
            if (pList == null || pList.Count == 0)
            {
                return;
            }
            // The cast throws if the owning form is not a RetailForm.
            RetailForm retailForm = (RetailForm)this.Context.OwningForm;

            // Collects the rows added in this run so they can all be removed together if a later
            // gift cancels the promotion.
            List<DataGridViewRow> pa = new List<DataGridViewRow>();

            foreach (var rowdata in pList)
            {
                int rowInx = ((DataGridView)retailForm.dgvMain).Rows.Add();

                var row = retailForm.dgvMain.Rows[rowInx];
                row.Cells["pid"].Value = rowdata["pid"];
                row.Cells["tax"].Value = rowdata["tax"];
                row.Cells["fullname"].Value = rowdata["fullname"];
                row.Cells["standard"].Value = rowdata["standard"];
                row.Cells["itemname"].Value = "";
                row.Cells["unitname"].Value = rowdata["unitsname"];

                // Unit price is the gift's total divided by its quantity, e.g. ntotal 10 and qty 4
                // give 2.5 before ToPrice rounding; a qty of 0 throws DivideByZeroException.
                decimal newPrice = DigitUtils.ToPrice(Convert.ToDecimal(rowdata["ntotal"]) / Convert.ToDecimal(rowdata["qty"]));
                row.Cells["retailprice"].Value = newPrice;
                // With a discount of 1, retailprice and price hold the same value.
                row.Cells["discount"].Value = DigitUtils.ToDiscount(1);
                row.Cells["price"].Value = newPrice;
                decimal num = Convert.ToDecimal(rowdata["qty"]);
                row.Cells["qty"].Value = num;
                row.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal(rowdata["ntotal"]));
                row.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(rowdata["ntotal"]));
                row.Cells["unitid"].Value = rowdata["unitsid"];
                row.Cells["unitrate"].Value = rowdata["rate"];

                row.Cells["state"].Value = 0;
                row.Cells["itemid"].Value = 0;
                //为了区分是组合产品还是自由项管理的商品而设置的字段
                row.Cells["iscombined"].Value = rowdata["customitemfrom"];
                row.Cells["id"].Value = 0;
                row.Cells["barcode"].Value = rowdata["entrycode"];
                row.Cells["isgift"].Value = 1;

                row.Cells["ifserial"].Value = rowdata["ifserial"];
                row.Cells["billcomment"].Value = "促销赠品";
                row.Cells["usercode"].Value = rowdata["usercode"];
                row.Cells["promotype"].Value = 2;
                ((DataGridView)retailForm.dgvMain).CurrentCell = ((DataGridView)retailForm.dgvMain).Rows[rowInx].Cells["rowIndex"];

                // A row was just added, so this check always passes; if the grid was empty before,
                // row 0 is the new gift row, which copies its own unset salesperson cells.
                if (((DataGridView)retailForm.dgvMain).Rows.Count > 0)
                {
                    row.Cells["saleeid"].Value = ((DataGridView)retailForm.dgvMain).Rows[0].Cells["saleeid"].Value;
                    row.Cells["saleefullname"].Value = ((DataGridView)retailForm.dgvMain).Rows[0].Cells["saleefullname"].Value;
                    row.Cells["saleeusercode"].Value = ((DataGridView)retailForm.dgvMain).Rows[0].Cells["saleeusercode"].Value;
                }


                // Prompts only when both custom item fields are non-empty and free-item management
                // is on.
                if (rowdata["customitemid"].ToString() != ""
                    && rowdata["customitemfrom"].ToString() != ""
                    && SysDataCache.IsFreeItem)
                {
                    var frm = new FreeCustomItemSelector(Convert.ToInt32(rowdata["customitemid"]), Convert.ToInt32(rowdata["customitemfrom"]));
                    frm.ShowDialog();
                    if (frm.DialogResult == DialogResult.OK)
                    {
                        row.Cells["itemname"].Value = frm.returnvalue["itemname"];
                        row.Cells["itemid"].Value = frm.returnvalue["itemid"];
                    }
                    else
                    {
                        // Declining removes the current row at once, because it is not yet in pa.
                        // Earlier gift rows are removed by the loop after this one.
                        cancelPromo = true;
                        ((DataGridView)retailForm.dgvMain).Rows.RemoveAt(rowInx);
                        retailForm.lblTip.Text = "自由项管理商品必须选择自由项！";
                        break;
                    }
                }
                PromoHelper.ChoiceGoodOrder(row);
                pa.Add(row);
                if (PosConfigInfo.AllowTransferGoods)
                {

                    if ((rowdata["iscombinationproduct"]
                        ?? "0").ToString() != "1"
                        && (rowdata["isservice"] ?? "0").ToString() != "1")
                    {//服务项目或组合产品不需要调拨验证
                        decimal num1 = Convert.ToDecimal(rowdata["qty"]);
                        string _usercode = rowdata["usercode"].ToString();
                        // Quantity times rate gives the amount checked against stock, e.g. qty 2
                        // and rate 12 give 24; a transfer is requested only when the check reports
                        // too little.
                        if (!StockQueryForTransfer.CheckEditGoodsCountIsEnough(num1 * Convert.ToDecimal(rowdata["rate"]), _usercode, retailForm))
                        {
                            StockQueryForTransfer.TransferGoods(num1 * Convert.ToDecimal(rowdata["rate"]), _usercode, retailForm);
                        }
                    }
                }
            }
            // Rows are removed only when a declined free-item prompt set cancelPromo during this
            // run.
            foreach (DataGridViewRow dr in pa)
            {
                if (cancelPromo)
                {
                    ((DataGridView)retailForm.dgvMain).Rows.Remove(dr);
                }
            }
        }

        /// <summary>
        /// Writes promotion type 2 to every row of the grid, including rows that are not gifts.
        /// </summary>
        private void SetPromoType(RetailForm retailForm)
        {
            for (int i = 0; i < retailForm.dgvMain.Rows.Count; i++)
            {
                retailForm.dgvMain.Rows[i].Cells["PromoType"].Value = 2;
            }
        }
    }
}
