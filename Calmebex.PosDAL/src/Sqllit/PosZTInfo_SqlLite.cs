/*
 * Handles ledger records, operator passwords and data clearing for the terminal. Ledger and
 * operator queries run on the master database. Clearing runs on the store database and then logs
 * its date back on the master one. Ledger reads take their column list from ColumnJoin and fill
 * models by property. DataClear calls WriteLastClearTime itself, only after a successful commit,
 * and GetLastClearTime reads what that wrote.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosModel;
using Calmebex.PosDAL;
using Calmebex.PosDAL.IDAL;
using Calmebex.Enums;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 结账对象，数据库存取执行类
    /// </summary>
    class PosZTInfo : IPosZTInfo
    {
        #region 结帐记录和结帐对象公用属性

        /// <summary>
        /// Template whose {0} receives the column list from ColumnJoin; both ledger reads format
        /// it.
        /// </summary>
        private string sql = "SELECT {0} FROM posZtInfo";
        /// <summary>
        /// Built on first use of ColumnJoin and reused afterwards.
        /// </summary>
        private SqlStringJoin join;

        /// <summary>
        /// 取得当前账套
        /// </summary>
        /// <returns></returns>
        public PosZTInfoModel GetCurrentLedger()
        {
            // Returned even when no row matches, so callers get an empty model rather than null.
            PosZTInfoModel model = new PosZTInfoModel();
            
            using (DBHelper _dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                string _sql = string.Format("{0}{1}", string.Format(sql, ColumnJoin.ColumnName),
                    " WHERE IsUseing=1 Order By CreateTime desc LIMIT 1 ");
                DataRow row = _dbHelper.ExecuteFirstRowSQL(_sql);
                if (row != null)
                {
                    row.ConvertProperties<PosZTInfoModel>(model);
                }
                return model;
            }
        }
        /// <summary>
        /// 取得所有账套信息
        /// </summary>
        /// <returns></returns>
        public List<PosZTInfoModel> GetAllLedger()
        {
            using (DBHelper _dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                List<PosZTInfoModel> list = new List<PosZTInfoModel>();
                DataTable dt = _dbHelper.ExecuteDataTable(string.Format(sql, ColumnJoin.ColumnName));
                if (dt == null) return list;
                foreach (DataRow row in dt.Rows)
                {
                    PosZTInfoModel model = new PosZTInfoModel();
                    row.ConvertProperties<PosZTInfoModel>(model);
                    list.Add(model);
                }
                return list;
            }
        }
        

        /// <summary>
        /// 字段名
        /// </summary>
        public SqlStringJoin ColumnJoin
        {
            get 
            {
                // The column list is built once per instance and cached in join, so later reads
                // skip building it.
                if (join == null)
                {
                    join = new SqlStringJoin();
                    join.SetModelToColumns<PosZTInfoModel>(',');
                }
                return join;
            }
        }

        #region 更改操作员密码
        /// <summary>
        /// 更改操作密码
        /// </summary>
        /// <param name="_operator"></param>
        public void ModflyPassword(Operator _operator)
        {
            using (DBHelper _dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                // Every operator row with this full name gets the new password, which is stored in
                // encrypted form.
                string sql = " update operator set password=@password where fullname=@fullname ";
                _dbHelper.AddParameter("@fullname", _operator.FullName);
                _dbHelper.AddParameter("@password", AppUtil.Encrypt(_operator.Password));
                _dbHelper.ExecuteNonQuerySQL(sql);
            }
        }
        /// <summary>
        /// 验证密码是否为旧密码
        /// </summary>
        /// <param name="_operator"></param>
        /// <returns>返回ture表示旧密码正确</returns>
        public bool ValidatePassword(Operator _operator)
        {
            // When several operators share a name, the row with the highest ID is used.
            string sql = "select password  from operator where fullname=@fullname ORDER BY ID DESC limit 0,1";
            using (DBHelper _dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                _dbHelper.AddParameter("@fullname", _operator.FullName);
                DataTable result = _dbHelper.ExecuteDataTable(sql);
                //有可能操作员不存在，不能直接比较
                if (result.Rows.Count > 0)
                {
                    // The stored value is decrypted and trimmed, then must equal OldPassword
                    // exactly.
                    if (AppUtil.Decrypt(result.Rows[0]["password"].ToString()).Trim() == _operator.OldPassword)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 清除多少天前的数据
        /// </summary>
        /// <param name="BeforeDays">需清除多少天前的起始日期，这个时间点也清除掉</param>
        /// <returns></returns>
        public bool DataClear(int BeforeDays)
        {
            using (DBHelper _dbHelper = new DBHelper(Settings.DbConnectionString))
            {   
                // All deletes run in one transaction, so the rollback below undoes every one of
                // them together.
                _dbHelper.BeginTransaction();
                StringBuilder sb = new StringBuilder();
                // Only uploaded sale bills are removed. The payment and line rows of any bill
                // index no longer present are deleted next, so this delete must come first. The
                // cutoff compares dates only: with BeforeDays 7, rows dated eight or more days ago
                // go, while the day seven days back and every later day stay.
                sb.Append("delete from possalebillindex where date(billtime)<date(@datadate) and isupload=1; ");
                sb.Append("delete from posmulaccount where billnumberid not in (select posbillnumberid from possalebillindex); ");
                sb.Append("delete from possalebill where billnumberid not in (select posbillnumberid from possalebillindex); ");
                sb.Append("delete from poscashflow where date(flowdate)<date(@datadate); ");
                sb.Append("delete from poscashdetail where date(flowdate)<date(@datadate); ");
                sb.Append("delete from PosClearBill where date(endtime)<date(@datadate); ");
                sb.Append("delete from billcode_seed where date(flowdate)<date(@datadate); ");
                // A daily balance survives past the cutoff while any sale bill of that day
                // remains, such as one not yet uploaded.
                sb.Append("delete from DayBanalces where date(OfDay) <date(@datadate) and date(OfDay) not in (select date(billtime) from PosSaleBillIndex);");

                _dbHelper.AddParameter("@datadate", DateTime.Now.AddDays(-BeforeDays));
                // A result of -1 counts as failure: the transaction rolls back and false is
                // returned. Otherwise the clear date is logged after the commit.
                if (_dbHelper.ExecuteNonQuerySQL(sb.ToString()) != -1)
                {
                    _dbHelper.CommitTransaction();
                    WriteLastClearTime();
                    return true;
                }
                _dbHelper.RollbackTransaction();
                return false;
            }
        }

        /// <summary>
        /// 读取上次的数据清理时间
        /// </summary>
        /// <returns></returns>
        public string GetLastClearTime()
        {
            using (DBHelper _dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                DataRow dr = _dbHelper.ExecuteFirstRowSQL("select lastcleartime from posdataclear order by lastcleartime desc limit 1");
                // An empty string means no clear has been logged yet; otherwise the newest stored
                // date is returned.
                return dr == null ? "" : dr["lastcleartime"].ToString();
            }
        }
        /// <summary>
        /// 记录清理
        /// </summary>
        public void WriteLastClearTime()
        {
            using (DBHelper _dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                // Stores the local date without time, so several clears on one day add rows with the
                // same value.
                _dbHelper.ExecuteNonQuerySQL("insert into posdataclear values(date('now','localtime'))");
            }
        }
    }
}
