/*
 * Plain data holder for an item's ID, names, decimal digit count and number format value.
 */
namespace Calmebex.PosDataDown.DownModel
{
    internal class DigitConfiguration
    {
        public int ItemId { get; set; }

        public string ItemName { get; set; }

        public string DisplayName { get; set; }

        public int DecimalDigit { get; set; }

        public int NumberFormat { get; set; }
    }
}
