/*
 * Reads gift-promotion data through a data service that the factory chooses once. Index rows pass
 * straight through, detail rows have their quantity and amount columns rounded in place, and a
 * product row is turned into a column-name-to-value dictionary.
 */
namespace Calmebex.PosBLL
{
    using System.Data;
    using Calmebex.PosDAL.IDAL;
    using Calmebex.PosDAL;
    using Calmebex.PosDAL.DALFactory;
    using Calmebex.PosModel;
    using System.Collections.Generic;
    using Calmebex.AppUtils;

    public class EnoughGiftShowManager
    {
        private static IEnoughGiftShowService Service = AbstractDALFactory<IEnoughGiftShowService>.ChooseFactory();

        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        public static DataTable GetPromoDetailData(string promoid, string where)
        {
            DataTable dt = Service.GetPromoDetailData(promoid, where);
            // A null table from the service is returned as null rather than as an empty table.
            if(dt == null) return null;
            //转换数量金额精度
            foreach (DataRow row in dt.Rows)
            {
                row["buyqty"] = DigitUtils.ToQty(row["buyqty"]);
                row["othertotal"] = DigitUtils.ToTotal(row["othertotal"]);
                row["qty"] = DigitUtils.ToQty(row["qty"]);
            }
            return dt;

        }
        public static Dictionary<string, object> GetPtypeInfo(string pid)
        {
            DataRow ptype= Service.GetPtypeInfo(pid);
            return StringHelper.ConvertDataRow2Dic(ptype);
        }
    }
}
