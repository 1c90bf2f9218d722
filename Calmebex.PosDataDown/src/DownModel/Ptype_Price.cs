/*
 * Plain data holder for one price row keyed by Pid and UnitID. It holds ten preset sale prices,
 * retail, low and top prices, RecAmgSTypeBuyPrice and a version string.
 */
namespace Calmebex.PosDataDown.DownModel
{
    internal class Ptype_Price
    {
        /// <summary>
        /// Every price property here is decimal. When this type is filled by
        /// ModelConvertHelper.ConvertToModel, the matching columns must be decimal, because
        /// SetValue does no conversion.
        /// </summary>
        public int Pid { get; set; }

        public int UnitID { get; set; }

        public decimal PreSalePrice1 { get; set; }

        public decimal PreSalePrice2 { get; set; }

        public decimal PreSalePrice3 { get; set; }

        public decimal PreSalePrice4 { get; set; }

        public decimal PreSalePrice5 { get; set; }

        public decimal PreSalePrice6 { get; set; }

        public decimal PreSalePrice7 { get; set; }

        public decimal PreSalePrice8 { get; set; }

        public decimal PreSalePrice9 { get; set; }

        public decimal PreSalePrice10 { get; set; }

        public decimal RetailPrice { get; set; }

        public decimal LowSalePrice { get; set; }

        public decimal TopSalePrice { get; set; }

        public string posdataversion { get; set; }

        public decimal RecAmgSTypeBuyPrice { get; set; }
    }
}
