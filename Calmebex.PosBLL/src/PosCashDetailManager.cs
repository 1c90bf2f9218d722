/*
 * Records cash entries and reads the shift's cash sum and cash detail through a factory-picked
 * service, rounding money with DigitUtils.ToTotal on the way in and on the way out.
 */
using Calmebex.PosDAL.IDAL;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosModel;
using Calmebex.PosDAL.Sqllit;
using Calmebex.PosDAL;

namespace Calmebex.PosBLL
{
    public class PosCashDetailManager
    {
        private static IPosCashDetailService posCashDetailService = PosDAL.DALFactory.AbstractDALFactory<IPosCashDetailService>.ChooseFactory();
        public static void AddPosCashDetail(PosCashDetail posCashDetail)
        {
            // Rounding happens in place on the passed object before saving, so the caller's object
            // also ends up holding the rounded total.
            posCashDetail.Total = DigitUtils.ToTotal(posCashDetail.Total);
            posCashDetailService.AddPosCashDetail(posCashDetail);
        }
        /// <summary>
        /// 获取当班已存现金
        /// </summary>
        public static decimal GetPosCashDetailSumTotal()
        {
            // The sum from the service is rounded before it is returned.
            return DigitUtils.ToTotal(posCashDetailService.GetPosCashDetailSumTotal());
        }
        /// <summary>
        /// 获取现金盘点明细
        /// </summary>
        public static DataTable GetCashDetail(Dictionary<string, string> parm)
        {
            DataTable dt = posCashDetailService.GetCashDetail(parm);
            // A null table from the service is passed through. Otherwise, every row's total column
            // is rounded in place and the same table is returned.
            if (dt == null)
                return null;
            foreach (DataRow dr in dt.Rows)
            {
                dr["total"] = DigitUtils.ToTotal(dr["total"]);
            }
            return dt;
        }
    }
}
