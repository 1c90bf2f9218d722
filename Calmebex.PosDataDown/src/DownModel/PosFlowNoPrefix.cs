/*
 * Public data holder for one flow-number prefix entry with a FlowNoConfigID, code, type, value and
 * an int enabled flag. PrefixLen is a string here.
 */
namespace Calmebex.PosModel
{
    public class PosFlowNoPrefix
    {
        public int ID { get; set; }

        public int FlowNoConfigID { get; set; }

        public int PrefixCode { get; set; }

        public int PrefixType { get; set; }

        public string PrefixLen { get; set; }

        public string PrefixVal { get; set; }

        public int IsEnabled { get; set; }
    }
}
