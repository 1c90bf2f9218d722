/*
 * Stores and reads the single proxy setting in the master database. Save deletes every row before
 * inserting, so the table holds at most one row. GetProxyConfig maps the first row it finds into a
 * ProxyModel.
 */
using Calmebex.DBUtility;
using Calmebex.AppUtils;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;


namespace Calmebex.PosDAL.Sqllit
{
    public class ProxyConfigService : IProxyConfigService
    {
        #region IProxyConfigService Members

        public void Save(ProxyModel config)
        {
            using (DBHelper db = new DBHelper(Settings.MasterConnectionString))
            {
                // Clearing first makes Save replace the previous setting instead of adding a
                // second row.
                db.ExecuteSQL("DELETE FROM ProxyConfig");
                db.AddParameter("@Address", config.Address);
                db.AddParameter("@Port", config.Port);
                db.AddParameter("@UserName", config.UserName);
                db.AddParameter("@PassWord", config.PassWord);
                db.AddParameter("@Domain", config.Domain);

                db.ExecuteSQL("INSERT INTO ProxyConfig(Address,Port,UserName,PassWord,Domain) Values(@Address,@Port,@UserName,@PassWord,@Domain) ");
            }
        }


        public ProxyModel GetProxyConfig()
        {
            using (DBHelper db = new DBHelper(Settings.MasterConnectionString))
            {
                return ModelHelper.CreateModel<ProxyModel>(db.ExecuteFirstRowSQL("SELECT * from ProxyConfig"));
            }
        }

        #endregion


    }
}
