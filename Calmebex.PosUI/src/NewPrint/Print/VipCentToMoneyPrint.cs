/*
 * Builds the receipt data for exchanging VIP points into stored value, then stores it as JSON in
 * the inherited json field for the Print base to use. It reads twelve keys from the dictionary,
 * such as billcode, vipcardcode, changecent and afterczmoney. A missing key throws
 * KeyNotFoundException, and a null value throws on ToString. The print time is taken from the
 * clock and not from the dictionary.
 */
using System;
using System.Collections.Generic;


namespace Calmebex.PosUI.NewPrint.Print
{
    //积分兑换储值
    public class VipCentToMoneyPrint : Print<Dictionary<string, object>>
    {
        public override void GetData(Dictionary<string, object> dir)
        {
            BillData billData = new BillData();
            billData.reportName = "积分转储值配置文件";
            // Sets the report number to -1, and reportName matches the name passed to the base
            // constructor.
            billData.reportNumber = -1;

            // Each MasterField pairs a printed label with its value; only the first also carries
            // "jsr" in its second argument.
            billData.masterFields = new[]
            {
                new MasterField("单号","jsr",dir["billcode"].ToString()),
                new MasterField("单据日期","",dir["billdate"].ToString()), 
                new MasterField("卡号","",dir["vipcardcode"].ToString()), 
                new MasterField("持卡人","",dir["bname"].ToString()),
                new MasterField("此前积分余额","",dir["beforeyecent"].ToString()), 
                new MasterField("此前储值余额","",dir["beforeczmoney"].ToString()),
                new MasterField("本次兑换积分","",dir["changecent"].ToString()), 
                new MasterField("本次兑换储值","",dir["changemoney"].ToString()),
                new MasterField("兑换后积分余额","",dir["afteryecent"].ToString()), 
                new MasterField("兑换后储值余额","",dir["afterczmoney"].ToString()),
                new MasterField("摘要","",dir["comment"].ToString()),
                new MasterField("操作员","",dir["efullname"].ToString()),
                new MasterField("打印时间","",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) 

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

            // The detail section declares six columns but gets an empty item list, so only the
            // master fields carry data.
            DetailData detailData = new DetailData();
            detailData.itemCount = 1;
            detailData.itemList = new List<IDictionary<string, string>>();

            billData.detailData = detailData;
            string json = Galbenia.Web.Ajax.JavaScriptSerializer.CreateInstance().Serialize(billData);

            this.json = json;
        }
        public VipCentToMoneyPrint()
            : base("积分转储值配置文件")
        { }
    }
}
