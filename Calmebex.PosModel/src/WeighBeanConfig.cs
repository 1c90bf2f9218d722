/*
 * Holds a weighing-barcode layout as strings: the recognition code and the digit count of each
 * segment; nothing here parses a barcode.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 称重条码格式（WeighBeamConfig）：各段的位数和识别码
    /// </summary>
    public class WeighBeanConfig
    {
        public string RecogniseCode { get; set; }
        public string RecogniseAmount { get; set; }
        public string CodingAmount { get; set; }
        public string PriceAmount { get; set; }
        public string WeightAmount { get; set; }
        public string XiaoYanAmount { get; set; }
    }
}
