/*
 * Holds the same price slots as Ptype_Price plus RecPrice and a version string, keyed by Pid and
 * UnitID.
 */
namespace Calmebex.PosDataDown.DownModel
{
    internal class Ptype_STypePrice
    {
        public int Pid { get; set; }

        public int UnitID { get; set; }

        /// <summary>
        /// Every price property here is int, unlike Ptype_Price. With
        /// ModelConvertHelper.ConvertToModel, a price column of any other type makes SetValue
        /// throw.
        /// </summary>
        public int PreSalePrice1 { get; set; }

        public int PreSalePrice2 { get; set; }

        public int PreSalePrice3 { get; set; }

        public int PreSalePrice4 { get; set; }

        public int PreSalePrice5 { get; set; }

        public int PreSalePrice6 { get; set; }

        public int PreSalePrice7 { get; set; }

        public int PreSalePrice8 { get; set; }

        public int PreSalePrice9 { get; set; }

        public int PreSalePrice10 { get; set; }

        public int RetailPrice { get; set; }

        public int LowSalePrice { get; set; }

        public int TopSalePrice { get; set; }

        public int RecPrice { get; set; }

        public string posdataversion { get; set; }
    }
}
