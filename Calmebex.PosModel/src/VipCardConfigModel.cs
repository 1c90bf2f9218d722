/*
 * Holds the card reader's serial settings as three plain integers with no range checks.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 会员卡读卡器设置
    /// </summary>
    public class VipCardConfigModel
    {
        public int VipCardType { get; set; }
        public int VipCardPort { get; set; }
        public int VipCardBet { get; set; }
    }
}
