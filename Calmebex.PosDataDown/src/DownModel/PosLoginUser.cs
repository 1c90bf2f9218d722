/*
 * Plain data holder for a login user: two IDs, name, code, a lim string, password, and two double
 * values, maxpre and saleminvalue.
 */
namespace Calmebex.PosDataDown.DownModel
{
    internal class PosLoginUser
    {
        public string etypeid { get; set; }

        public int eid { get; set; }

        public string FullName { get; set; }

        public string UserCode { get; set; }

        public string lim { get; set; }

        public string password { get; set; }

        public double maxpre { get; set; }

        public double saleminvalue { get; set; }
    }
}
