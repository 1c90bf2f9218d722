/*
 * Public data holder in Calmebex.PosModel for a POS code's flow-number settings: length, start
 * value, separator and an int flag.
 */
namespace Calmebex.PosModel
{
    public class PosFlowNoConfig
    {
        public int ID { get; set; }

        public string PosCode { get; set; }

        public int IsDiy { get; set; }

        public int FlowNoLen { get; set; }

        public int FlowNoStartVal { get; set; }

        public string SplitSign { get; set; }
    }
}
