/*
 * Returns the product shortcut configuration table as the data service produces it; the service is
 * created once through AbstractDALFactory.
 */
namespace Calmebex.PosBLL
{
    using System.Data;
    using System.Windows.Forms;

    using Calmebex.PosModel;
    using Calmebex.PosDAL.DALFactory;
    using Calmebex.PosDAL.IDAL;
    using Calmebex.Enums;

    public class ShortCutManager
    {
        static IPtypeShortCutService Service = AbstractDALFactory<IPtypeShortCutService>.ChooseFactory();
        public static DataTable GetPtypeShortCutConfig()
        {
            DataTable dt =Service.GetPtypeShortCutConfig();
            return dt;
        }
    }
}
