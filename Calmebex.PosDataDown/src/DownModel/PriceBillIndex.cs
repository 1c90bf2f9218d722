/*
 * Holds one PriceBillIndex row with every field a string; ToDataTable deserializes the server's
 * JSON list into this shape.
 */
namespace Calmebex.PosDataDown.DownModel
{
    internal class PriceBillIndex
    {


        public string ID { get; set; }


        public string tbType { get; set; }


        public string Tid { get; set; }


        public string ifUpdate { get; set; }


        public string sTypeId { get; set; }

    }
}
