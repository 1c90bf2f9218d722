/*
 * One goods line of a sale bill, held in public fields with no logic. Because the fields are
 * matched to grid columns by name at run time, renaming a field or changing its type compiles fine
 * but stops or breaks filling that value.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 销售单明细（PosSaleBill）
    /// Public fields, not properties: DataAssembly.AssemblyDetailPro fills them through GetFields()
    /// from the goods grid columns of the same name.
    /// </summary>
    public class BillDetail
    {
        public int ID;
        public int BillNumberId;
        public int PID;
        public string UserCode;
        public string FullName;
        public string Name;
        public string Standard;
        public string Type;
        public string BarCode;
        public int UnitID;
        public string UnitName;
        public decimal UnitRate;
        public int BaseUnitId;
        public decimal Qty;
        public decimal OldQty;
        public decimal BackQty;
        public decimal RetailPrice;
        public decimal Discount;
        public decimal Price;
        public decimal Tax;
        public decimal RetailTotal;
        public decimal Total;
        public int itemid;
        public string itemname;
        public int iscombined;
        public int IsGift;
        public string BillComment;
        public int PromoType;
        public string PromoName;
        public string PromoIDs;
        public int saleeid;
        public string saleefullname;
        public string saleeusercode;
        public string validdate;
        public string producedate;
        public string goodsnumber;
        public decimal goodscostprice;
        public string serial;
        public string couponcode;
        public string pricesource;
        /// <summary>
        /// An int rather than a bool, in the same 1/0 form that PtypeService's product queries
        /// return for ifserial.
        /// </summary>
        public int ifserial;
    }
}
