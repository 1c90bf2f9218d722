/*
 * Converts loosely typed values into decimals shaped by the POS digit configuration and formats
 * decimals as display text. Every conversion first turns null or empty input into 0, then hands
 * the value and a DigitType to DigitConfig.FormattingData. The text methods also ask DigitConfig
 * for the show type and trim unused trailing zeros when it is NoZero. Digit counts for total,
 * price, quantity and discount are read from DigitConfig on first access and cached in static
 * fields.
 */
using System;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL;
using Calmebex.PosModel;

namespace Calmebex.PosBLL
{
    public static class DigitUtils
    {
        /// <summary>
        /// Null, or a value whose ToString is empty, becomes 0. Anything else goes through
        /// Convert.ToDecimal, so a non-numeric string such as abc throws rather than yielding 0.
        /// </summary>
        private static decimal GetConvertData(Object convertdata)
        {
            decimal m = 0;
            if (convertdata == null || string.IsNullOrEmpty(convertdata.ToString()))
                m = 0;
            else
                m = Convert.ToDecimal(convertdata);
            return m;
        }

        //换算函数
        public static decimal ToQty(Object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.Qty);
        }

        /// <summary>
        /// ToPrice, ToTotal and ToDiscount are extension methods on object, so row["x"].ToPrice()
        /// works. ToQty and the remaining converters must be called through DigitUtils.
        /// </summary>
        public static decimal ToPrice(this Object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.Price);
        }

        public static decimal ToTotal(this Object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.Total);
        }

        public static decimal ToDiscount(this Object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.Discount);
        }

        public static decimal ToTax(Object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.Tax);
        }

        public static decimal ToExchangeRate(Object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.ExchangeRate);
        }

        public static decimal ToPercentage(Object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.Percentage);
        }

        public static decimal ToTranslateRate(Object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.TranslateRate);
        }


        /// <summary>
        /// -1 marks a count not yet loaded. Each property below fills its field on first read and
        /// reuses it afterwards, so later changes to the digit configuration are not seen. If
        /// DigitConfig itself returned -1, the lookup would repeat on every read.
        /// </summary>
        private static int _totaldigit = -1, _pricedigit = -1, _qtydigit = -1, _discountdigit = -1;
        public static int TotalDigit
        {
            get
            {
                if (_totaldigit == -1)
                {
                    _totaldigit = GetTotalDigit();
                }
                return _totaldigit;
            }
        }
        public static int PriceDigit
        {
            get
            {
                if (_pricedigit == -1)
                {
                    _pricedigit = GetPriceDigit();
                }
                return _pricedigit;
            }
        }
        public static int QtyDigit
        {
            get
            {
                if (_qtydigit == -1)
                {
                    _qtydigit = GetQtyDigit();
                }
                return _qtydigit;
            }
        }
        public static int DiscountDigit
        {
            get
            {
                if (_discountdigit == -1)
                {
                    _discountdigit = GetDiscountDigit();
                }
                return _discountdigit;
            }
        }

        /// <summary>
        /// Each helper asks GetRountDigit for its own DigitType and runs only while the matching
        /// cached field is still -1.
        /// </summary>
        private static int GetQtyDigit()
        {
            return DigitConfig.GetRountDigit(DigitType.Qty);
        }
        private static int GetDiscountDigit()
        {
            return DigitConfig.GetRountDigit(DigitType.Discount);
        }

        private static int GetPriceDigit()
        {
            return DigitConfig.GetRountDigit(DigitType.Price);
        }

        private static int GetTotalDigit()
        {
            return DigitConfig.GetRountDigit(DigitType.Total);
        }

        /// <summary>
        /// 根据数据类型取数范围格式化value并转换为String返回
        /// </summary>
        public static string ToTotalText(this decimal v)
        {
            // Only this text method is a decimal extension, so v.ToTotalText() works, while the
            // others need calls like DigitUtils.ToQtyText(v).
            return ToText(v, DigitType.Total);
        }

        public static string ToQtyText(decimal v)
        {
            return ToText(v, DigitType.Qty);
        }

        public static string ToPriceText(decimal v)
        {
            return ToText(v, DigitType.Price);
        }

        public static string ToTaxText(decimal v)
        {
            return ToText(v, DigitType.Tax);
        }

        public static string ToDiscountText(decimal v)
        {
            return ToText(v, DigitType.Discount);
        }

        public static string ToPercentageText(decimal v)
        {
            return ToText(v, DigitType.Percentage);
        }

        public static string ToRateText(decimal v)
        {
            return ToText(v, DigitType.ExchangeRate);
        }

        public static string ToTranslateRateText(decimal v)
        {
            return ToText(v, DigitType.TranslateRate);
        }

        private static string ToText(decimal v, DigitType type)
        {
            // The value is passed through FormattingData before printing, and the show type for
            // the same DigitType then decides whether trailing zeros are trimmed.
            v = DigitConfig.FormattingData(v, type);
            DigitShowType showtype = DigitConfig.GetShowType(type);
            if (showtype == DigitShowType.NoZero)
                return RemoveNoneUsedZero(v.ToString());
            else
                return v.ToString();
        }

        private static string RemoveNoneUsedZero(string v)
        {
            if (string.IsNullOrEmpty(v))
                return v;
            // Only strings containing '.' are trimmed, so 100 keeps its zeros. decimal.ToString
            // uses the current culture, so text with a comma separator comes back unchanged.
            if (v.IndexOf('.') == -1)
                return v;
            //后面全是零时，去掉零和小数点
            v = v.TrimEnd('0');
            // If trimming leaves a trailing dot, as when 12.000 becomes 12., the dot is removed to
            // give 12. Otherwise the trimmed text is returned, e.g. 12.5 from 12.500.
            if (string.IsNullOrEmpty(v) || v[v.Length - 1] != '.')
                return v;
            return v.Remove(v.Length - 1);
        }


    }
}
