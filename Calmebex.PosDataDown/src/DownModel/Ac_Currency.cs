/*
 * A property bag for one downloaded currency row; it holds values only, with no behaviour or
 * checks.
 */
namespace Calmebex.PosDataDown.DownModel
{
    /// <summary>
    /// 币种（下载的 Ac_Currency 表行）
    /// </summary>
    internal class Ac_Currency
    {
        public int CId { get; set; }

        public string UserCode { get; set; }

        public string FullName { get; set; }

        public decimal Rate { get; set; }

        public int BasisType { get; set; }
    }
}
