using System.Data;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 寄存单
    /// </summary>
    public static class DepositBillManager
    {
        private static IDepositBillService service = AbstractDALFactory<IDepositBillService>.ChooseFactory();

        public static bool SaveBill(DepositBillIndex bill)
        {
            return service.Save(bill);
        }

        public static bool IsExistDepositBill(string billcode)
        {
            return service.IsExistDepositBill(billcode);
        }

        /// <summary>
        /// 销售单中可寄存的商品明细
        /// </summary>
        public static DataTable GetSaleGoodsDetail(string billNumberID, string filter)
        {
            return service.GetSaleGoodsDetail(billNumberID, filter);
        }

        /// <summary>
        /// 一行销售明细的已售、已寄存、已取货数量；还没有寄存时为 null
        /// </summary>
        public static DataRow LoadDepositBillDetail(int posdetailid, int pid, int unitid)
        {
            DataTable dt = service.LoadDepositBillDetail(posdetailid, pid, unitid);
            return dt == null || dt.Rows.Count == 0 ? null : dt.Rows[0];
        }
    }
}
