/*
 * Builds the serial-number configuration for a POS code from PosFlowNoConfig and its prefix rows
 * in PosFlowNoPrefix, using two queries on one connection.
 */
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Calmebex.PosDAL.Sqllit
{
    public class PosFlowNoConfigService : IPosFlowNoConfigService
    {
        /// <summary>
        /// 获取流水号配置
        /// </summary>
        public PosFlowNoConfigModel GetFlowNoConfig(string posCode)
        {
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                PosFlowNoConfigModel configMod = new PosFlowNoConfigModel();
                string sql = " SELECT ID,PosCode,IsDiy,FlowNoLen,FlowNoStartVal,SplitSign FROM PosFlowNoConfig WHERE PosCode=@posCode ";
                dBHelper.AddParameter("@posCode", posCode);
                DataRow row = dBHelper.ExecuteFirstRowSQL(sql);
                // An unknown posCode returns a new, unfilled model rather than null.
                if (row == null)
                { return configMod; }
                // The config id from the first row is formatted into the second query; prefixes
                // come back sorted by PrefixCode.
                sql = string.Format(" SELECT ID,FlowNoConfigID,PrefixCode,PrefixType,PrefixLen,PrefixVal,IsEnabled FROM PosFlowNoPrefix WHERE FlowNoConfigID={0} ORDER BY PrefixCode ", row["id"].ToString());
                DataTable dt = dBHelper.ExecuteDataTable(sql);
                // Without prefix rows the model also comes back unfilled, because the config row's
                // values are copied only after both queries return data.
                if (dt == null || dt.Rows.Count <= 0)
                { return configMod; }
                #region 赋值
                row.ConvertFields(configMod);
                foreach (DataRow tmpRow in dt.Rows)
                {
                    PosFlowNoPrefix tmpMod = new PosFlowNoPrefix();
                    // Each prefix row becomes a PosFlowNoPrefix and is appended to
                    // PosFlowNoPrefixList, keeping the PrefixCode order.
                    tmpRow.ConvertFields(tmpMod);
                    configMod.PosFlowNoPrefixList.Add(tmpMod);
                }
                #endregion
                return configMod;
            }
        }
    }
}
