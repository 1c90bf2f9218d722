/*
 * Reads and writes coupon issue and return bills through one shared static data service.
 * SaveCouponBill stamps a bill with the current time and business date before saving. Query and
 * ClearQuery both load bills for an eid and time range and flatten each bill's account rows by
 * payment style: Query into formatted strings for display, ClearQuery into decimals that
 * ClearPosManager adds into a clearing summary. GetCouponBillCode builds bill numbers from a
 * per-type seed, and the remaining members are a grid-to-table copy and passthrough checks.
 */
using System;
using System.Collections.Generic;
using Calmebex.PosModel;
using Calmebex.PosDAL.Sqllit;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.Enums;
using Calmebex.PosModel.Coupon;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using System.Windows.Forms;

namespace Calmebex.PosBLL
{
    public class CouponManager
    {
        /// <summary>
        /// Per-bill amounts for clearing; TotalInMoney excludes PreMoney and CashMoney is reported
        /// before change is deducted.
        /// </summary>
        public class CouponClearData
        {
            public decimal TotalInMoney { get; set; }
            public decimal ChangeMoney { get; set; }
            public decimal PreMoney { get; set; }
            public decimal PreferenceMoney { get; set; }
            public decimal WxpayMoney { get; set; }
            public decimal AlipayMoney { get; set; }
            public decimal AllInpayMoney { get; set; }
            public decimal DealBTypeMoney { get; set; }
            public decimal CashMoney { get; set; }
            public decimal BankMoney { get; set; }
        }
        /// <summary>
        /// One display row per coupon bill, with every amount preformatted as a two-decimal string.
        /// </summary>
        public class CouponBillDisplayModel
        {
            public string cbillcode { get; set; }
            public string cbilldate { get; set; }
            public string cbilltime { get; set; }
            public string couponMoney { get; set; }

            public string ccashtotal { get; set; }
            public string cbanktotal { get; set; }
            public string calipaytotal { get; set; }
            public string callinpaymoney { get; set; }
            public string cwxtotal { get; set; }
            public string cpremoney { get; set; }
            public string cprefrencemoney { get; set; }
            public string cchangemoney { get; set; }
            public string custompay1money { get; set; }
            public string custompay2money { get; set; }
        }

        /// <summary>
        /// Created once by the factory for this interface and shared by every method in the class.
        /// </summary>
        static IPosCouponBillService couponService = AbstractDALFactory<IPosCouponBillService>.ChooseFactory();
        
        public static bool SaveCouponBill(CouponBillIndex billindex)
        {
            bool isNoneConfig = false;
            // The bill is modified in place: BillTime is the current time and BillDate is the
            // business date derived from it; the no-config flag is not used.
            billindex.BillTime = DateTime.Now;
            billindex.BillDate = PosMonthEndConfigManager.GetBuisnessDate(DateTime.Now,out isNoneConfig);
            return couponService.Save(billindex);
        }
        public static List<CouponBillDisplayModel> Query(int eid, DateTime? startTime = null, DateTime? endTime = null)
        {
            // Missing bounds widen the range to DateTime.MinValue and MaxValue, so a call with
            // only eid returns every bill for that eid.
            if (startTime == null)
            {
                startTime = DateTime.MinValue;
            }
            if (endTime == null)
            {
                endTime = DateTime.MaxValue;
            }
            var billList = couponService.Query(eid, startTime.Value, endTime.Value);
            List<CouponBillDisplayModel> retList = new List<CouponBillDisplayModel>();
            // When no bills match, an empty list is returned rather than null, unlike ClearQuery.
            if (billList == null || billList.Count == 0) return retList;
            foreach (var item in billList)
            {
                CouponBillDisplayModel temp = new CouponBillDisplayModel();
                decimal bankTotal = 0;
                temp.cbillcode = item.BillCode;
                temp.cbilldate = item.BillDate.ToString();
                temp.cbilltime = item.BillTime.ToString();
                temp.couponMoney = item.TotalInMoney.ToString("0.00");
                temp.cchangemoney = item.ChangeMoney.ToString("0.00");
                temp.cprefrencemoney = item.PrefrenceMoney.ToString("0.00");
                temp.cpremoney = item.PreMoney.ToString("0.00");
                // Payment fields start at "0.00" so bills lacking a style still display zero; the
                // two custom-pay fields are not preset and stay null unless an account sets them.
                temp.cwxtotal = "0.00";
                temp.ccashtotal = "0.00";
                temp.cbanktotal = "0.00";
                temp.calipaytotal = "0.00";
                temp.callinpaymoney = "0.00";
                // A bill without account rows is still listed, with only the defaults above.
                if (item.MulAccounts == null)
                {
                    retList.Add(temp);
                    continue;
                }
                foreach (var account in item.MulAccounts)
                {
                    // Each style's field is overwritten, so with two accounts of one style only
                    // the last shows. Only credit and VIP card amounts are summed, into bankTotal,
                    // and DealBType and JFPay accounts are not shown.
                    switch (account.PaySTyle)
                    {
                        case PayStyle.Cash:
                            temp.ccashtotal = account.Money.ToString("0.00");
                            break;
                        case (PayStyle.DealBType):
                            break;
                        case PayStyle.AliPay:
                            temp.calipaytotal = account.Money.ToString("0.00");
                            break;
                        case PayStyle.WeChatPay:
                            temp.cwxtotal = account.Money.ToString("0.00");
                            break;
                        case PayStyle.AllInPay:
                            temp.callinpaymoney = account.Money.ToString("0.00");
                            break;
                        case PayStyle.CreditCard:
                        case PayStyle.VipCard:
                            bankTotal += account.Money;                            
                            break;
                        case PayStyle.JFPay:
                            break;
                        case PayStyle.CustomPay1:
                            temp.custompay1money = account.Money.ToString("0.00");
                            break;
                        case PayStyle.CustomPay2:
                            temp.custompay2money = account.Money.ToString("0.00");
                            break;
                        default:
                            break;
                    }
                }
                temp.cbanktotal = bankTotal.ToString("0.00");
                retList.Add(temp);
            }
            return retList;
        }
        //取清机数据
        public static List<CouponClearData> ClearQuery(int eid, DateTime? startTime = null, DateTime? endTime = null)
        {            
            if(startTime == null)
            {
                startTime = DateTime.MinValue;
            }
            if(endTime == null)
            {
                endTime = DateTime.MaxValue;
            }
            var billList = couponService.Query(eid, startTime.Value, endTime.Value);
            // Returns null rather than an empty list when no bills match; SumCouponBillMoney
            // checks for that.
            if (billList == null || billList.Count == 0) return null;
            List<CouponClearData> retList = new List<CouponClearData>();
            foreach(var item in billList)
            {                
                CouponClearData temp = new CouponClearData();
                // Prepaid money is removed from the received amount: TotalInMoney 100 with
                // PreMoney 30 gives 70.
                temp.TotalInMoney = item.TotalInMoney- item.PreMoney ;
                temp.ChangeMoney = item.ChangeMoney;
                temp.PreferenceMoney = item.PrefrenceMoney;
                temp.PreMoney = item.PreMoney;
                temp.WxpayMoney = 0;
                temp.AlipayMoney = 0;
                temp.BankMoney = 0;
                temp.CashMoney = 0;
                temp.DealBTypeMoney = 0;

                // A bill with no account rows is logged and left out entirely, so none of its
                // amounts reach the clearing totals.
                if (item.MulAccounts == null)
                {
                    Log.Error(string.Format("优惠券发券退券账户丢失，单号为:{0},单据id为{1}",item.BillCode,item.BillNumberId));
                    continue;
                }
                foreach (var account in item.MulAccounts)
                {

                    // Cash, Alipay, WeChat and AllInPay take the account amount as is, so a second
                    // account of the same style replaces the first; credit and VIP card amounts
                    // add into BankMoney.
                    switch (account.PaySTyle)
                    {
                        case PayStyle.Cash:
                            temp.CashMoney = account.Money;
                            break;
                        case PayStyle.DealBType:
                            break;
                        case PayStyle.AliPay:
                            temp.AlipayMoney = account.Money;
                            break;
                        case PayStyle.WeChatPay:
                            temp.WxpayMoney = account.Money;
                            break;
                        case PayStyle.AllInPay:
                            temp.AllInpayMoney = account.Money;
                            break;
                        case PayStyle.CreditCard:
                        case PayStyle.VipCard:
                            temp.BankMoney += account.Money;
                            break;
                        default:
                            break;
                    }
                }
                retList.Add(temp);
            }
            return retList;
        }

