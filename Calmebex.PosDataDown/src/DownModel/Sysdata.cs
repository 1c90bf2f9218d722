/*
 * Plain data holder for one numbered setting: number, name, int value and comment.
 */
namespace Calmebex.PosDataDown.DownModel
{
    internal class Sysdata
    {
        public int SubNo { get; set; }

        public string SubName { get; set; }

        public int SubValue { get; set; }

        public string SubComment { get; set; }
    }
}
