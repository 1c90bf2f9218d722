/*
 * Builds the VIP card top-up receipt data and stores it as JSON in the inherited json field. It
 * reads fifteen dictionary keys: the balances before and after, the amount paid and the amount
 * credited, rounding and discount, the split across Alipay, WeChat, cash, bank and multi-account,
 * and the change given. A missing key or a null value throws while the fields are being built.
 */
using System;
using System.Collections.Generic;


namespace Calmebex.PosUI.NewPrint.Print
{
    //会员卡充值小票

    public class VipChargePrint : Print<Dictionary<string, object>>
    {
        public override void GetData(Dictionary<string, object> dir)
        {
            BillData billData = new BillData();
            billData.reportName = "会员卡充值配置文件";
            billData.reportNumber = -1;

            billData.masterFields = new[]
            {
                new MasterField("充值单号","jsr",dir["billcode"].ToString()),
                new MasterField("充值日期","",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), 
                new MasterField("卡号","",dir["vipcardcode"].ToString()), 
                new MasterField("持卡人","",dir["efullname"].ToString()),
                new MasterField("充值前余额","",dir["beforemoney"].ToString()), 
                new MasterField("实际支付","",dir["ntotalinmoney"].ToString()),
                new MasterField("充值金额","",dir["ntotalmoney"].ToString()), 
                new MasterField("充值后金额","",dir["aftermoney"].ToString()),
                new MasterField("抹零","",dir["premoney"].ToString()), 
                new MasterField("优惠","",dir["PrefrenceMoney"].ToString()),
                new MasterField("支付宝","",dir["alipay"].ToString()),
                new MasterField("微信","",dir["wxpay"].ToString()),
                new MasterField("现金","",dir["cash"].ToString()),
                new MasterField("银行卡","",dir["bank"].ToString()),
                new MasterField("多账户","",dir["duozhanghu"].ToString()),
                new MasterField("找零","",dir["changemoney"].ToString()) 
            };

            billData.detailFields = new[]
            {   
                new DetailField("商品名称", "goodsname"),
                new DetailField("商品原价", "price"),
                new DetailField("商品编号", "barcode"), 
                new DetailField("数量单位", "number"),
                new DetailField("单价", "singlePrice"),
                new DetailField("金额", "money")
            };

            // As in the points exchange receipt, no detail rows are added, and itemCount is set to
            // 1.
            DetailData detailData = new DetailData();
            detailData.itemCount = 1;
            detailData.itemList = new List<IDictionary<string, string>>();

            billData.detailData = detailData;
            string json = Galbenia.Web.Ajax.JavaScriptSerializer.CreateInstance().Serialize(billData);

            this.json = json;
        }
        public VipChargePrint()
            : base("会员卡充值配置文件")
        { }
    }
}
