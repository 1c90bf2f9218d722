/*
 * Builds the print data for a POS shift handover slip. GetData copies the figures of one
 * ClearPosEntity into a BillData, turns it into JSON and stores the string in the inherited json
 * field; that field is its only output, since the method returns nothing. The header rows come
 * from one of four fixed arrays, chosen by which of the two custom payment names in PosConfigInfo
 * are set. As a result, each configured custom payment gets its own row and an unset one gets
 * none. The detail section carries column definitions but no rows, so the printed result depends
 * only on the entity's totals and those two configuration values.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Calmebex.PosBLL;
using Calmebex.PosModel;

namespace Calmebex.PosUI.NewPrint.Print
{
    /// <summary>
    /// POS交班单打印
    /// </summary>
    public class PosClearPrint : Print<ClearPosEntity>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public PosClearPrint() : base("POS交班单打印配置文件") { }

        /// <summary>
        /// Reads only clearPosEntity and the two static custom payment names. The four branches
        /// below differ only in which custom payment rows they include, so a new header row must be
        /// added to every array to appear in all configurations. Every money value goes through
        /// ToString("0.00"), which gives exactly two decimals: 12.5 prints as "12.50" and -3 prints
        /// as "-3.00".
        /// </summary>
        public override void GetData(ClearPosEntity clearPosEntity)
        {
            // A fresh BillData is made on each call, so nothing from an earlier call's header or
            // detail arrays carries over into the next payload.
            BillData data = new BillData();
            data.reportName = "POS出入款打印配置文件";
            data.reportNumber = -1;
            // An empty string counts the same as null here, so a name configured as "" is treated
            // as unset. Each of the first two tests demands that the other name be empty. With
            // names A and B both set, control falls through to the third branch; with neither set,
            // it reaches the last one.
            if (!String.IsNullOrEmpty(PosConfigInfo.CustomPayName1) && string.IsNullOrEmpty(PosConfigInfo.CustomPayName2))
            {
                // Only CustomPayName1 is set, giving 27 header rows. One row uses the configured
                // name itself as its label and is filled from CustomPay1Money; it sits after 优惠券金额
                // and before 现金入款. Only the first row, 职员编号, carries a data-field key ("jsr").
                // Every other row passes an empty key and prints from its value alone.
                data.masterFields = new MasterField[]{
                                                       new MasterField("职员编号", "jsr", clearPosEntity.Usercode.ToString()),
                                                       new MasterField("职员名称", "", clearPosEntity.Employee),
                                                       new MasterField("起始时间", "", clearPosEntity.StartTime),
                                                       new MasterField("终止时间", "", clearPosEntity.EndTime),
                                                       new MasterField("POS机编号", "", clearPosEntity.PosNumber),
                                                       new MasterField("POS机名称", "", clearPosEntity.PosFullName),
                                                       new MasterField("销售总额", "", clearPosEntity.TotalMoney.ToString("0.00")),
                                                       new MasterField("抹零金额", "", clearPosEntity.PreMoney.ToString("0.00")),
                                                       new MasterField("优惠金额", "", clearPosEntity.PreferenceMoney.ToString("0.00")),
                                                       new MasterField("发券金额", "", clearPosEntity.CouponOutMoney.ToString("0.00")),
                                                       new MasterField("实收金额", "", clearPosEntity.TotalInMoney.ToString("0.00")),
                                                       new MasterField("银联金额", "", clearPosEntity.BankMoney.ToString("0.00")),
                                                       new MasterField("储值金额", "", clearPosEntity.VipCardMoney.ToString("0.00")),
                                                       new MasterField("微信金额", "", clearPosEntity.WxpayMoney.ToString("0.00")),
                                                       new MasterField("现金金额", "", clearPosEntity.CashMoney.ToString("0.00")),
                                                       new MasterField("积分收款","",clearPosEntity.JFPayMoney.ToString("0.00")),
                                                       new MasterField("挂往来金额","",clearPosEntity.DealBTypeMoney.ToString("0.00")),
                                                       new MasterField("支付宝金额","",clearPosEntity.AlipayMoney.ToString("0.00")),
                                                       new MasterField("易支付金额","",clearPosEntity.AllInpayMoney.ToString("0.00")),
                                                       new MasterField("优惠券金额","",clearPosEntity.CouponPayMoney.ToString("0.00")),
                                                       new MasterField(PosConfigInfo.CustomPayName1,"",clearPosEntity.CustomPay1Money.ToString("0.00")),
                                                       new MasterField("现金入款", "", clearPosEntity.InMoney.ToString("0.00")),
                                                       new MasterField("现金收款", "", clearPosEntity.CashMoney.ToString("0.00")),
                                                       new MasterField("现金出款", "", clearPosEntity.OutMoney.ToString("0.00")),
                                                       new MasterField("现金差异", "", clearPosEntity.DifferenceMoney.ToString("0.00")),
                                                       new MasterField("现金找零", "", clearPosEntity.ChangeMoney.ToString("0.00")),
                                                       new MasterField("充值金额", "", clearPosEntity.VipCardChargeMoney.ToString("0.00"))
                                                   };
            }
            else if (!string.IsNullOrEmpty(PosConfigInfo.CustomPayName2) && string.IsNullOrEmpty(PosConfigInfo.CustomPayName1))
            {
                // Only CustomPayName2 is set, giving the same 27 rows as the first branch, except
                // the custom row takes its label from CustomPayName2 and its amount from
                // CustomPay2Money. For example, CustomPayName1 = "" and CustomPayName2 = "B" lands
                // here and prints one row labelled "B" with CustomPay2Money to two decimals.
                data.masterFields = new MasterField[]{
                                                       new MasterField("职员编号", "jsr", clearPosEntity.Usercode.ToString()),
                                                       new MasterField("职员名称", "", clearPosEntity.Employee),
                                                       new MasterField("起始时间", "", clearPosEntity.StartTime),
                                                       new MasterField("终止时间", "", clearPosEntity.EndTime),
                                                       new MasterField("POS机编号", "", clearPosEntity.PosNumber),
                                                       new MasterField("POS机名称", "", clearPosEntity.PosFullName),
                                                       new MasterField("销售总额", "", clearPosEntity.TotalMoney.ToString("0.00")),
                                                       new MasterField("抹零金额", "", clearPosEntity.PreMoney.ToString("0.00")),
                                                       new MasterField("优惠金额", "", clearPosEntity.PreferenceMoney.ToString("0.00")),
                                                       new MasterField("发券金额", "", clearPosEntity.CouponOutMoney.ToString("0.00")),
                                                       new MasterField("实收金额", "", clearPosEntity.TotalInMoney.ToString("0.00")),
                                                       new MasterField("银联金额", "", clearPosEntity.BankMoney.ToString("0.00")),
                                                       new MasterField("储值金额", "", clearPosEntity.VipCardMoney.ToString("0.00")),
                                                       new MasterField("微信金额", "", clearPosEntity.WxpayMoney.ToString("0.00")),
                                                       new MasterField("现金金额", "", clearPosEntity.CashMoney.ToString("0.00")),
                                                       new MasterField("积分收款","",clearPosEntity.JFPayMoney.ToString("0.00")),
                                                       new MasterField("挂往来金额","",clearPosEntity.DealBTypeMoney.ToString("0.00")),
                                                       new MasterField("支付宝金额","",clearPosEntity.AlipayMoney.ToString("0.00")),
                                                       new MasterField("易支付金额","",clearPosEntity.AllInpayMoney.ToString("0.00")),
                                                       new MasterField("优惠券金额","",clearPosEntity.CouponPayMoney.ToString("0.00")),
                                                       new MasterField(PosConfigInfo.CustomPayName2,"",clearPosEntity.CustomPay2Money.ToString("0.00")),
                                                       new MasterField("现金入款", "", clearPosEntity.InMoney.ToString("0.00")),
                                                       new MasterField("现金收款", "", clearPosEntity.CashMoney.ToString("0.00")),
                                                       new MasterField("现金出款", "", clearPosEntity.OutMoney.ToString("0.00")),
                                                       new MasterField("现金差异", "", clearPosEntity.DifferenceMoney.ToString("0.00")),
                                                       new MasterField("现金找零", "", clearPosEntity.ChangeMoney.ToString("0.00")),
                                                       new MasterField("充值金额", "", clearPosEntity.VipCardChargeMoney.ToString("0.00"))
                                                   };
            }
            else if (!string.IsNullOrEmpty(PosConfigInfo.CustomPayName1) && !string.IsNullOrEmpty(PosConfigInfo.CustomPayName2))
            {
                // Both custom names are set, giving 28 rows. The first custom row comes directly
                // before the second, and both sit between 优惠券金额 and 现金入款. The cash rows therefore
                // keep their place at the end, as in the other branches, and the layout only grows
                // by one row.
                data.masterFields = new MasterField[]{
                                                       new MasterField("职员编号", "jsr", clearPosEntity.Usercode.ToString()),
                                                       new MasterField("职员名称", "", clearPosEntity.Employee),
                                                       new MasterField("起始时间", "", clearPosEntity.StartTime),
                                                       new MasterField("终止时间", "", clearPosEntity.EndTime),
                                                       new MasterField("POS机编号", "", clearPosEntity.PosNumber),
                                                       new MasterField("POS机名称", "", clearPosEntity.PosFullName),
                                                       new MasterField("销售总额", "", clearPosEntity.TotalMoney.ToString("0.00")),
                                                       new MasterField("抹零金额", "", clearPosEntity.PreMoney.ToString("0.00")),
                                                       new MasterField("优惠金额", "", clearPosEntity.PreferenceMoney.ToString("0.00")),
                                                       new MasterField("发券金额", "", clearPosEntity.CouponOutMoney.ToString("0.00")),
                                                       new MasterField("实收金额", "", clearPosEntity.TotalInMoney.ToString("0.00")),
                                                       new MasterField("银联金额", "", clearPosEntity.BankMoney.ToString("0.00")),
                                                       new MasterField("储值金额", "", clearPosEntity.VipCardMoney.ToString("0.00")),
                                                       new MasterField("微信金额", "", clearPosEntity.WxpayMoney.ToString("0.00")),
                                                       new MasterField("现金金额", "", clearPosEntity.CashMoney.ToString("0.00")),
                                                       new MasterField("积分收款","",clearPosEntity.JFPayMoney.ToString("0.00")),
                                                       new MasterField("挂往来金额","",clearPosEntity.DealBTypeMoney.ToString("0.00")),
                                                       new MasterField("支付宝金额","",clearPosEntity.AlipayMoney.ToString("0.00")),
                                                       new MasterField("易支付金额","",clearPosEntity.AllInpayMoney.ToString("0.00")),
                                                       new MasterField("优惠券金额","",clearPosEntity.CouponPayMoney.ToString("0.00")),
                                                       new MasterField(PosConfigInfo.CustomPayName1,"",clearPosEntity.CustomPay1Money.ToString("0.00")),
                                                       new MasterField(PosConfigInfo.CustomPayName2,"",clearPosEntity.CustomPay2Money.ToString("0.00")),
                                                       new MasterField("现金入款", "", clearPosEntity.InMoney.ToString("0.00")),
                                                       new MasterField("现金收款", "", clearPosEntity.CashMoney.ToString("0.00")),
                                                       new MasterField("现金出款", "", clearPosEntity.OutMoney.ToString("0.00")),
                                                       new MasterField("现金差异", "", clearPosEntity.DifferenceMoney.ToString("0.00")),
                                                       new MasterField("现金找零", "", clearPosEntity.ChangeMoney.ToString("0.00")),
                                                       new MasterField("充值金额", "", clearPosEntity.VipCardChargeMoney.ToString("0.00"))
                                                   };
            }
            else
            {
                // Neither custom name is set, giving 26 rows: the shared set with no custom
                // payment row. Neither CustomPay1Money nor CustomPay2Money is printed, even when
                // either holds a nonzero amount.
                data.masterFields = new MasterField[]{
                                                       new MasterField("职员编号", "jsr", clearPosEntity.Usercode.ToString()),
                                                       new MasterField("职员名称", "", clearPosEntity.Employee),
                                                       new MasterField("起始时间", "", clearPosEntity.StartTime),
                                                       new MasterField("终止时间", "", clearPosEntity.EndTime),
                                                       new MasterField("POS机编号", "", clearPosEntity.PosNumber),
                                                       new MasterField("POS机名称", "", clearPosEntity.PosFullName),
                                                       new MasterField("销售总额", "", clearPosEntity.TotalMoney.ToString("0.00")),
                                                       new MasterField("抹零金额", "", clearPosEntity.PreMoney.ToString("0.00")),
                                                       new MasterField("优惠金额", "", clearPosEntity.PreferenceMoney.ToString("0.00")),
                                                       new MasterField("发券金额", "", clearPosEntity.CouponOutMoney.ToString("0.00")),
                                                       new MasterField("实收金额", "", clearPosEntity.TotalInMoney.ToString("0.00")),
                                                       new MasterField("银联金额", "", clearPosEntity.BankMoney.ToString("0.00")),
                                                       new MasterField("储值金额", "", clearPosEntity.VipCardMoney.ToString("0.00")),
                                                       new MasterField("微信金额", "", clearPosEntity.WxpayMoney.ToString("0.00")),
                                                       new MasterField("现金金额", "", clearPosEntity.CashMoney.ToString("0.00")),
                                                       new MasterField("积分收款","",clearPosEntity.JFPayMoney.ToString("0.00")),
                                                       new MasterField("挂往来金额","",clearPosEntity.DealBTypeMoney.ToString("0.00")),
                                                       new MasterField("支付宝金额","",clearPosEntity.AlipayMoney.ToString("0.00")),
                                                       new MasterField("易支付金额","",clearPosEntity.AllInpayMoney.ToString("0.00")),
                                                       new MasterField("优惠券金额","",clearPosEntity.CouponPayMoney.ToString("0.00")),
                                                       new MasterField("现金入款", "", clearPosEntity.InMoney.ToString("0.00")),
                                                       new MasterField("现金收款", "", clearPosEntity.CashMoney.ToString("0.00")),
                                                       new MasterField("现金出款", "", clearPosEntity.OutMoney.ToString("0.00")),
                                                       new MasterField("现金差异", "", clearPosEntity.DifferenceMoney.ToString("0.00")),
                                                       new MasterField("现金找零", "", clearPosEntity.ChangeMoney.ToString("0.00")),
                                                       new MasterField("充值金额", "", clearPosEntity.VipCardChargeMoney.ToString("0.00")),
                                                   };
            }
            // Defines six detail columns, each pairing a printed label with a key such as
            // "goodsname" or "money". A row dictionary in itemList would be looked up by these
            // keys. The columns are the same whichever header branch ran above.
            data.detailFields = new DetailField[]{
                                                   new DetailField("商品名称", "goodsname"),
                                                   new DetailField("商品原价", "price"),
                                                   new DetailField("商品编号", "barcode"),
                                                   new DetailField("数量单位", "number"),
                                                   new DetailField("单价", "singlePrice"),
                                                   new DetailField("金额", "money"),
                                                   
                                               };
            // The detail block is built empty. itemList starts with no dictionaries and nothing in
            // this method adds any, so only the column layout of the detail section reaches the
            // payload.
            DetailData detailData = new DetailData();
            // itemCount is fixed at 1 rather than taken from itemList.Count, so the two values are
            // set independently of each other here.
            detailData.itemCount = 1;
            detailData.itemList = new List<IDictionary<string, string>>();
            // detailData is held by reference, so what matters is that it is attached before
            // serialization below. Any change made to it after the Serialize call would not reach
            // the JSON string.
            data.detailData = detailData;
            // The whole BillData (header rows, detail columns and the empty detail block) becomes
            // one JSON string. No other part of the entity reaches the print output.
            string json = JavaScriptSerializer.CreateInstance().Serialize(data);
            // The result is left in the inherited json field instead of being returned. Code that
            // reads the payload must therefore call GetData first, and each call overwrites the
            // value from the previous one.
            this.json = json;
        }
    }
}