        /// <summary>
        /// 本机的优惠券单据里这张券是否已出库（售出、没有退库）
        /// </summary>
        public static bool IsCouponOut(string couponCode)
        {
            return couponService.IsCouponOut(couponCode);
        }

        /// <summary>
        /// 获取优惠券单据单号
        /// </summary>
        /// <returns></returns>
        public static string GetCouponBillCode(bool isBackBill = false)
        {
            // The config object is handed to the seed lookup and then supplies CouponString for
            // the back-bill code.
            CouponBillFlowNoConfig cfg = new CouponBillFlowNoConfig();
            string codeSeed =couponService.GetBillCodeSeed(cfg,isBackBill).ToString();
            // The seed is left-padded to four digits, so seed 7 becomes "0007". A seed of five or
            // more digits makes the Substring length negative and throws
            // ArgumentOutOfRangeException.
            string billCode= PosConfigInfo.UserCode + cfg.CouponString + DateTime.Now.ToString("yyMMdd")  
                + "0000".Substring(0, 4 - codeSeed.Length) + codeSeed;
            // For non-back bills the code is rebuilt with a fixed "YHCK" marker in place of
            // CouponString, using the same seed and date format.
            if(!isBackBill)
                billCode = PosConfigInfo.UserCode + "YHCK" + DateTime.Now.ToString("yyMMdd") + "0000".Substring(0, 4 - codeSeed.Length) + codeSeed;
            return billCode;
        }

        //DataGridView转DataTable 
        public static DataTable GetDgvToTable(DataGridView dgv)
        {
            // Every grid column becomes a string column named after the grid column's Name, and
            // every cell is copied as a string, with null values becoming empty strings.
            DataTable dt = new DataTable();
            for (int count = 0; count < dgv.Columns.Count; count++)
            {
                DataColumn dc = new DataColumn(dgv.Columns[count].Name.ToString());
                dt.Columns.Add(dc);
            }
            // Rows.Count includes the grid's new-row placeholder when adding rows is allowed, so
            // that row is copied too.
            for (int count = 0; count < dgv.Rows.Count; count++)
            {
                DataRow dr = dt.NewRow();
                for (int countsub = 0; countsub < dgv.Columns.Count; countsub++)
                {

                    dr[countsub] = Convert.ToString(dgv.Rows[count].Cells[countsub].Value);
                }
                dt.Rows.Add(dr);
            }
            return dt;

        }

        /// <summary>
        /// 判断适用商店类型
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public static bool IsApplyStype(string sid, string typeid)
        {
            return couponService.IsApplyStype(sid, typeid);
        }
    }
}
