/*
 * Works out which spend-threshold tiers of a promotion a bill qualifies for. The promotion's rows
 * come from a service object chosen by the DAL factory. GetPromoIndexData passes its call straight
 * through. GetPromoDetailData turns each detail row into a dictionary, marks qualifying tiers with
 * flag ">=" according to the bill's CalculateStyle and ReachCondition, and attaches the list to
 * the bill under "details".
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.AppUtils;

namespace Calmebex.PosBLL
{
    public class BuyOverMinusTotalShowManager
    {
        private static IBuyOverMinusTotalShowService Service = AbstractDALFactory<IBuyOverMinusTotalShowService>.ChooseFactory();

        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        public static Dictionary<string, object> GetPromoDetailData(string promoid, Dictionary<string, object> bill, decimal totalMoney, Dictionary<string, object> ptype)
        {
            DataTable dataDetail = Service.GetPromoDetailData(promoid);
            // With no detail table the bill is returned unchanged and gets no "details" key.
            if (dataDetail == null) return bill;
            var list = new List<Dictionary<string, object>>();
            // The bill's keys are looked up in lower case, so the caller must have stored them
            // that way or the lookup throws.
            var CalculateStyle = Convert.ToInt32(bill["CalculateStyle".ToLower()]);
            var ReachCondition = Convert.ToInt32(bill["ReachCondition".ToLower()]);
            for (int i = 0; i < dataDetail.Rows.Count; i++)
            {
                DataRow row = dataDetail.Rows[i];
                row["buytotal"] = DigitUtils.ToTotal(row["buytotal"]);
                row["othertotal"] = DigitUtils.ToTotal(row["othertotal"]);
                Dictionary<string, object> d = row.ConvertDataRow2Dic();
                // Each tier gets empty "multiple" and "othertotalall" placeholders and a 1-based
                // "id" taken from its row position.
                d.Add("multiple", "");
                d.Add("othertotalall", "");
                d.Add("id", i + 1);
                list.Add(d);
            }
            Dictionary<string, object> m;
            if (CalculateStyle == 0)
            {
                // Scanning from the last row and breaking on the first match flags at most one
                // tier, the highest-indexed one the total reaches. For tiers with buytotal 100,
                // 200 and 300 in that order and a total of 250, the scan fails at 300 and flags
                // 200.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    m = list[i];
                    //满足其中一个即可以参加促销
                    if (totalMoney >= Convert.ToDecimal(m["buytotal"]))
                    {
                        m["flag"] = ">=";
                        break;
                    }
                }
                // Add requires that the bill has no "details" key yet, or it throws an
                // ArgumentException.
                bill.Add("details", list);
            }
            else
            {
                // Each entry of ptype["details"] is checked separately, and its own "totalmoney"
                // replaces the totalMoney argument. Flags are never cleared, so a tier stays
                // flagged if any entry reaches it.
                System.Collections.IList lp = ptype["details"] as System.Collections.IList;
                foreach (Dictionary<string, object> o in lp)
                {
                    totalMoney = Convert.ToDecimal(o["totalmoney"]);
                    for (int i = list.Count - 1; i >= 0; i--)
                    {
                        m = list[i];
                        // With ReachCondition 1 there is no break, so several tiers can be
                        // flagged. A tier is flagged only if the amount left after its buytotal
                        // still reaches some tier. For a total of 250 and tiers 100 and 200, tier
                        // 200 leaves 50 and is not flagged, while tier 100 leaves 150 and is.
                        if (ReachCondition == 1)
                        {
                            if (totalMoney >= Convert.ToDecimal(m["buytotal"]))
                            {
                                decimal d = totalMoney - Convert.ToDecimal(m["buytotal"]);
                                foreach (Dictionary<string, object> j in list)
                                {
                                    if (d >= Convert.ToDecimal(j["buytotal"]))
                                    {
                                        m["flag"] = ">=";
                                        break;
                                    }
                                }
                            }

                        }
                        else
                        {
                            if (totalMoney >= Convert.ToDecimal(m["buytotal"]))
                            {
                                m["flag"] = ">=";
                                break;
                            }
                        }
                    }
                }
                // The indexer overwrites any existing "details" entry instead of throwing.
                bill["details"] = list;
            }
            return bill;
        }
    }
}
