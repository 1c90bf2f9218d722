/*
 * Pairs one scale's IP address string with a comment; the address format is not checked.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 电子秤IP地址（ElectronicScaleIpAddress）
    /// </summary>
    public class ElectronicScaleIpAddressModel
    {
        public string IpAddress { get; set; }
        public string Comment { get; set; }
    }
}
