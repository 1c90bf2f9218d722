/*
 * Wraps a factory-picked promotion service. Most methods return the service's results directly.
 * GetPromoRest rounds quantity and discount values in each returned entry, and GetPtypeUserCode
 * reduces a row to its first column's text.
 */
using System.Collections.Generic;
using System.Data;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL;
using Calmebex.PosDAL.Sqllit;
using Calmebex.PosModel;
using System.Collections;

namespace Calmebex.PosBLL
{
    public class PromoManager
    {
        private static IPromoService promoService = PosDAL.DALFactory.AbstractDALFactory<IPromoService>.ChooseFactory();

        public static Dictionary<string, object> GetPromoPtypeQty(string promoid)
        {
            return promoService.GetPromoPtypeQty(promoid);
        }

        public static DataTable GetPromoList(Dictionary<string, object> dic)
        {
            return promoService.GetPromoList(dic);
        }

        public static IList GetPromoRestWithInDate(Dictionary<string, object> ptype, string promoid)
        {
            return promoService.GetPromoRestWithInDate(ptype, promoid);
        }

        /// <summary>
        /// 获取满折/满减/买就送促销剩余数量信息
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="promoid"></param>
        public static IList GetPromoRest(Dictionary<string, object> obj, string promoid)
        {
            IList list = promoService.GetPromoRest(obj, promoid);
            // A null list is returned as is.
            if (list == null) return list;

            // Each list element must be a Dictionary<string, object>; foreach casts each one and
            // throws InvalidCastException for any other type.
            foreach (Dictionary<string, object> dic in list)
            {
                // Each key is rounded only when present: totalqty, buyqty, qty and calqty with
                // ToQty, and discount with ToDiscount. The dictionaries are changed in place.
                if (dic.ContainsKey("totalqty"))
                    dic["totalqty"] = DigitUtils.ToQty(dic["totalqty"]);
                if (dic.ContainsKey("buyqty"))
                    dic["buyqty"] = DigitUtils.ToQty(dic["buyqty"]);
                if (dic.ContainsKey("qty"))
                    dic["qty"] = DigitUtils.ToQty(dic["qty"]);
                if (dic.ContainsKey("calqty"))
                    dic["calqty"] = DigitUtils.ToQty(dic["calqty"]);
                if (dic.ContainsKey("othertotal"))
                    dic["othertotal"] = dic["othertotal"];
                if (dic.ContainsKey("discount"))
                    dic["discount"] = DigitUtils.ToDiscount(dic["discount"]);
            }
            return list;
        }

        public static DataRow GetSelGifInfo(string ptypeid)
        {
            DataRow dr = promoService.GetSelGifInfo(ptypeid);
            return dr;
        }

        public static string GetPtypeUserCode(string ptypeid)
        {
            DataRow dr = promoService.GetPtypeUserCode(ptypeid);
            // A null row gives an empty string; otherwise the first column's text is returned.
            if (dr == null)
                return string.Empty;
            return dr[0].ToString();
        }
    }
}
