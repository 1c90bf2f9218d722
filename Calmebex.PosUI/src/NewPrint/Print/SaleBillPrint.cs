/*
 * Builds the print data for a sale or return receipt. GetData reads a BillIndex and produces
 * header lines, footer lines tagged "foot", and one detail row per line item whose keys match the
 * detail field names. It then serialises the whole BillData into the json field. PrintBill calls
 * GetData before PosPrint, so the json must be set first.
 */
using System;
using System.Collections.Generic;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Galbenia.Web.Ajax;

namespace Calmebex.PosUI.NewPrint.Print
{
    /// <summary>
    /// 零售小票（销售和退货）
    /// </summary>
    public class SaleBillPrint : Print<BillIndex>
    {
        public SaleBillPrint() : base("POS零售小票打印配置文件") { }

        /// <summary>
        /// 表头：门店、流水号、时间、收银员、POS机、会员卡；明细：商品、数量、单价、金额；
        /// 表尾（dataField 为 foot）：合计、优惠、抹零、应收、各付款方式、实收（退款）、找零
        /// </summary>
        public override void GetData(BillIndex bill)
        {
            // A return bill changes the 单据类型 text and relabels the paid line from 实收 to 退款.
            bool buyBack = bill.BillType == (int)BillType.Backoff;
            // An unset BillTime (DateTime.MinValue) falls back to BillDate, so the time line is
            // never printed as 0001-01-01.
            DateTime time = bill.BillTime == DateTime.MinValue ? bill.BillDate : bill.BillTime;
            List<MasterField> master = new List<MasterField>
            {
                new MasterField("门店", "", PosConfigInfo.CompanyName),
                new MasterField("流水号", "", bill.BillCode),
                new MasterField("时间", "", time.ToString("yyyy-MM-dd HH:mm:ss")),
                new MasterField("收银员", "", UserInfo.FullName),
                new MasterField("POS机", "", PosConfigInfo.FullName),
                new MasterField("单据类型", "", buyBack ? "退货" : "销售")
            };
            // The member card line is added only when a card code is present; empty or null adds
            // nothing.
            if (!string.IsNullOrEmpty(bill.VipCardCode))
                master.Add(new MasterField("会员卡", "", bill.VipCardCode));

            master.Add(Foot("数量合计", DigitUtils.ToQty(bill.TotalQty).ToString()));
            master.Add(Foot("合计金额", bill.TotalMoney.ToTotalText()));
            master.Add(Foot("优惠", bill.PreferenceMoney.ToTotalText()));
            master.Add(Foot("抹零", bill.PreMoney.ToTotalText()));
            // Amount due is TotalInMoney minus the rounding-off; for example, 100.37 minus 0.37
            // prints 100.00.
            master.Add(Foot("应收", (bill.TotalInMoney - bill.PreMoney).ToTotalText()));
            // 现金一行按实收减去其他付款算，保存时存的现金已扣找零，重打时又加回，这样两次打出的一样
            decimal others = 0;
            foreach (BillAccout account in bill.accounts)
            {
                // Cash is skipped here so it can be printed once below; every other payment style
                // gets its own line and adds to others.
                if (account.Paystyle == EnumDescription.GetFieldText(PayStyle.现金)) continue;
                others += account.ATotal;
                master.Add(Foot(account.Paystyle, account.ATotal.ToTotalText()));
            }
            // For example, CashMoney 120 with a 50 card payment prints cash 70. If the other
            // payments cover CashMoney exactly, no cash line is printed.
            if (bill.CashMoney - others != 0)
                master.Add(Foot(EnumDescription.GetFieldText(PayStyle.现金), (bill.CashMoney - others).ToTotalText()));
            master.Add(Foot(buyBack ? "退款" : "实收", bill.CashMoney.ToTotalText()));
            master.Add(Foot("找零", bill.ChangeMoney.ToTotalText()));
            // The stored-value deposit line appears only when a non-zero amount was saved to the
            // card.
            if (bill.SaveInCzMoney != 0)
                master.Add(Foot("存入储值卡", bill.SaveInCzMoney.ToTotalText()));
            // Points earned are printed only for a bill with a member card ID above zero.
            if (bill.VipCardID > 0)
                master.Add(Foot("本次积分", bill.CurrentCent.ToString()));
            master.Add(Foot("电话", PosConfigInfo.CompanyTel));
            master.Add(Foot("谢谢惠顾", "欢迎再次光临"));

            BillData data = new BillData();
            data.reportName = this.ReportName;
            data.reportNumber = -1;
            data.masterFields = master.ToArray();
            data.detailFields = new DetailField[]
            {
                new DetailField("商品名称", "goodsname"),
                new DetailField("数量", "qty"),
                new DetailField("单价", "price"),
                new DetailField("金额", "total")
            };
            // Each item dictionary uses goodsname, qty, price and total, the same keys as the
            // detail field data fields above. Renaming one side without the other leaves that
            // column empty. itemCount is taken from the list after every detail is added.
            DetailData detailData = new DetailData();
            detailData.itemList = new List<IDictionary<string, string>>();
            foreach (BillDetail detail in bill.details)
            {
                IDictionary<string, string> item = new Dictionary<string, string>();
                item["goodsname"] = detail.FullName;
                item["qty"] = DigitUtils.ToQty(detail.Qty).ToString();
                item["price"] = DigitUtils.ToPrice(detail.Price).ToString();
                item["total"] = DigitUtils.ToTotal(detail.Total).ToString();
                detailData.itemList.Add(item);
            }
            detailData.itemCount = detailData.itemList.Count;
            data.detailData = detailData;
            this.json = JavaScriptSerializer.CreateInstance().Serialize(data);
        }

        /// <summary>
        /// The "foot" data field puts a line in the receipt footer instead of the header.
        /// </summary>
        private static MasterField Foot(string name, string value)
        {
            return new MasterField(name, "foot", value);
        }
    }
}
