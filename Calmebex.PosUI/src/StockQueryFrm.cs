/*
 * Lists stock quantities of goods matching a keyword in a set of warehouses, and in transfer mode
 * sends a request to move stock from a chosen row's warehouse into this POS's warehouse. The
 * parallel lists kids and knames decide which warehouses Query asks: Query calls the stock web
 * service once per warehouse and merges the answers into one table. The transfer constructor first
 * runs the query constructor, then replaces the warehouse lists and shows the OK button. Pick
 * checks the requested quantity against the selected row before posting the request.
 * QueryGoodsCount looks up this warehouse's stock of the constructor's filter, apart from the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Calmebex.AppUtils;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using LitJson;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 库存查询：按商品查所选仓库（默认本仓库）的库存。
    /// 调货申请：列出本门店其他仓库中该商品的库存，选一个仓库，申请把调货数量调入本仓库。
    /// </summary>
    public class StockQueryFrm : ListSelectorForm
    {
        /// <summary>
        /// Keeps the constructor's keyword; QueryGoodsCount uses it rather than what is currently
        /// typed in txtPtype.
        /// </summary>
        private string filter;
        private bool transfer;
        private TextBoxPos txtPtype;
        private TextBoxPos txtKtype;
        private TextBoxPos txtQty;
        /// <summary>
        /// kids[i] and knames[i] describe the same warehouse, and Query indexes both with one
        /// counter, so they must keep equal length and order.
        /// </summary>
        private List<string> kids = new List<string>();
        private List<string> knames = new List<string>();

        /// <summary>
        /// 库存查询
        /// </summary>
        public StockQueryFrm(RetailForm retailForm)
            : this(string.Empty, retailForm)
        {
        }

        /// <summary>
        /// 查 filter（商品编号等）的库存
        /// </summary>
        public StockQueryFrm(string filter, RetailForm retailForm)
            : base("库存查询", 720)
        {
            this.filter = filter;
            txtPtype = AddFilter("商品", 150);
            txtPtype.Text = filter;
            txtKtype = AddFilter("仓库", 150);
            txtKtype.ReadOnly = true;
            txtKtype.DoubleClick += (s, e) => SelectKtype();
            // The default query scope is only this POS's own warehouse.
            kids.Add(PosConfigInfo.KID.ToString());
            knames.Add(PosConfigInfo.KFullName);
            txtKtype.Text = PosConfigInfo.KFullName;
            // The names must match the DataTable columns built in Query so the grid binds them.
            // The hidden ktypeid and ptypeid are what Pick sends in a transfer request.
            AddColumn("ktypeid", "ktypeid", false);
            AddColumn("ptypeid", "ptypeid", false);
            AddColumn("kfullname", "仓库");
            AddColumn("pusercode", "商品编号");
            AddColumn("pfullname", "商品名称");
            AddColumn("qty", "库存数量");
            // Plain stock query has no confirm action; the transfer constructor shows the button
            // again.
            btnOk.Visible = false;
            btnCancel.Text = "关  闭";
        }

        /// <summary>
        /// 调货申请：transfCount 为要调入本仓库的数量（基本单位）
        /// </summary>
        public StockQueryFrm(decimal transfCount, string filter, RetailForm retailForm)
            : this(filter, retailForm)
        {
            // Runs after the filter constructor, so these settings override it.
            transfer = true;
            lblTitle.Text = "调货申请";
            txtQty = AddFilter("调货数量", 80);
            txtQty.Text = DigitUtils.ToQty(transfCount).ToString();
            btnOk.Visible = true;
            btnOk.Text = "调货申请";
            btnCancel.Text = "取  消";
            // 调出仓库：本门店未停用的其他仓库
            using (KtypeSelector ks = new KtypeSelector(0, true))
            {
                ks.GetAllKtypeForTransfer();
                // The lists are taken before the selector is disposed, and they replace the
                // default own-warehouse entry.
                kids = ks.ktypeidListForAllot;
                knames = ks.kFullNameListForAllot;
            }
            txtKtype.Text = string.Join(";", knames);
        }

        private void SelectKtype()
        {
            // Transfer mode opens the selector with the same arguments the transfer constructor
            // used; plain query uses the other form.
            using (KtypeSelector ks = transfer ? new KtypeSelector(0, true) : new KtypeSelector(1, false))
            {
                if (ks.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
                // The selector returns ';'-joined text, possibly with a trailing ';'. For example,
                // "3;5;" becomes "3;5" and then ["3","5"]. Names are split the same way, so each
                // id stays paired with its name.
                kids = ks.ktypeidlist.ToString().TrimEnd(';').Split(';').ToList();
                knames = ks.kfullnamelist.ToString().TrimEnd(';').Split(';').ToList();
                txtKtype.Text = string.Join(";", knames);
            }
            Query();
        }

        /// <summary>
        /// 本仓库中该商品的库存；查不到（单机、联网失败、本机没有该商品）时为 null
        /// </summary>
        public decimal? QueryGoodsCount()
        {
            // When several goods match, the row whose usercode equals the filter exactly is
            // preferred; otherwise the first row is used. For example, with filter "A1" and rows
            // "A10", "A1", the second row is chosen.
            DataSet ds = PtypeManager.GetTransferPtypeWithFilter(filter);
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0) return null;
            DataRow goods = ds.Tables[0].Rows[0];
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (row["usercode"].ToString() == filter)
                {
                    goods = row;
                    break;
                }
            }
            BillDetail detail = new BillDetail();
            detail.PID = Convert.ToInt32(goods["pid"]);
            detail.UserCode = goods["usercode"].ToString();
            detail.FullName = goods["fullname"].ToString();
            return PosSaleBillManager.QueryGoodsCount(detail);
        }

        protected override void Query()
        {
            // The columns default to string type, so each added value is stored as its string
            // form.
            DataTable dt = new DataTable();
            foreach (string column in new string[] { "ktypeid", "ptypeid", "kfullname", "pusercode", "pfullname", "qty" })
                dt.Columns.Add(column);
            // Without a connection the grid gets the empty table and no message is shown.
            if (RetailUIUtils.CheckConnectInternet())
            {
                for (int i = 0; i < kids.Count; i++)
                {
                    List<GoodsStockInfo> goods = QueryStocks(txtPtype.Text.Trim(), kids[i]);
                    // A failed warehouse shows one message and stops the loop. Rows already
                    // gathered from earlier warehouses are still shown.
                    if (goods == null)
                    {
                        ExtMessageBox.Show("联网失败！");
                        break;
                    }
                    foreach (GoodsStockInfo info in goods)
                        dt.Rows.Add(kids[i], info.ptypeid, knames[i], info.pusercode, info.pfullname, DigitUtils.ToQty(info.qty ?? 0));
                }
            }
            grid.DataSource = dt;
        }

        /// <summary>
        /// 仓库中名称、编号等含关键字的商品的库存；联网失败时为 null
        /// </summary>
        private static List<GoodsStockInfo> QueryStocks(string keyword, string kid)
        {
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add("pkeyword", keyword);
            parms.Add("ktypeid", kid);
            parms.Add("posid", PosConfigInfo.ID.ToString());
            JsonData param = new JsonData();
            param["database"] = MasterFormManager.DataBase;
            // The parameter dictionary is sent as a JSON string nested inside the request JSON,
            // not as an object.
            param["parms"] = JsonMapper.ToJson(parms);
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosStockQueryDataService.ajax/GetGoodsStocksList", MasterFormManager.ServiceUrl),
                MethodParams = param,
                Timeout = 30 * 1000
            });
            // Distinguishes failure (null) from no matching goods (an empty list), which lets
            // Query tell the two apart.
            if (!result.Status) return null;
            if (string.IsNullOrEmpty(result.Value) || result.Value == "null") return new List<GoodsStockInfo>();
            // Rewrites a null iscombined as 0 before deserializing, so that field reads as 0.
            return JsonUtils<List<GoodsStockInfo>>.FromJson(result.Value.Replace("\"iscombined\":null", "\"iscombined\":0"));
        }

        /// <summary>
        /// 调货申请：从选中行的仓库调货数量到本仓库，调出仓库的库存须足够
        /// </summary>
        protected override bool Pick()
        {
            decimal qty;
            // Parsed with the current culture; text that is empty, non-numeric, zero or negative
            // is rejected.
            if (!decimal.TryParse(txtQty.Text.Trim(), out qty) || qty <= 0)
            {
                ExtMessageBox.Show("调货数量必须大于0！");
                return false;
            }
            System.Windows.Forms.DataGridViewCellCollection cells = grid.CurrentRow.Cells;
            // Compares against the row's displayed stock. For example, a stock of 5 with a request
            // of 8 is refused.
            if (Convert.ToDecimal(cells["qty"].Value) < qty)
            {
                ExtMessageBox.Show("仓库'" + cells["kfullname"].Value + "'的库存不足，不能从该仓库调货！");
                return false;
            }
            // The row's warehouse is the source; SendTransferApply always uses this POS's
            // warehouse as the destination.
            if (!SendTransferApply(cells["ptypeid"].Value.ToString(), qty, cells["ktypeid"].Value.ToString()))
            {
                ExtMessageBox.Show("调货申请发送失败！");
                return false;
            }
            ExtMessageBox.Show("调货申请已发送！");
            return true;
        }

        private static bool SendTransferApply(string ptypeid, decimal qty, string outkid)
        {
            if (!RetailUIUtils.CheckConnectInternet()) return false;
            Dictionary<string, object> apply = new Dictionary<string, object>();
            apply.Add("ptypeid", ptypeid);
            apply.Add("qty", qty);
            apply.Add("outkid", outkid);
            apply.Add("inkid", PosConfigInfo.KID);
            apply.Add("sid", PosConfigInfo.SID);
            apply.Add("posid", PosConfigInfo.ID);
            JsonData param = new JsonData();
            param["database"] = MasterFormManager.DataBase;
            param["eid"] = UserInfo.EID;
            param["paramjson"] = JsonUtils<Dictionary<string, object>>.ToJson(apply);
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosTransferGoodsService.ajax/SaveTransferGoodsApply", MasterFormManager.ServiceUrl),
                MethodParams = param,
                Timeout = 30 * 1000
            });
            // Success needs both a successful call and a body of "true" in any letter case; any
            // other body counts as failure.
            return result.Status && string.Equals(result.Value, "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
