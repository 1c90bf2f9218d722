/*
 * Looks up promotions: product-to-quantity maps, filtered lists, remaining amounts, gift and
 * product code rows, and detail tables by promotion id.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IPromoService
    {
        /// <summary>
        /// 获取促销包含的ptypeid和其webqty
        /// </summary>
        /// <param name="promoid"></param>
        /// <returns>key=ptypeid,value=webqty</returns>
        Dictionary<string, object> GetPromoPtypeQty(string promoid);
        DataTable GetPromoList(Dictionary<string, object> dic);

        /// <summary>
        /// Returns an untyped IList, so callers must cast each item.
        /// </summary>
        IList GetPromoRest(Dictionary<string, object> obj, string promoid);

        DataRow GetSelGifInfo(string ptypeid);

        DataRow GetPtypeUserCode(string ptypeid);

        DataTable GetPromoDetailesById(string promoid);

        /// <summary>
        /// Takes the same inputs as GetPromoRest and also returns an untyped IList.
        /// </summary>
        IList GetPromoRestWithInDate(Dictionary<string, object> ptype, string promoid);
    }
}
