/*
 * Builds the special-price promotion view. Index rows pass straight through. Detail rows for a
 * promotion and bill total are rounded, turned into dictionaries and narrowed to a single reached
 * tier, which is attached to the caller's bill dictionary under "details".
 */
namespace Calmebex.PosBLL
{
    using System.Data;
    using Calmebex.PosDAL.IDAL;
    using Calmebex.PosDAL;
    using Calmebex.PosDAL.DALFactory;
    using Calmebex.PosModel;
    using System;
    using System.Collections.Generic;
    using Calmebex.AppUtils;

    public class EnoughSpecialPriceShowManager
    {
        private static IEnoughSpecialPriceShowService Service = AbstractDALFactory<IEnoughSpecialPriceShowService>.ChooseFactory();

        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        public static Dictionary<string, object> GetPromoDetailData(string promoid, Dictionary<string, object> bill, decimal totalMoney)
        {
            DataTable dt = Service.GetPromoDetailData(promoid, totalMoney);
            // With no data, the bill is handed back with no "details" key at all.
            if (dt == null) return bill;

            //转换数量金额精度
            IList<Dictionary<string, object>> details = new List<Dictionary<string, object>>();
            foreach (DataRow row in dt.Rows)
            {
                row["buytotal"] = DigitUtils.ToTotal(row["buytotal"]);
                row["othertotal"] = DigitUtils.ToTotal(row["othertotal"]);
                row["discount"] = DigitUtils.ToDiscount(row["discount"]);
                Dictionary<string, object> detail = StringHelper.ConvertDataRow2Dic(row);
                detail.Add("multiple", "");
                detail.Add("othertotalall", "");
                details.Add(detail);
            }
            IList<Dictionary<string, object>> detail1 = new List<Dictionary<string, object>>();
            // Scans from the last row backwards and keeps only the first row whose buytotal the
            // total reaches. With rows 100, 200 and 300 and a total of 250, only the 200 row is
            // kept, flagged ">=". With no match the list stays empty.
            for (int i = details.Count - 1; i >= 0; i--)
            {
                var temp = details[i];
                if (totalMoney >= Convert.ToDecimal(temp["buytotal"]))
                {
                    temp["flag"] = ">=";
                    detail1.Add(temp);
                    break;
                }
            }
            // Dictionary.Add throws if the bill already holds a "details" key.
            bill.Add("details", detail1);
            return bill;

        }
    }
}
