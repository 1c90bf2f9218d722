/*
 * Shows a 满折 promotion in the shared rule dialog and turns the tiers the bill reached into a rule.
 * EnoughDiscountShowManager builds bill from the index row as a dictionary together with
 * TotalMoney. GetPromoRule then forwards bill["details"] only when at least one tier is there, and
 * uses the first tier for the message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 满折：单据满金额打折，按总计或按商品分别计算
    /// </summary>
    public class EnoughDiscountShow : PromoRuleShow
    {
        public EnoughDiscountShow()
            : base("满折", new string[,] { { "rowindex", "行号" }, { "buytotal", "满金额" }, { "discount", "折扣" } })
        {
        }

        protected override Dictionary<string, object> GetPromoData(string promoid)
        {
            DataRow row = EnoughDiscountShowManager.GetPromoIndexData(promoid);
            if (row == null) return null;
            // TotalMoney goes to the manager so that it can choose the tiers reached; its result
            // becomes bill.
            return EnoughDiscountShowManager.GetPromoDetailData(promoid, StringHelper.ConvertDataRow2Dic(row), TotalMoney);
        }

        /// <summary>
        /// details 为达到的各档（最高档在前）
        /// </summary>
        protected override Dictionary<string, object> GetPromoRule()
        {
            IList<Dictionary<string, object>> details = bill.ContainsKey("details") ? bill["details"] as IList<Dictionary<string, object>> : null;
            // With no reached tier the result is an empty dictionary, which makes PromoRuleShow
            // disable 确定.
            if (details == null || details.Count == 0)
                return new Dictionary<string, object>();
            // details[0] is the top reached tier, so its buytotal and discount name the offer; for
            // example, a discount of 0.9 is passed to DigitUtils.ToDiscountText for display.
            return new Dictionary<string, object>() { { "details", details }, { "calculatestyle", bill["calculatestyle"] }, { "doublediscount", bill["doublediscount"] }, { "ptypeinfo", PtypeInfo },
                { "promotionmsg", string.Format("参与促销活动{0}，满{1}元折扣{2}", bill["fullname"], details[0]["buytotal"], DigitUtils.ToDiscountText(Convert.ToDecimal(details[0]["discount"]))) } };
        }
    }
}
