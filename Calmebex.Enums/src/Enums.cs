using System;
using System.Collections.Generic;
using System.Reflection;

namespace Calmebex.Enums
{
    /// <summary>
    /// 枚举字段的显示文本。字段上的文本与数据库里保存的文字一致（如收款方式“现金”）；
    /// 同一个值有多个名字时，只有带本特性的那个名字给出文本与字段名。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDescription : Attribute
    {
        public EnumDescription(string text)
        {
            EnumDisplayText = text;
        }

        public string EnumDisplayText { get; private set; }

        /// <summary>字段名（用作SQL列名）</summary>
        public string FieldName { get; private set; }

        /// <summary>
        /// 取枚举值的显示文本；没有文本的值返回它的名字
        /// </summary>
        public static string GetFieldText(Enum value)
        {
            foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                // Aliases share a value, so several fields can match. The first matching field
                // that carries the attribute supplies the text, e.g. NetWorkStatus.NetError gives
                // "单机" through Offline.
                if (!Equals(field.GetValue(null), value)) continue;
                var attr = (EnumDescription)GetCustomAttribute(field, typeof(EnumDescription));
                if (attr != null) return attr.EnumDisplayText;
            }
            // Reached when no field with this value has the attribute, which includes combined
            // KeyModifiers flags. For a value with aliases, Enum.ToString may return any of its
            // names, e.g. PayStyle.CreditPay can come back as "CreditCard".
            return value.ToString();
        }

