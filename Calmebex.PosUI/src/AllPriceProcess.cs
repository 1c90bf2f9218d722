/*
 * Rewrites one sale grid row from a member price string: the constructor keeps the row, and
 * ProcessVipdata reads its retail price and quantity and writes back price, discount and total.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosBLL;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 商品行取价处理：把服务器给出的会员价写到销售明细行上
    /// </summary>
    public class AllPriceProcess
    {
        private DataGridViewRow row;

        public AllPriceProcess(DataGridViewRow row)
        {
            this.row = row;
        }

        /// <summary>
        /// 会员取价：vipPrice 为服务器按会员卡类型给出的单价（GetVipDiscountOrPriceTable），
        /// 单价、折扣（相对零售价）和金额随之重算
        /// </summary>
        public void ProcessVipdata(string vipPrice)
        {
            // Example: vipPrice "8", retail price 10 and quantity 3 give price 8, discount
            // ToDiscount(0.8) and total ToTotal(24). Null retailprice or qty cells count as 0.
            decimal price = DigitUtils.ToPrice(Convert.ToDecimal(vipPrice));
            decimal retailprice = Convert.ToDecimal(row.Cells["retailprice"].Value ?? "0");
            decimal qty = Convert.ToDecimal(row.Cells["qty"].Value ?? "0");
            row.Cells["price"].Value = price;
            // A zero retail price would divide by zero, so the discount is then ToDiscount(1).
            row.Cells["discount"].Value = retailprice == 0 ? DigitUtils.ToDiscount(1) : DigitUtils.ToDiscount(price / retailprice);
            row.Cells["total"].Value = DigitUtils.ToTotal(price * qty);
        }
    }
}
