/*
 * Reads a promotion's header row and tier rows through a data service picked by the DAL factory.
 * For the detail view, it rounds each tier's amounts and discount, turns each row into a
 * dictionary, and keeps only the last-listed tier that the bill total reaches. That tier is
 * attached to the caller's bill dictionary under "details".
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
    public class BuyOverDiscountShowManager
    {
        private static IBuyOverDiscountShowService Service = PosDAL.DALFactory.AbstractDALFactory<IBuyOverDiscountShowService>.ChooseFactory();

        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        public static Dictionary<string,object> GetPromoDetailData(string promoid, Dictionary<string,object> bill, decimal totalMoney)
        {
            DataTable details = Service.GetPromoDetailData(promoid, totalMoney);
            // When the service returns null, the bill comes back unchanged and has no "details"
            // key.
            if (details == null) return bill;

            IList<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            foreach (DataRow row in details.Rows)
            {
                row["buytotal"] = DigitUtils.ToTotal(row["buytotal"]);
                row["othertotal"] = DigitUtils.ToTotal(row["othertotal"]);
                row["discount"] = DigitUtils.ToDiscount(row["discount"]);

                var dic = Calmebex.AppUtils.StringHelper.ConvertDataRow2Dic(row);
                // The empty "multiple" and "othertotalall" entries are added to every tier, so
                // each dictionary has these keys even though nothing here fills them.
                dic.Add("multiple", "");
                dic.Add("othertotalall", "");
                list.Add(dic);
            }

            IList<Dictionary<string, object>> newlist = new List<Dictionary<string, object>>();
            int rowid = 1;
            for(int i= list.Count - 1;i>=0;i--)
            {
                var dic = list[i];
                // Scans from the last row back to the first and stops at the first tier whose
                // buytotal the total meets. For example, rows with buytotal 100 then 200 and a
                // total of 250 keep only the 200 row, with rowid 1. Row order comes from the
                // service.
                if (totalMoney >= Convert.ToDecimal(dic["buytotal"]))
                {
                    dic["flag"] = ">=";
                    dic["rowid"] = rowid;
                    newlist.Add(dic);
                    break;
                }
            }
            // Dictionary.Add throws if the bill already holds "details". If no tier is reached, an
            // empty list is stored.
            bill.Add("details", newlist);
            return bill;

        }
    }
}
