/*
 * Holds one product entry sent to a scale; PriceType and UnitsName are free text and PLUCode is an
 * unchecked integer.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 下发到电子秤的商品（ElectronicScalePtype）
    /// </summary>
    public class ElectronicScalePtypeModel
    {
        public int PID { get; set; }
        public decimal Price { get; set; }
        public string PriceType { get; set; }
        public string UnitsName { get; set; }
        public string Comment { get; set; }
        public int PLUCode { get; set; }
    }
}
