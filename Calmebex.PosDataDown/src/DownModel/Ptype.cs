/*
 * Describes one Ptype row as it arrives from the server. ToDataTable picks this type when the
 * table name is "Ptype", Newtonsoft deserializes the JSON list into it, and ModelConvertHelper
 * turns the list into a DataTable for syncing. Some flag-like fields are strings and others are
 * ints, so the JSON values have to fit those declared types or deserialization throws.
 */
namespace Calmebex.PosDataDown.DownModel
{
    internal class Ptype : ITable
    {

        
        public int isservice { get; set; }


        public string type { get; set; }

        public int pid { get; set; }


        public string UserCode { get; set; }


        public string FullName { get; set; }


        public string name { get; set; }


        public string Standard { get; set; }


        public decimal recprice { get; set; }


        public string EntryCode { get; set; }


        public string PyCode { get; set; }


        public string customitemid { get; set; }


        public string customitemname { get; set; }


        public string customitemfrom { get; set; }


        public string deleted { get; set; }


        public string posdataversion { get; set; }


        public string ifusegoodsnum { get; set; }


        public string ifserial { get; set; }

        public int baseUnitId { get; set; }

        public int iscombinationproduct { get; set; }

        public string parentfullname { get; set; }

        public string isscaleweight { get; set; }

        public int ScaleWeightType { get; set; }

        public string comment { get; set; }

        /// <summary>
        /// Nullable, so a plucode that is null or absent in the JSON stays null instead of becoming
        /// 0.
        /// </summary>
        public int? plucode { get; set; }

    }

}
