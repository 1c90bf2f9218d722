/*
 * Holds fixed build name, version and build time strings as read-only static fields.
 */
namespace Calmebex.PosBLL
{
    public class ThisVersion
    {
        public static readonly string BuildTime = "2013-06-01";
        public static readonly string BuildName = "Calmebex.PosControl";
        public static readonly string BuildVersion = "V1.0";
    }
}
