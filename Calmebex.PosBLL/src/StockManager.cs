/*
 * Looks up stock by code and store ID through a directly created service, passing a null code as
 * an empty string.
 */
using System.Data;
using Calmebex.PosDAL.Sqllit;

namespace Calmebex.PosBLL
{
    public class StockManager
    {

        private static StockService Service = new StockService();
        public static DataTable Get(string code,string sid)
        {
            return Service.Get(code == null ? string.Empty : code,sid);
        }
    }
}
