/*
 * Holds one serial-number result; producedate and validdate are unparsed strings, and costprice
 * reads as 0 when absent.
 */
namespace Calmebex.PosModel.Selector
{
    /// <summary>
    /// 服务器返回的序列号信息；type 为 "error" 时 message 是出错原因
    /// </summary>
    public class SerialInfo
    {
        /// <summary>
        /// type and message are plain strings; nothing here checks type against a fixed set of
        /// values.
        /// </summary>
        public string type { get; set; }
        public string message { get; set; }
        public string serial { get; set; }
        public int pid { get; set; }
        public int itemid { get; set; }
        public string producedate { get; set; }
        public string validdate { get; set; }
        public string goodsnumber { get; set; }
        public decimal costprice { get; set; }
    }
}
