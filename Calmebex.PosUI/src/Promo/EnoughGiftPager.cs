/*
 * Applies a "spend enough, get a gift" promotion to the retail bill grid. When promotion details
 * are confirmed, the rule data from the base pager drives doRetailData. That method first tags
 * qualifying bill rows with the promotion name, then appends one gift row per gift entry. A gift
 * row may prompt for a free item or trigger a stock transfer. If a free-item prompt is cancelled,
 * cancelPromo is set and the gift rows added so far are removed again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using System.Collections;
using Calmebex.MessageBoxForm;
using Newtonsoft.Json;
using System.Resources;
using LitJson;

namespace Calmebex.PosUI.Promo
{
    public class EnoughGiftPager : PromoTypeExecuteBasePager
    {
        public EnoughGiftPager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        /// <summary>
        /// The base pager uses this form to show the promotion's details.
        /// </summary>
        protected override BaseForm GetTargetForm ()
        {
            return new EnoughGiftShow();
        }

        /// <summary>
        /// Returns the base pager's rule data unchanged. An empty dictionary means no rule was
        /// chosen.
        /// </summary>
        private Dictionary<string, object> GetRule()
        {
            Dictionary<string, object> dicRuleData = base.GetRuleData();
            return dicRuleData;

        }

        /// <summary>
        /// Runs when the detail form reports its result. doRetailData runs before promoDesc is
        /// read, so an empty rule sets cancelPromo and leaves promoDesc untouched.
        /// </summary>
        protected override void PromoDetailsExecuteResult(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Dictionary<string, object> dicRuleData = GetRule();
            doRetailData(dicRuleData);
            if (dicRuleData.Count > 0)
                this.promoDesc = dicRuleData["promotionmsg"].ToString();
        }

        /// <summary>
        /// Writes the promotion into the bill grid. cancelPromo is true when there is no rule or
        /// when a required free-item choice is abandoned, and false otherwise, including when
        /// ptypelist is null or empty.
        /// </summary>
        private void doRetailData(Dictionary<string, object> selectedData)
        {//单据界面赋值 
            if (selectedData.Count == 0)
            {
                cancelPromo = true;
                return;
            }
            else
            {
                cancelPromo = false;
            }
            RetailForm retailForm = (RetailForm)Context.OwningForm;
            // dgvretail is read before any gift rows are added, so index i matches
            // dgvMain.Rows[i]. Gift rows appended below are never tagged by this loop.
            IList<Dictionary<string, object>> dgvretail = Calmebex.AppUtils.StringHelper.ConvertDGVData2List(((RetailForm)Context.OwningForm).dgvMain);//商品列表数据          
            IList<Dictionary<string, object>> ptypelist = (IList<Dictionary<string, object>>)selectedData["ptypelist"];
            if (ptypelist == null || ptypelist.Count == 0)
                return;
            List<DataGridViewRow> rowlist = new List<DataGridViewRow>();
            for (int i = 0; i < dgvretail.Count; i++)
            {               
                foreach (Dictionary<string, object> item in ptypelist)
                {                   
                    Dictionary<string, object> goods = item;
                    // With calculatestyle "0", every non-gift row gets the promotion name. This
                    // happens once for each ptypelist entry. Otherwise only rows whose pid equals
                    // the entry's cxpid are tagged.
                    if (selectedData["calculatestyle"].ToString() == "0")
                    {
                        if (dgvretail[i]["isgift"].ToString() != "1")
                        {
                            // "无" is the cell's empty marker, so the name replaces it. Any other
                            // value gets ",promoname" appended, for example "A" becomes "A,B".
                            if (retailForm.dgvMain.Rows[i].Cells["showpromoname"].Value.ToString() == "无")
                                retailForm.dgvMain.Rows[i].Cells["showpromoname"].Value = selectedData["promoname"];
                            else
                                retailForm.dgvMain.Rows[i].Cells["showpromoname"].Value = retailForm.dgvMain.Rows[i].Cells["showpromoname"].Value.ToString() + "," + selectedData["promoname"];
                        }
                    }
                    else
                    {
                        if (dgvretail[i]["pid"].ToString() == goods["cxpid"].ToString() && dgvretail[i]["isgift"].ToString() != "1")
                        {
                            if (retailForm.dgvMain.Rows[i].Cells["showpromoname"].Value.ToString() == "无")
                                retailForm.dgvMain.Rows[i].Cells["showpromoname"].Value = selectedData["promoname"];
                            else
                                retailForm.dgvMain.Rows[i].Cells["showpromoname"].Value = retailForm.dgvMain.Rows[i].Cells["showpromoname"].Value.ToString() + "," + selectedData["promoname"];
                        }
                    }
                }
            }

            foreach (Dictionary<string, object> item in ptypelist)
            {
                Dictionary<string, object> goods = item;
                // An entry without pid shows a message and is skipped. Later entries are still
                // added.
                if (!goods.ContainsKey("pid"))
                {
                    ExtMessageBox.Show("赠品不存在或者没有权限，无法执行该促销方案");
                    continue;
                }
                else
                {
                    // The row is added first and then filled through dgvrow. If filling fails
                    // partway, the row stays in the grid.
                    int idx = retailForm.dgvMain.Rows.Add();
                    retailForm.dgvMain.Rows[idx].Cells["promotype"].Value = 2;
                    DataGridViewRow dgvrow = retailForm.dgvMain.Rows[idx];
                    dgvrow.Cells["pid"].Value = goods["pid"];
                    dgvrow.Cells["tax"].Value = goods["tax"];
                    dgvrow.Cells["fullname"].Value = goods["fullname"];
                    dgvrow.Cells["standard"].Value = goods["standard"];
                    dgvrow.Cells["itemname"].Value = "";
                    dgvrow.Cells["unitname"].Value = goods["unitsname"];
                    // The unit price is the gift's total divided by its quantity, for example
                    // ntotal 10 and qty 4 gives 2.5 before ToPrice rounding. A qty of 0 throws
                    // DivideByZeroException. The discount is fixed at 1, so price equals
                    // retailprice.
                    decimal retailprice = DigitUtils.ToPrice(Convert.ToDecimal(goods["ntotal"]) / Convert.ToDecimal(goods["qty"]));
                    dgvrow.Cells["retailprice"].Value = retailprice;
                    dgvrow.Cells["discount"].Value = DigitUtils.ToDiscount(1m);
                    dgvrow.Cells["price"].Value = retailprice;

                    decimal usequantity;
                    dgvrow.Cells["qty"].Value = usequantity = Convert.ToDecimal(goods["qty"]);
                    dgvrow.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal(goods["ntotal"]));
                    dgvrow.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(goods["ntotal"]));
                    dgvrow.Cells["unitid"].Value = goods["unitsid"];
                    dgvrow.Cells["unitrate"].Value = goods["rate"];
                    dgvrow.Cells["state"].Value = 1;
                    dgvrow.Cells["itemid"].Value = 0;
                    dgvrow.Cells["iscombined"].Value = goods["customitemfrom"];
                    dgvrow.Cells["id"].Value = 0;
                    dgvrow.Cells["barcode"].Value = goods["entrycode"];
                    dgvrow.Cells["isgift"].Value = 1;
                    dgvrow.Cells["ifserial"].Value = goods["ifserial"];
                    dgvrow.Cells["billcomment"].Value = "促销赠品";
                    dgvrow.Cells["usercode"].Value = goods["usercode"];
                    dgvrow.Cells["promotype"].Value = 2;
                    // A row was just added, so this is always true. Row 0 may be the gift row
                    // itself when the bill was empty. The gift takes the salesperson from the
                    // first bill row.
                    if (retailForm.dgvMain.Rows.Count > 0)
                    {
                        dgvrow.Cells["saleeid"].Value = retailForm.dgvMain.Rows[0].Cells["saleeid"].Value;
                        dgvrow.Cells["saleefullname"].Value = retailForm.dgvMain.Rows[0].Cells["saleefullname"].Value;
                        dgvrow.Cells["saleeusercode"].Value = retailForm.dgvMain.Rows[0].Cells["saleeusercode"].Value;
                    }

                    // The selector opens only when both custom item ids are non-empty and
                    // IsFreeItem is on.
                    if (goods["customitemid"].ToString() != "" && goods["customitemfrom"].ToString() != "" && SysDataCache.IsFreeItem)
                    {
                        FreeCustomItemSelector selector = new FreeCustomItemSelector(Convert.ToInt32(goods["customitemid"]), Convert.ToInt32(goods["customitemfrom"]));
                        selector.ShowDialog();
                        if (selector.DialogResult == DialogResult.OK)
                        {
                            dgvrow.Cells["itemname"].Value = selector.returnvalue["itemname"];
                            dgvrow.Cells["itemid"].Value = selector.returnvalue["itemid"];
                        }
                        else
                        {
                            // The current row is removed here because it has not reached rowlist
                            // yet. The break stops all remaining gifts. The cleanup loop then
                            // removes the gift rows added earlier.
                            retailForm.dgvMain.Rows.RemoveAt(idx);
                            retailForm.lblTip.Text = "自由项管理商品必须选择自由项！";
                            cancelPromo = true;
                            break;
                        }
                    }

                    PromoHelper.ChoiceGoodOrder(dgvrow);

                    rowlist.Add(dgvrow);

                    // Combination products and services are skipped. A null flag value counts as
                    // "0", but a missing key throws. The stock needed is qty times the unit rate,
                    // for example qty 2 at rate 6 checks 12 base units. A transfer is started only
                    // when that check fails.
                    if (PosConfigInfo.AllowTransferGoods)
                    {
                        if ((goods["iscombinationproduct"] ?? "0").ToString() != "1" && (goods["isservice"] ?? "0").ToString() != "1")
                        {//套餐商品和服务项目不走调货
                            decimal qty;
                            qty = Convert.ToDecimal(goods["qty"]);
                            string usercode = goods["usercode"].ToString();
                            if (!UIHelper.StockQueryForTransfer.CheckEditGoodsCountIsEnough((qty * Convert.ToDecimal(goods["rate"])), usercode, retailForm))
                            {
                                UIHelper.StockQueryForTransfer.TransferGoods((qty * Convert.ToDecimal(goods["rate"])), usercode, retailForm);
                            }
                        }
                    }
                }
            }


            //促销取消 清除刚才添加的行
            foreach (DataGridViewRow row in rowlist)
            {
                // cancelPromo can only have become true inside the gift loop at this point. So all
                // rows in rowlist are removed together, and kept ones stay.
                if (cancelPromo)
                {
                    retailForm.dgvMain.Rows.Remove(row);
                }

            }

        }

        /// <summary>
        /// Sets PromoType to 2 on every row in the grid, covering original items as well as gifts.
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
