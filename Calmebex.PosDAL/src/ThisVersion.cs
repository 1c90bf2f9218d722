/*
 * Holds fixed build time, name and version strings as static read-only fields.
 */
namespace Calmebex.PosDAL
{
    public class ThisVersion
    {
        public static readonly string BuildTime = "2013-06-01";
        public static readonly string BuildName = "Calmebex.PosControl";
        public static readonly string BuildVersion = "V1.0";
    }
}