        /// <summary>
        /// 取枚举类型所有带文本的字段
        /// </summary>
        public static EnumDescription[] GetFieldTexts(Type enumType)
        {
            var list = new List<EnumDescription>();
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var attr = (EnumDescription)GetCustomAttribute(field, typeof(EnumDescription));
                if (attr == null) continue;
                // FieldName has a private setter and is set only here, so an attribute obtained
                // any other way keeps FieldName null. Each value with text is listed once, under
                // the field that carries the attribute: PayStyle gives Cash with "现金", never the
                // alias 现金.
                attr.FieldName = field.Name;
                list.Add(attr);
            }
            return list.ToArray();
        }
    }

    public static class EnumDescriptionExtensions
    {
        public static string GetFieldText(this Enum value)
        {
            return EnumDescription.GetFieldText(value);
        }
    }

    public enum DataBaseType
    {
        SQLite = 0,
        Sqllit = SQLite,
        SQLServer = 1
    }

    /// <summary>
    /// 网络状态：联机的各个名字都是 0
    /// </summary>
    public enum NetWorkStatus
    {
        [EnumDescription("联机")]
        Connect = 0,
        ConnectToService = 0,
        NetWorkConnect = 0,
        NetOn = 0,
        Work = 0,
        Success = 0,
        [EnumDescription("单机")]
        Offline = 1,
        NetWorkUnConnect = 1,
        NetError = 1,
        Faile = 1
    }

    public enum EMouseState
    {
        None,
        Enter,
        Leave,
        Move,
        Click
    }

    /// <summary>
    /// 收款方式。带文本的字段名与日结统计的列名一致，文本与 posMulaccount.Paystyle 中保存的文字一致。
    /// </summary>
    public enum PayStyle
    {
        /// <summary>
        /// Values 0, 10, 11, 12, 16 and 17 have no text, so GetFieldText returns a field name for
        /// them and GetFieldTexts leaves them out.
        /// </summary>
        CreditCard = 0,
        CreditPay = CreditCard,
        [EnumDescription("现金")]
        Cash = 1,
        CASH = Cash,
        CashPay = Cash,
        现金 = Cash,
        [EnumDescription("会员卡")]
        VipCode = 2,
        VipCard = VipCode,
        VipPay = VipCode,
        MemberPay = VipCode,
        [EnumDescription("支付宝")]
        AliPay = 3,
        Other = AliPay,
        [EnumDescription("微信")]
        WxPay = 4,
        WeChatPay = WxPay,
        WeixinPay = WxPay,
        [EnumDescription("易支付")]
        AllInPay = 5,
        [EnumDescription("挂往来")]
        DealBtype = 6,
        DealBType = DealBtype,
        DealBTypePay = DealBtype,
        [EnumDescription("积分收款")]
        JFPay = 7,
        积分收款 = JFPay,
        [EnumDescription("积分")]
        Score = 8,
        [EnumDescription("银行卡")]
        Bank = 9,
        BankPay = Bank,
        UnionPay = Bank,
        CustomPay1 = 10,
        CustomPay2 = 11,
        预收款 = 12,
        [EnumDescription("优惠券")]
        Coupon = 13,
        优惠券 = Coupon,
        [EnumDescription("抹零")]
        Prefrence = 14,
        [EnumDescription("多账户")]
        MultAccount = 15,
        ChuJing = 16,
        balancepaystyle = 17
    }

    /// <summary>
    /// 零售界面的状态；文本显示在状态栏（LbTipStatus）
    /// </summary>
    public enum RetailState
    {
        [EnumDescription("空单")]
        初始状态 = 0,
        Empty = 初始状态,
        EmptyBill = 初始状态,
        [EnumDescription("消费")]
        消费状态,
        Write = 消费状态,
        [EnumDescription("退货")]
        退货状态,
        BuyBack = 退货状态,
        [EnumDescription("更正")]
        更正状态,
        [EnumDescription("修改数量")]
        修改数量,
        IsQty = 修改数量,
        [EnumDescription("选中商品")]
        选中已经添加的商品,
        [EnumDescription("手工录入")]
        WriteHard,
        [EnumDescription("促销")]
        Promo,
        [EnumDescription("读卡")]
        ReadCard,
        [EnumDescription("交易查询")]
        QuerySale,
        [EnumDescription("入款")]
        ReceiptMoney,
        [EnumDescription("结算")]
        Balance,
        [EnumDescription("出款")]
        Paid,
        /// <summary>
        /// OrderNoPaper, IsTotalMoney, IsCash and IsCardMoney have no text, so GetFieldText returns
        /// their member names.
        /// </summary>
        OrderNoPaper,
        [EnumDescription("交班")]
        ShiftTurn,
        [EnumDescription("等待交班")]
        IsWaitShiftTurn,
        IsTotalMoney,
        IsCash,
        IsCardMoney
    }

    /// <summary>成本算法，名字与保存的文字一致</summary>
    public enum CostWay
    {
        Normal,
        Average,
        Move,
        ItemCost,
        ActualCost,
        Serial,
        OnlySerial
    }

    /// <summary>预设售价（PosConfigInfo.prepricenum）</summary>
    public enum PrePriceType
    {
        Retailprice = 0,
        LinePrice = Retailprice,
        /// <summary>
        /// Each PrePrice name is an alias of the Presaleprice name on the same line and has the
        /// same number.
        /// </summary>
        Presaleprice1 = 1, PrePriceOne = 1,
        Presaleprice2 = 2, PrePriceTwo = 2,
        Presaleprice3 = 3, PrePriceThree = 3,
        Presaleprice4 = 4, PrePriceFour = 4,
        Presaleprice5 = 5, PrePriceFive = 5,
        Presaleprice6 = 6, PrePriceSix = 6,
        Presaleprice7 = 7, PrePriceSeven = 7,
        Presaleprice8 = 8, PrePriceEight = 8,
        Presaleprice9 = 9, PrePriceNine = 9,
        Presaleprice10 = 10, PrePriceTen = 10,
        Dspprice = 11,
        CommonPrice = Dspprice,
        TopSalePrice = 12,
        topsaleprice = TopSalePrice,
        LowSalePrice = 13,
        lowsaleprice = LowSalePrice
    }

    public enum PricePrompt
    {
        NoSale = 0,
        ConfirmSale = 1
    }

    public enum BillType
    {
        Retail = 305,
        RetSale = Retail,
        Backoff = 307
    }

    public enum CacheKey
    {
        日结,
        日结_最大,
        麦稍询每日刷新,
        MaxBillDate
    }

    /// <summary>名字即 WMI 类名</summary>
    public enum HardwareEnum
    {
        Win32_Processor,
        Win32_DiskDrive
    }

    public enum CommonKey
    {
        OemTilde = 192
    }

    public enum DownDataNum
    {
        批量,
        批量_增量,
        Dictionaries
    }

    [Flags]
    public enum KeyModifiers
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        Windows = 8
    }

    public enum CancleZeroWay
    {
        None = 0
    }

    public enum CancleZeroType
    {
        None = 0
    }

    public enum StockQueryRange
    {
        None = 0
    }

    /// <summary>录入方式：1 为编码条码（PtypeManager.GetPtypeWithFilter 按 1 查条码）</summary>
    public enum InputCodeType
    {
        Price = 0,
        BarCode = 1,
        /// <summary>商品编码录入（编码条码切换的另一种方式，按 1 以外的方式查商品）</summary>
        UserCode = 2
    }

    /// <summary>顾客显示屏显示的内容</summary>
    public enum ScreenAType
    {
        AllPrice,
        CashRaiseEd,
        ChangeMoney,
        InputMoney,
        显示金额
    }

    public enum BuyBackSteps
    {
        BuyBack,
        整单退货 = BuyBack,
        BuyBackForBill,
        BuyBackForKC,
        BuyBackForMJ,
        WithPay
    }

    /// <summary>支付接口（PayConfigInfo.paytype）</summary>
    public enum PayType
    {
        Aliplay = 1,
        Wxpay = 2,
        AllInPay = 3
    }

    public enum HttpMethod
    {
        GET,
        POST
    }
}
