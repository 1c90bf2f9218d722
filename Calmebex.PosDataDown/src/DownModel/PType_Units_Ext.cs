/*
 * Plain data holder with a pid, a unit ID and name, a rate and its rate type, a default-unit flag
 * held as int, and an entry code.
 */
namespace Calmebex.PosDataDown.DownModel
{
    internal class PType_Units_Ext
    {
        public int pid { get; set; }

        public int UnitsId { get; set; }

        public string FullName { get; set; }

        public int RateType { get; set; }

        public decimal Rate { get; set; }

        public int IsDefaultUnit { get; set; }

        public string EntryCode { get; set; }
    }
}
