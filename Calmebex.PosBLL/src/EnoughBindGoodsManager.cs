/*
 * Matches a bill's items against a promotion's "buy at least N" rows. For each matching product it
 * builds one detail entry, recording the quantity bought and how many whole times the threshold is
 * met. The entries go into the bill dictionary under "details", and the promotion header is read
 * on its own through GetPromoIndexData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosBLL
{
    public class EnoughBindGoodsManager
    {
        private static IEnoughBindGoodsService Service = AbstractDALFactory<IEnoughBindGoodsService>.ChooseFactory();

        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        /// <summary>
        /// ptypeInfo["details"] must be a list of dictionaries with "ptypeid" and "qty". bill must
        /// not already hold "details", because Dictionary.Add throws on a duplicate key.
        /// </summary>
        public static Dictionary<string, object> GetPromoDetailData
            (Dictionary<string, object> ptypeInfo,Dictionary<string,object> bill, string promoid)
        {
            IList<Dictionary<string, object>> newdetails = new List<Dictionary<string, object>>();
            System.Collections.IList billdetails = (System.Collections.IList)ptypeInfo["details"];
            DataTable dt = Service.GetPromoDetailData(promoid);
            // Running id shared by all matches across every bill item, starting at 1.
            int n = 1;
            foreach (Dictionary<string, object> item in billdetails)
            {
                string vpid = Convert.ToString(item["ptypeid"]);
                decimal qty = Convert.ToDecimal(item["qty"]);
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    DataRow dr = dt.Rows[j];
                    // These normalized values are written back into dt's rows, so each row is
                    // reformatted again for every bill item.
                    dr["buyqty"] = DigitUtils.ToQty(dr["buyqty"]);
                    dr["othertotal"] = DigitUtils.ToTotal(dr["othertotal"]);
                    dr["qty"] = DigitUtils.ToQty(dr["qty"]);
                    string pid = dr["pid"].ToString();
                    decimal brand_num = Convert.ToDecimal(dr["buyqty"]);
                    // An item matches a row only when the product ids are equal as text and the
                    // quantity reaches buyqty. A product listed on several rows yields one entry
                    // per row.
                    if (vpid == pid && qty >= brand_num)
                    {
                        // Integer quotient of times the threshold is met, e.g. 7 bought at 3 per
                        // step gives 2; worked out only for the product's own row.
                        int multiple = (int)(qty / brand_num);
                        Dictionary<string, object> newobj = Calmebex.AppUtils.StringHelper.ConvertDataRow2Dic(dr);
                        newobj["id"] = n;
                        newobj["flag"] = ">=";
                        newobj["multiple"] = multiple;
                        newobj["totalqty"] = qty;
                        newdetails.Add(newobj);
                        n++;
                    }
                }
            }
            bill.Add("details", newdetails);
            return bill;
        }
    }
}
