/*
 * Applies and tracks database upgrades for the point of sale. UpdateSql and UpdateMasterSql run a
 * caller-supplied SQL script inside a transaction, on the main or the master connection, and
 * report success as a boolean. The Get methods read version markers from PosVersionData on the
 * master connection and fall back to fixed defaults when a marker is absent or empty. The Update
 * methods write those markers back. InitPosVerNum creates the posvernum marker when it is missing,
 * so GetPosUpdateNumber finds it afterwards.
 */
using System;
using Calmebex.DBUtility;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.PosDAL;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using System.Data.OleDb;

namespace Calmebex.PosDAL.Sqllit
{
    internal class PosLiveUpdateService : IPosLiveUpdateService
    {
        public bool UpdateSql(string updateSql)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                //开始Sqlite事务
                dbHelper.BeginTransaction();
                try
                {
                    //执行SQL语句
                    dbHelper.Command.CommandText = updateSql;
                    // The script text goes straight into CommandText without parameters. The
                    // commit happens only if execution does not throw; any exception rolls back
                    // and becomes false, so the caller does not learn the cause.
                    dbHelper.Command.ExecuteNonQuery();
                    //提交事务
                    dbHelper.CommitTransaction();
                    return true;
                }
                catch (Exception)
                {
                    dbHelper.RollbackTransaction();
                    return false;
                }
            }
        }

        public bool UpdateDBVersion(string version)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // There is no WHERE clause, so every sysdata row gets the new Version. The result
                // is true if at least one row changed and false for an empty table.
                string strSql = "UPDATE sysdata SET Version = @version";
                dbHelper.AddParameter("@version", version);
                int rows = dbHelper.ExecuteNonQuerySQL(strSql);
                return rows > 0;
            }
        }

        public string GetDBPosVersion()
        {
            using (DBHelper dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                string strSql = "SELECT SubValue FROM PosVersionData WHERE SubName= 'PosVersion' LIMIT 1  ";
                DataRow dr = dbHelper.ExecuteFirstRowSQL(strSql);
                // A missing row and an empty SubValue both give the default "1.0"; a stored "2.3"
                // is returned as is. The two getters below follow the same rule, with defaults
                // "0.0" and "1.0".
                if (dr == null || string.IsNullOrEmpty(dr["SubValue"].ToString()))
                    return "1.0";
                else
                    return dr["SubValue"].ToString();
            }
        }

        public string GetDBPosVersionSuffix()
        {
            using (DBHelper dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                string strSql = "SELECT SubValue FROM PosVersionData WHERE SubName= 'PosVersionSuffix' LIMIT 1 ";
                DataRow dr = dbHelper.ExecuteFirstRowSQL(strSql);
                if (dr == null || string.IsNullOrEmpty(dr["SubValue"].ToString()))
                    return "0.0";
                else
                    return dr["SubValue"].ToString();
            }
        }

        public string GetDBPosLiveUpdate()
        {
            using (DBHelper dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                string strSql = "SELECT SubValue FROM PosVersionData WHERE SubName= 'PosLiveUpdate' LIMIT 1 ";
                DataRow dr = dbHelper.ExecuteFirstRowSQL(strSql);
                if (dr == null || string.IsNullOrEmpty(dr["SubValue"].ToString()))
                    return "1.0";
                else
                    return dr["SubValue"].ToString();
            }
        }

        public bool UpdateDBPosLiveUpdate(string newVersion)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                string strSql = "UPDATE PosVersionData SET SubValue = @version WHERE SubName= 'PosLiveUpdate'";
                dbHelper.AddParameter("@version", newVersion);
                int rows = dbHelper.ExecuteNonQuerySQL(strSql);
                // Returns false when no PosLiveUpdate row exists, since UPDATE does not create
                // one.
                return rows > 0;
            }
        }

        public void UpdateIsNewUpdate()
        {
            using (DBHelper dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                // Clears IsNewUpdate on every PosZTInfo row marked IsUseing=1, however many there
                // are.
                string strSql = "UPDATE PosZTInfo SET IsNewUpdate=0 WHERE IsUseing=1";
                dbHelper.ExecuteNonQuerySQL(strSql);
            }
        }

        public int GetPosUpdateNumber()
        {
            using (DBHelper dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                string strSql = "SELECT SubValue FROM PosVersionData WHERE SubName= 'posvernum' LIMIT 1 ";
                DataRow dr = dbHelper.ExecuteFirstRowSQL(strSql);
                if (dr == null || string.IsNullOrEmpty(dr["SubValue"].ToString()))
                    return 0;
                else
                    return Convert.ToInt32(dr["SubValue"]);
            }
        }

        public void InitPosVerNum()
        {
            using (DBHelper dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                string strSql = "SELECT SubValue FROM PosVersionData WHERE SubName= 'posvernum' LIMIT 1";
                DataRow dr = dbHelper.ExecuteFirstRowSQL(strSql);
                // Only creates the marker, starting at '1'. An existing posvernum row is left
                // untouched whatever its value, so calling this again changes nothing.
                if (dr == null)
                {
                    strSql = "INSERT into PosVersionData(subname,subvalue) VALUES('posvernum','1')";
                    dbHelper.ExecuteNonQuerySQL(strSql);
                }
            }
        }

        /// <summary>
        /// Same transactional pattern as UpdateSql, but against the master connection, where
        /// PosVersionData and PosZTInfo are read and written.
        /// </summary>
        public bool UpdateMasterSql(string updateSql)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                dbHelper.BeginTransaction();
                try
                {
                    dbHelper.Command.CommandText = updateSql;
                    dbHelper.Command.ExecuteNonQuery();
                    dbHelper.CommitTransaction();
                    return true;
                }
                catch (Exception)
                {
                    dbHelper.RollbackTransaction();
                    return false;
                }
            }
        }

        public bool UpdateDBVersion(string newPosVersion, string newPosVersionSuffix)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                dbHelper.AddParameter("@version", newPosVersion);
                // The two updates run as separate statements outside any transaction, and rows
                // sums their affected counts. True needs a total of 2, e.g. one PosVersion row
                // plus one PosVersionSuffix row. If the suffix row is missing, the total is 1 and
                // false is returned even though PosVersion has already changed.
                int rows = dbHelper.ExecuteNonQuerySQL("UPDATE PosVersionData SET SubValue = @version WHERE SubName= 'PosVersion'");
                dbHelper.AddParameter("@suffix", newPosVersionSuffix);
                rows += dbHelper.ExecuteNonQuerySQL("UPDATE PosVersionData SET SubValue = @suffix WHERE SubName= 'PosVersionSuffix'");
                return rows == 2;
            }
        }
    }
}
