/*
 * Applies coupons to the sale shown on a RetailForm. On the sale screen ShowCouponInput takes a
 * discount or exchange coupon, rewrites or adds grid rows and recalculates. At checkout
 * InputCashCoupon turns a cash coupon into a coupon payment. Each accepted coupon goes through
 * AddCouponCode, which caches its record in the static coupons dictionary and appends its code to
 * retail.CouponCodes; RefreshCouponCode then rebuilds CouponCode and CouponNote from that list.
 * RemoveCouponCode finds each code's type through the dictionary, so only codes added through
 * AddCouponCode can be removed by type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosModel.Coupon;

namespace Calmebex.PosUI.Coupon
{
    /// <summary>
    /// 销售单上的优惠券：折扣券按折扣重算明细，兑换券加入兑换商品行，代金券在结算时作为“优惠券”付款。
    /// 本单用到的券号记在 RetailForm.CouponCodes / CouponCode 上，保存单据时由服务器核销。
    /// </summary>
    public static class CouponUtility
    {
        /// <summary>
        /// 代金券
        /// </summary>
        public const int CashCoupon = 1;

        /// <summary>
        /// 折扣券
        /// </summary>
        public const int DiscountCoupon = 2;

        /// <summary>
        /// 兑换券
        /// </summary>
        public const int ExchangeCoupon = 3;

        /// <summary>
        /// 已录入的券（券号 → 服务器返回的券信息）
        /// </summary>
        private static Dictionary<string, CouponCodeInfo> coupons = new Dictionary<string, CouponCodeInfo>();

        /// <summary>
        /// 销售界面【优惠券】：录入折扣券或兑换券
        /// </summary>
        public static void ShowCouponInput(RetailForm retail)
        {
            retail.lblTip.Text = "";
            // The register must be online before any dialog opens, because checking a coupon calls
            // CouponWebService.
            if (NetWork.SystemNetWorkStatus != NetWorkStatus.Work)
            {
                retail.lblTip.Text = "单机状态下不能使用优惠券";
                return;
            }
            // Coupon entry is allowed only in the three listed RetailState values.
            if (RetailVar.RetailCurrState != RetailState.Empty && RetailVar.RetailCurrState != RetailState.Write
                && RetailVar.RetailCurrState != RetailState.选中已经添加的商品)
            {
                retail.lblTip.Text = "当前状态不能录入优惠券";
                return;
            }
            CouponInputForm form = new CouponInputForm(retail, false);
            if (form.ShowDialog() != DialogResult.OK)
                return;
            CouponCodeInfo info = form.CouponInfo;
            // An exchange coupon may be used on an empty sale because it adds its own rows. A
            // discount coupon needs rows to discount.
            if (info.coupontype == ExchangeCoupon)
            {
                if (!AddExchangeGoods(retail, info))
                    return;
                RetailVar.SetRetailCurrState(RetailState.Write);
            }
            else if (retail.dgvMain.RowCount == 0)
            {
                retail.lblTip.Text = "请先录入商品再使用折扣券";
                return;
            }
            else
                DoDiscount(retail, info.couponvalue);
            // The code is recorded only after the rows have changed. A failed exchange, or a
            // discount on an empty grid, returns earlier and leaves CouponCodes untouched.
            AddCouponCode(retail, info);
            // This runs after the row changes so the recalculated money includes them.
            EditBillClass.ReCalMoney(1);
            UIHelper.Calculator.DoCaculatePreMoney();
            retail.DoChangeGrid();
            retail.lblTip.Text = string.Format("优惠券【{0}】录入成功", info.code);
        }

        /// <summary>
        /// 结算时录入代金券，返回一笔“优惠券”付款；取消时返回 null。结算取消时由 RemoveCouponCode(retail, 1) 撤销。
        /// </summary>
        public static BalanceResult InputCashCoupon(RetailForm retail)
        {
            CouponInputForm form = new CouponInputForm(retail, true);
            if (form.ShowDialog() != DialogResult.OK)
                return null;
            CouponCodeInfo info = form.CouponInfo;
            AddCouponCode(retail, info);
            // Money is the face value rounded by DigitUtils.ToTotal, so a face value of 50 pays
            // 50.00.
            return new BalanceResult
            {
                Style = PayStyle.Coupon,
                STyleName = EnumDescription.GetFieldText(PayStyle.优惠券),
                ATypeID = CouponWebService.GetCouponATypeID(),
                Money = DigitUtils.ToTotal(info.couponvalue),
                ReMark = string.Format("代金券({0})", info.code),
                VipCardId = -1
            };
        }

        /// <summary>
        /// 明细行是否是兑换券兑换的商品（兑换商品行上记有券号）
        /// </summary>
        public static bool IsRowUsedExchangeCoupon(DataGridViewRow row, RetailForm retail)
        {
            // Any non-empty couponcode cell marks the row. AddExchangeGoods is where that cell is
            // filled.
            return !string.IsNullOrEmpty(Convert.ToString(row.Cells["couponcode"].Value));
        }

        /// <summary>
        /// 从本单去掉某类券（1 代金券：结算取消时）
        /// </summary>
        public static void RemoveCouponCode(RetailForm retail, int couponType)
        {
            if (retail.CouponCodes == null)
                return;
            // Removes every code of the given type; codes missing from the dictionary stay.
            // Example: with A (cash) and B (discount), RemoveCouponCode(retail, 1) leaves B and
            // CouponCode becomes "B".
            retail.CouponCodes.RemoveAll(code => coupons.ContainsKey(code) && coupons[code].coupontype == couponType);
            RefreshCouponCode(retail);
        }

        /// <summary>
        /// 券号加入本单
        /// </summary>
        private static void AddCouponCode(RetailForm retail, CouponCodeInfo info)
        {
            // Re-entering a code overwrites its record. Entries stay in the static dictionary
            // after removal from a sale.
            coupons[info.code] = info;
            retail.CouponCodes.Add(info.code);
            RefreshCouponCode(retail);
        }

        internal static void RefreshCouponCode(RetailForm retail)
        {
            // Codes A and B become "A,B". An empty list clears the note.
            retail.CouponCode = string.Join(",", retail.CouponCodes.ToArray());
            retail.CouponNote.Text = retail.CouponCodes.Count == 0 ? "" : "优惠券：" + retail.CouponCode;
        }

        /// <summary>
        /// 折扣券：非赠品、非兑换商品的行按券的折扣重算单价和金额
        /// </summary>
        private static void DoDiscount(RetailForm retail, decimal couponDiscount)
        {
            foreach (DataGridViewRow row in retail.dgvMain.Rows)
            {
                if (Convert.ToString(row.Cells["isgift"].Value) == "1" || IsRowUsedExchangeCoupon(row, retail))
                    continue;
                // The current price is multiplied, not the retail price, so discount coupons
                // compound: 100 × 0.8 = 80, then × 0.9 = 72.
                decimal price = DigitUtils.ToPrice(Convert.ToDecimal(row.Cells["price"].Value ?? "0") * couponDiscount);
                decimal retailprice = Convert.ToDecimal(row.Cells["retailprice"].Value ?? "0");
                row.Cells["price"].Value = price;
                // Price 72 on retail 100 gives 0.72. A zero retail price shows 1 instead of
                // dividing by zero.
                row.Cells["discount"].Value = retailprice == 0 ? DigitUtils.ToDiscount(1) : DigitUtils.ToDiscount(price / retailprice);
                row.Cells["total"].Value = DigitUtils.ToTotal(price * Convert.ToDecimal(row.Cells["qty"].Value ?? "0"));
            }
        }

        /// <summary>
        /// 兑换券：按服务器给出的兑换商品加入金额为0的商品行（赠品，结算时与赠品一样不查售价）；本地没有的商品不加，整张券不用
        /// </summary>
        private static bool AddExchangeGoods(RetailForm retail, CouponCodeInfo info)
        {
            List<Dictionary<string, object>> goodsList = CouponWebService.GetExchangePTypeData(info.ctypeid);
            if (goodsList == null || goodsList.Count == 0)
            {
                retail.lblTip.Text = "该兑换券没有可兑换的商品";
                return false;
            }
            // The first pass resolves every goods item to a local product row before any row is
            // added. One missing item therefore rejects the whole coupon without leaving partial
            // rows.
            List<DataRow> ptypes = new List<DataRow>();
            foreach (Dictionary<string, object> goods in goodsList)
            {
                DataSet ds = PtypeManager.GetPtypeWithPid(Convert.ToInt32(goods["pid"]));
                // Matches on the goods' unit; if several rows match, the first is used.
                DataRow[] rows = ds == null ? new DataRow[0] : ds.Tables[0].Select("unitsid=" + Convert.ToInt32(goods["unitid"]));
                if (rows.Length == 0)
                {
                    retail.lblTip.Text = string.Format("兑换商品【{0}】本地不存在，请先下载数据", goods["fullname"]);
                    return false;
                }
                ptypes.Add(rows[0]);
            }
            for (int i = 0; i < goodsList.Count; i++)
            {
                // ptypes[i] lines up with goodsList[i] because the first pass adds exactly one row
                // per item or returns.
                DataRow p = ptypes[i];
                decimal qty = DigitUtils.ToQty(goodsList[i]["qty"]);
                decimal retailprice = DigitUtils.ToPrice(p["retailprice"]);
                int index = retail.dgvMain.Rows.Add();
                DataGridViewRow row = retail.dgvMain.Rows[index];
                row.Cells["pid"].Value = Convert.ToInt32(p["pid"]);
                row.Cells["tax"].Value = DigitUtils.ToTax(p["tax"]);
                row.Cells["fullname"].Value = Convert.ToString(p["fullname"]);
                row.Cells["name"].Value = Convert.ToString(p["name"]);
                row.Cells["standard"].Value = Convert.ToString(p["standard"]);
                row.Cells["type"].Value = Convert.ToString(p["type"]);
                row.Cells["itemname"].Value = "";
                row.Cells["unitname"].Value = Convert.ToString(p["unitsname"]);
                row.Cells["unitid"].Value = Convert.ToInt32(p["unitsid"]);
                row.Cells["unitrate"].Value = Convert.ToDecimal(p["rate"]);
                row.Cells["retailprice"].Value = retailprice;
                // Discount, price and total are 0, while retailtotal keeps the retail value: 12.50
                // × qty 2 gives retailtotal 25.00 and total 0.00.
                row.Cells["discount"].Value = DigitUtils.ToDiscount(0);
                row.Cells["price"].Value = DigitUtils.ToPrice(0);
                row.Cells["qty"].Value = qty;
                row.Cells["retailtotal"].Value = DigitUtils.ToTotal(retailprice * qty);
                row.Cells["total"].Value = DigitUtils.ToTotal(0);
                row.Cells["state"].Value = 0;
                row.Cells["itemid"].Value = 0;
                row.Cells["iscombined"].Value = 0;
                row.Cells["id"].Value = 0;
                row.Cells["barcode"].Value = Convert.ToString(p["EntryCode"]);
                // isgift 1 and the couponcode cell each keep DoDiscount off these rows.
                row.Cells["isgift"].Value = 1;
                row.Cells["ifserial"].Value = Convert.ToInt32(p["ifserial"]);
                row.Cells["ifusegoodsnum"].Value = Convert.ToInt32(p["ifusegoodsnum"]);
                row.Cells["isservice"].Value = Convert.ToInt32(p["isservice"]);
                row.Cells["iscombinationproduct"].Value = Convert.ToInt32(p["iscombinationproduct"]);
                row.Cells["serial"].Value = string.Empty;
                row.Cells["goodsnumber"].Value = string.Empty;
                row.Cells["producedate"].Value = string.Empty;
                row.Cells["validdate"].Value = string.Empty;
                row.Cells["goodscostprice"].Value = 0m;
                row.Cells["pricesource"].Value = string.Empty;
                row.Cells["usercode"].Value = Convert.ToString(p["usercode"]);
                row.Cells["promotype"].Value = 0;
                row.Cells["showpromoname"].Value = "无";
                row.Cells["billcomment"].Value = "优惠券兑换";
                row.Cells["couponcode"].Value = info.code;
                // Copies row 0's salesperson onto every added row except one landing at index 0.
                // On an empty grid, the later rows copy from the first exchange row, which has
                // none set.
                if (index > 0)
                {
                    row.Cells["saleeid"].Value = retail.dgvMain.Rows[0].Cells["saleeid"].Value;
                    row.Cells["saleefullname"].Value = retail.dgvMain.Rows[0].Cells["saleefullname"].Value;
                    row.Cells["saleeusercode"].Value = retail.dgvMain.Rows[0].Cells["saleeusercode"].Value;
                }
            }
            EditBillClass.UpdateMainFormGridRowIndex();
            return true;
        }
    }
}
