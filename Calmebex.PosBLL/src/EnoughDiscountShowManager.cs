/*
 * Works like the buy-over manager: it reads a promotion's header and tiers through a
 * factory-picked service, rounds each tier, and attaches them to the bill under "details". The
 * difference is that every tier the bill total reaches is kept, each tagged with its position
 * counted from the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL;
using Calmebex.PosDAL.Sqllit;
using Calmebex.PosModel;

namespace Calmebex.PosBLL
{
    public class EnoughDiscountShowManager
    {
        private static IEnoughDiscountShowService Service = PosDAL.DALFactory.AbstractDALFactory<IEnoughDiscountShowService>.ChooseFactory();

        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        public static Dictionary<string,object> GetPromoDetailData(string promoid, Dictionary<string,object> bill, decimal totalMoney)
        {
            DataTable details = Service.GetPromoDetailData(promoid, totalMoney);
            // A null detail table returns the bill unchanged, without a "details" key.
            if (details == null) return bill;

            IList<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            foreach (DataRow row in details.Rows)
            {
                row["buytotal"] = DigitUtils.ToTotal(row["buytotal"]);
                row["othertotal"] = DigitUtils.ToTotal(row["othertotal"]);
                row["discount"] = DigitUtils.ToDiscount(row["discount"]);

                var dic = Calmebex.AppUtils.StringHelper.ConvertDataRow2Dic(row);
                dic.Add("multiple", "");
                dic.Add("othertotalall", "");
                list.Add(dic);
            }

            IList<Dictionary<string, object>> newlist = new List<Dictionary<string, object>>();
            int rowindex = 1;
            // Walks from the last row to the first, and rowindex counts every row visited,
            // including those skipped. For example, tiers of 100, 200 and 300 with a total of 250
            // keep 200 with rowindex 2, then 100 with rowindex 3.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                var dic = list[i];
                if (totalMoney >= Convert.ToDecimal(dic["buytotal"]))
                {
                    dic["flag"] = ">=";
                    // Add throws if the service row already carries a rowindex column.
                    dic.Add("rowindex", rowindex);
                    newlist.Add(dic);
                }
                rowindex++;
            }
            // Add throws if the bill already has "details". An empty list is stored when no tier
            // is reached.
            bill.Add("details", newlist);
            return bill;

        }
    }
}
