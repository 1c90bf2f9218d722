/*
 * Crash recovery for the bill being entered on the retail screen. SaveFileData writes the grid
 * rows and a name/value table of bill state, taken from RetailVar and the form, into one XML file
 * with its schema. It deletes the file instead when the grid is empty or the screen is in
 * QuerySale. GetLastData asks the user when the file holds detail rows. On yes it adds those rows
 * to the grid, restores the header values, then renumbers, recalculates money and refreshes the
 * grid; on no it deletes the file. Errors in either method are logged, not thrown.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Logging = Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 正在录入的单据（明细、会员卡、优惠券、促销）随时存到程序目录的 RetailData.xml，程序异常退出后再打开零售页面时
    /// 可以恢复；明细清空（新单）和交易查询查看已保存的单据时没有这个文件
    /// </summary>
    public static class DataToFile
    {
        /// <summary>
        /// The path sits beside the executable and is worked out again on each access.
        /// </summary>
        private static string FileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RetailData.xml"); }
        }

        /// <summary>
        /// 恢复后还是数值的明细列
        /// </summary>
        private static readonly string[] DecimalColumns = { "qty", "price", "retailprice", "discount", "total", "retailtotal", "unitrate", "tax", "oldqty", "goodscostprice" };

        /// <summary>
        /// 保存当前单据
        /// </summary>
        public static void SaveFileData(RetailForm form)
        {
            try
            {
                // An empty bill or a saved bill being viewed must not be offered for recovery, so
                // any existing file is removed.
                if (form.dgvMain.Rows.Count == 0 || RetailVar.RetailCurrState == RetailState.QuerySale)
                {
                    if (File.Exists(FileName)) File.Delete(FileName);
                    return;
                }
                // The DataSet name becomes the root element of the XML.
                DataSet ds = new DataSet("RetailData");
                DataTable detail = StringHelper.GetDgvToTable(form.dgvMain);
                detail.TableName = "dgvMain";
                ds.Tables.Add(detail);
                // Header values are stored as name/value rows, so GetLastData matches them by
                // name, and a name its switch doesn't handle is simply passed over.
                DataTable head = new DataTable("head");
                head.Columns.Add("name");
                head.Columns.Add("value");
                head.Rows.Add("BillCode", form.BillCode.Text);
                // Enums are stored as their integer values and turned back into enums with
                // Convert.ToInt32.
                head.Rows.Add("RetailCurrState", ((int)RetailVar.RetailCurrState).ToString());
                head.Rows.Add("BillType", ((int)RetailVar.BillType).ToString());
                head.Rows.Add("BuyBackType", ((int)RetailVar.BuyBackType).ToString());
                head.Rows.Add("posBillNumberID", RetailVar.posBillNumberID.ToString());
                head.Rows.Add("backBillNumberID", RetailVar.backBillNumberID.ToString());
                head.Rows.Add("BillDescription", RetailVar.BillDescription);
                head.Rows.Add("PreMoney", form.PreMoney);
                head.Rows.Add("VipCardId", RetailVar.VipCardId.ToString());
                head.Rows.Add("CouponCode", form.CouponCode);
                head.Rows.Add("PromoRuleId", RetailVar.PromoRuleId.ToString());
                head.Rows.Add("PromoIDs", RetailVar.PromoIDs);
                head.Rows.Add("PromoName", RetailVar.PromoName);
                head.Rows.Add("PromotionMsg", RetailVar.PromotionMsg);
                ds.Tables.Add(head);
                // WriteSchema embeds the column types so that ReadXml with ReadSchema can rebuild
                // the same tables.
                ds.WriteXml(FileName, XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                Logging.Log.Error("保存当前单据失败", ex);
            }
        }

        /// <summary>
        /// 有上次没有完成的单据时询问是否恢复到界面上
        /// </summary>
        public static void GetLastData(RetailForm form)
        {
            if (!File.Exists(FileName)) return;
            try
            {
                DataSet ds = new DataSet();
                ds.ReadXml(FileName, XmlReadMode.ReadSchema);
                DataTable detail = ds.Tables["dgvMain"];
                // A file without detail rows is left in place, and the user isn't asked.
                if (detail == null || detail.Rows.Count == 0) return;
                if (ExtMessageBox.Show("系统检测到上次有未完成的交易，是否恢复？", "系统提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    // Declining discards the saved bill, so the question isn't asked again at the
                    // next start.
                    File.Delete(FileName);
                    return;
                }
                foreach (DataRow dr in detail.Rows)
                {
                    // Each saved row is appended as a new grid row.
                    DataGridViewRow row = form.dgvMain.Rows[form.dgvMain.Rows.Add()];
                    foreach (DataColumn column in detail.Columns)
                    {
                        // Saved columns the grid doesn't have, and null values, are skipped.
                        if (!form.dgvMain.Columns.Contains(column.ColumnName) || dr[column] == DBNull.Value) continue;
                        decimal value;
                        if (Array.IndexOf(DecimalColumns, column.ColumnName) >= 0 && decimal.TryParse(dr[column].ToString(), out value))
                            row.Cells[column.ColumnName].Value = value;
                        else
                            row.Cells[column.ColumnName].Value = dr[column].ToString();
                    }
                }
                DataTable head = ds.Tables["head"];
                if (head != null)
                {
                    foreach (DataRow dr in head.Rows)
                    {
                        // A null value becomes an empty string; for the numeric names Convert then
                        // throws, and the catch below logs it and ends the restore.
                        string value = dr["value"] == DBNull.Value ? string.Empty : dr["value"].ToString();
                        switch (dr["name"].ToString())
                        {
                            case "BillCode": form.BillCode.Text = value; break;
                            case "BillType": RetailVar.BillType = (BillType)Convert.ToInt32(value); break;
                            case "BuyBackType": RetailVar.BuyBackType = (BuyBackSteps)Convert.ToInt32(value); break;
                            case "posBillNumberID": RetailVar.posBillNumberID = Convert.ToInt32(value); break;
                            case "backBillNumberID": RetailVar.backBillNumberID = Convert.ToInt32(value); break;
                            case "BillDescription": RetailVar.BillDescription = value; break;
                            case "PreMoney": form.PreMoney = value; break;
                            // The member card is looked up again by its id rather than restored
                            // from saved fields.
                            case "VipCardId": DoFormData.GetVipCardInfoById(Convert.ToInt32(value), 1); break;
                            case "CouponCode":
                                // The saved coupon text is split on commas, dropping blank
                                // entries, and the codes are added to CouponCodes before the form
                                // is refreshed.
                                form.CouponCodes.AddRange(value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                                Coupon.CouponUtility.RefreshCouponCode(form);
                                break;
                            case "PromoRuleId": RetailVar.PromoRuleId = Convert.ToDecimal(value); break;
                            case "PromoIDs": RetailVar.PromoIDs = value; break;
                            case "PromoName": RetailVar.PromoName = value; break;
                            case "PromotionMsg": RetailVar.PromotionMsg = value; break;
                            case "RetailCurrState":
                                //退货中的单据恢复为退货，促销后的恢复为促销，其它恢复为销售中
                                RetailState state = (RetailState)Convert.ToInt32(value);
                                RetailVar.SetRetailCurrState(state == RetailState.BuyBack || state == RetailState.Promo ? state : RetailState.Write);
                                break;
                        }
                    }
                }
                // Runs after the rows and header values are in place, so the totals include the
                // restored rows.
                EditBillClass.UpdateMainFormGridRowIndex();
                EditBillClass.ReCalMoney(1);
                form.DoChangeGrid();
                form.lblTip.Text = "已恢复上次未完成的交易";
            }
            catch (Exception ex)
            {
                Logging.Log.Error("恢复上次的单据失败", ex);
            }
        }
    }
}
