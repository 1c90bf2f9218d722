/*
 * Holds one line of a deposit bill as settable properties with no logic. It refers to other
 * records only through the ids DepositBillID, BillNumberID and PosBillDetailID.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 寄存单明细（DepositBillDetail）
    /// </summary>
    public class DepositBillDetail
    {
        public int DepositBillID { get; set; }
        public int BillNumberID { get; set; }
        public int PosBillDetailID { get; set; }
        public int PID { get; set; }
        public string UserCode { get; set; }
        public string FullName { get; set; }
        public string Standard { get; set; }
        public string BarCode { get; set; }
        public int UnitID { get; set; }
        public int BaseUnitId { get; set; }
        public decimal UnitRate { get; set; }
        public decimal price { get; set; }
        public decimal saleqty { get; set; }
        public decimal total { get; set; }
        /// <summary>
        /// depositqty, depositedqty, pickedupqty and remainqty are independent decimals; nothing
        /// here computes remainqty from the others, so callers must keep them consistent.
        /// </summary>
        public decimal depositqty { get; set; }
        public decimal depositedqty { get; set; }
        public decimal pickedupqty { get; set; }
        public decimal remainqty { get; set; }
        public decimal depositprice { get; set; }
    }
}
