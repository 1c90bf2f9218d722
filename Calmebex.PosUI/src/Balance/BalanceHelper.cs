/*
 * Holds the checkout rules shared by the payment screens: mapping pay-type codes from the
 * POSPayType table to PayStyle values, checking the operator's payment permissions, rounding off
 * small change, and validating a finished set of payments. GetPayTypes builds the button list by
 * reading the cached table through PayTypeTable and filtering each row through GetPayStyle and
 * HasRight. GetFirstHasRightPayStyle builds on that list and falls back to the fixed default
 * buttons only when no table is loaded. CancleZero, CheckPay and CheckVipPay are independent
 * calculations over amounts and configuration.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI.UIHelper;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 结算用到的规则：结算方式（结算方式表 POSPayType 的编号）、操作员的付款权限、抹零、付款核对
    /// </summary>
    public static class BalanceHelper
    {
        /// <summary>
        /// “多账户”按钮的编号（结算方式表里没有这一项）
        /// </summary>
        public const string MultAccountCode = "多账户";

        /// <summary>
        /// 结算方式表的编号（与交班统计用的编号相同）对应的付款方式
        /// </summary>
        private static readonly Dictionary<string, PayStyle> payCodes = new Dictionary<string, PayStyle>
        {
            { "1", PayStyle.CashPay }, { "2", PayStyle.AllInPay }, { "3", PayStyle.WxPay }, { "4", PayStyle.AliPay },
            { "5", PayStyle.VipPay }, { "6", PayStyle.DealBtype }, { "8", PayStyle.Coupon }, { "9", PayStyle.JFPay },
            { "10", PayStyle.BankPay }, { "998", PayStyle.CustomPay1 }, { "999", PayStyle.CustomPay2 },
            { MultAccountCode, PayStyle.MultAccount }
        };

        /// <summary>
        /// 没有结算方式表时结算界面的固定按钮（008 ButtonList）中要权限的收款方式，按按钮的次序
        /// </summary>
        private static readonly PayStyle[] defaultStyles =
        {
            PayStyle.CashPay, PayStyle.AllInPay, PayStyle.WxPay, PayStyle.AliPay, PayStyle.VipPay, PayStyle.MultAccount, PayStyle.JFPay
        };

        /// <summary>
        /// 编号对应的付款方式；不认识的编号为 ChuJing
        /// </summary>
        public static PayStyle GetPayStyle(string usercode)
        {
            PayStyle style;
            // The code is trimmed before lookup, so " 3 " maps to WxPay; a null or unmapped code
            // yields ChuJing, which callers treat as "not a usable pay type".
            return usercode != null && payCodes.TryGetValue(usercode.Trim(), out style) ? style : PayStyle.ChuJing;
        }

        /// <summary>
        /// 付款方式的编号（ButtonList 的按钮用）
        /// </summary>
        public static string GetPayCode(PayStyle style)
        {
            // Linear scan of the map; each PayStyle appears under exactly one code, so the first
            // match is the only one.
            foreach (KeyValuePair<string, PayStyle> item in payCodes)
                if (item.Value == style) return item.Key;
            // Styles with no code, such as ChuJing or balancepaystyle, get an empty string, which
            // GetPayName uses to skip the table search.
            return string.Empty;
        }

        /// <summary>
        /// 付款方式的名称：结算方式表里的名称，没有时用付款方式自己的名称（自定义付款取设置的名称）
        /// </summary>
        public static string GetPayName(PayStyle style)
        {
            // Custom and cash names are settled before the table is consulted, so a table row with
            // code "1" never renames cash.
            if (style == PayStyle.CustomPay1) return PosConfigInfo.CustomPayName1;
            if (style == PayStyle.CustomPay2) return PosConfigInfo.CustomPayName2;
            if (style == PayStyle.CashPay) return EnumDescription.GetFieldText(PayStyle.现金);
            DataTable table = PayTypeTable();
            string code = GetPayCode(style);
            // MultAccountCode is a valid code here, but it only finds a name if some table row
            // carries that code; otherwise the enum description is used.
            if (table != null && code != "")
            {
                foreach (DataRow row in table.Rows)
                    if (Convert.ToString(row["UserCode"]).Trim() == code) return Convert.ToString(row["FullName"]);
            }
            return EnumDescription.GetFieldText(style);
        }

        /// <summary>
        /// 当前操作员是否可用这种付款方式
        /// </summary>
        public static bool HasRight(PayStyle style)
        {
            // BankPay and MultAccount share the bank-card permission; any style not listed
            // (coupon, DealBtype, custom pays, ChuJing) is always allowed.
            switch (style)
            {
                case PayStyle.CashPay: return Limit.HasLimit(OperatorLimit.LIMIT_POS_CASH);
                case PayStyle.BankPay:
                case PayStyle.MultAccount: return Limit.HasLimit(OperatorLimit.LIMIT_POS_BANKCARD);
                case PayStyle.WxPay: return Limit.HasLimit(OperatorLimit.LIMIT_POS_WX_PAY);
                case PayStyle.AliPay: return Limit.HasLimit(OperatorLimit.LIMIT_POS_ZFB_PAY);
                case PayStyle.AllInPay: return Limit.HasLimit(OperatorLimit.LIMIT_POS_TLSY_PAY);
                case PayStyle.JFPay: return Limit.HasLimit(OperatorLimit.LIMIT_POS_JFGATHERING);
                case PayStyle.VipPay: return Limit.HasLimit(OperatorLimit.LIMIT_POS_VIPCARD);
                default: return true;
            }
        }

        /// <summary>
        /// 结算按钮：结算方式表中操作员有权限的各项（FullName、UserCode、Shortcutkey，按优先级），启用多账户时加“多账户”；
        /// 没有结算方式表时为空表，结算界面用固定按钮
        /// </summary>
        public static DataTable GetPayTypes()
        {
            DataTable result = new DataTable();
            result.Columns.Add("FullName");
            result.Columns.Add("UserCode");
            result.Columns.Add("Shortcutkey");
            DataTable table = PayTypeTable();
            // An empty result, rather than null, tells the checkout screen to fall back to its
            // fixed buttons.
            if (table == null || table.Rows.Count == 0) return result;
            foreach (DataRow row in table.Rows)
            {
                PayStyle style = GetPayStyle(Convert.ToString(row["UserCode"]));
                // Rows with unrecognised codes are dropped even when the operator holds every
                // permission; the Shortcutkey column is optional and becomes "" when absent.
                if (style != PayStyle.ChuJing && HasRight(style))
                    result.Rows.Add(row["FullName"], Convert.ToString(row["UserCode"]).Trim(), table.Columns.Contains("Shortcutkey") ? row["Shortcutkey"] : "");
            }
            // The multi-account entry is always appended last, after the table rows, and only when
            // the configuration enables it.
            if (PosConfigInfo.enablemultipleaccounts && HasRight(PayStyle.MultAccount))
                result.Rows.Add(EnumDescription.GetFieldText(PayStyle.MultAccount), MultAccountCode, "");
            return result;
        }

        /// <summary>
        /// 操作员可用的第一种付款方式；一种也没有时为 ChuJing（没有结算权限）
        /// </summary>
        public static PayStyle GetFirstHasRightPayStyle()
        {
            DataTable types = GetPayTypes();
            if (types.Rows.Count > 0)
                return GetPayStyle(Convert.ToString(types.Rows[0]["UserCode"]));
            DataTable table = PayTypeTable();
            // A loaded table in which the operator may use nothing means no checkout right at all;
            // the fixed defaults are deliberately not consulted in that case.
            if (table != null && table.Rows.Count > 0)
                return PayStyle.ChuJing;
            // Only with no table does the order of defaultStyles decide; for example, an operator
            // without cash permission but with the AllInPay right gets AllInPay.
            foreach (PayStyle style in defaultStyles)
                if (HasRight(style)) return style;
            return PayStyle.ChuJing;
        }

        /// <summary>
        /// 抹零金额（应付款减去抹零后的金额）。抹零方式 canclezeroway：0 不抹零，1 抹分（到角），2 抹角（到元）；
        /// 抹零类型 canclezerotype：0 直接舍去，1 四舍五入（入时抹零为负数，顾客多付）。
        /// </summary>
        public static decimal CancleZero(decimal money)
        {
            int way = (int)PosConfigInfo.canclezeroway;
            // Any other mode, including 0, rounds nothing off.
            if (way != 1 && way != 2) return 0;
            decimal unit = way == 1 ? 0.1M : 1M;
            decimal kept = (int)PosConfigInfo.canclezerotype == 1
                ? Math.Round(money / unit, 0, MidpointRounding.AwayFromZero) * unit
                : Math.Truncate(money / unit) * unit;
            // Example with money 12.37 and way 1 (unit 0.1): truncation keeps 12.3 and returns
            // 0.07, while rounding keeps 12.4 and returns −0.03. With way 2, truncation keeps 12
            // and returns 0.37.
            return money - kept;
        }

        /// <summary>
        /// 核对付款：各笔金额须大于0，付款合计不少于应付款，非现金付款合计不超过应付款（只有现金可以找零），
        /// 找零不超过100.00。通过时返回 "" 和找零金额，否则返回提示。
        /// </summary>
        public static string CheckPay(decimal due, IList<BalanceResult> results, out decimal change)
        {
            change = 0;
            decimal paid = 0, noCash = 0;
            foreach (BalanceResult result in results)
            {
                // The first non-positive entry stops the check, so later entries are not summed
                // and change stays 0.
                if (result.Money <= 0)
                    return string.Format("【{0}】付款金额必须大于0！", result.STyleName);
                paid += result.Money;
                if (result.Style != PayStyle.CashPay)
                    noCash += result.Money;
            }
            if (paid < due)
                return string.Format("付款金额不足，还需付款{0}！", (due - paid).ToTotalText());
            // Example: with 95 due, cash 100 plus card 10 passes and gives change 15, but a card
            // payment of 100 fails here, because only cash may exceed the amount due.
            if (noCash > due)
                return "除现金外的付款合计不能大于应付金额！";
            change = paid - due;
            if (change > 100)
                return "找零金额不得大于100.00，请重新输入付款金额！";
            // An empty list passes only when due ≤ 0; change is then −due.
            return string.Empty;
        }

        /// <summary>
        /// 会员卡储值付款的限额：不超过卡上储值，也不超过卡在本分支机构的储值
        /// </summary>
        public static string CheckVipPay(decimal money, decimal cardMoney, decimal branchMoney)
        {
            if (money > cardMoney)
                return "会员储值支付不能大于会员卡储值总额，请重新输入会员储值金额！";
            // When branch and card balances are equal, the first test already covers the limit, so
            // the branch test is skipped.
            if (branchMoney != cardMoney && money > branchMoney)
                return "会员储值支付不能大于会员卡在当前分支机构的储值总额，请重新输入会员储值金额！";
            return string.Empty;
        }

        private static DataTable PayTypeTable()
        {
            // 读一次自定义付款名称，保证结算方式表已经载入
            if (PosConfigInfo.PayStyle == null)
            {
                string name = PosConfigInfo.CustomPayName1;
            }
            // This can still be null, which is why GetPayName, GetPayTypes and
            // GetFirstHasRightPayStyle all check for null.
            return PosConfigInfo.PayStyle;
        }
    }
}
