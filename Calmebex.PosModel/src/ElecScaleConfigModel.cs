/*
 * Holds the electronic scale's serial-port settings as three plain integers with no range checks.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 电子秤串口设置
    /// </summary>
    public class ElecScaleConfigModel
    {
        public int ElecScaleType { get; set; }
        public int ElecScalePort { get; set; }
        public int ElecScaleBet { get; set; }
    }
}
