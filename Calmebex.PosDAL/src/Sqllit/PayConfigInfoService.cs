/*
 * Keeps the point of sale's payment settings: one payconfiginfo row per payment kind, keyed by
 * paytype '1', '2' or '3', plus an AlipayType entry in PosVersionData. Each Write method follows
 * the same upsert pattern. It reads the row for its paytype, chooses an INSERT when none exists
 * and an UPDATE otherwise, binds parameters with null turned into empty strings, runs the
 * statement and logs the statement text. The payment rows use the main connection string, while
 * AlipayType is read and written on the master connection string.
 */
using System.Data;
using Calmebex.PosDAL.IDAL;
using Calmebex.Enums;

using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.DBUtility;
using Calmebex.PosModel;


namespace Calmebex.PosDAL.Sqllit
{
    public class PayConfigInfoService : IPayConfigInfoService
    {
        /// <summary>
        /// 获取支付配置信息(sqlite)
        /// </summary>
        /// <returns></returns>
        public DataRow GetPayConfigInfo(PayType payType)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // The enum is mapped to the stored paytype text: Aliplay to "1", Wxpay to "2" and
                // AllInPay to "3". The Write methods below use the same codes literally.
                if (PayType.Aliplay == payType)
                {
                    dbHelper.AddParameter("@paytype", "1");
                }
                if (PayType.Wxpay == payType)
                {
                    dbHelper.AddParameter("@paytype", "2");
                }
                else if (PayType.AllInPay == payType)
                {
                    dbHelper.AddParameter("@paytype", "3");
                }
                // Only the first matching row is returned, so a second row with the same paytype
                // is never seen.
                return dbHelper.ExecuteFirstRowSQL("select * from payconfiginfo where paytype=@paytype");
            }
        }

        /// <summary>
        /// 删除支付配置信息(sqlite)
        /// </summary>
        /// <returns></returns>
        public int DeletePayConfig()
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // Removes the configuration rows of every paytype. A later Write call then takes
                // its INSERT branch and creates a fresh row.
                string strSql = "delete from payconfiginfo";
                return dbHelper.ExecuteNonQuerySQL(strSql);
            }
        }

        /// <summary>
        /// 微信支付公众号
        /// </summary>
        public void WriteWxInfo(string key)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // The lookup decides between INSERT and UPDATE, so a second call updates the
                // existing paytype '2' row instead of adding another.
                DataRow row = dbHelper.ExecuteFirstRowSQL("select * from payconfiginfo where paytype='2'");
                string sql = "";
                if (row == null)
                {
                    // The insert lists no column names, so it must give one value per table
                    // column, in table order. A change to the table's columns means changing every
                    // positional insert in this class.
                    sql = "INSERT INTO PayConfigInfo VALUES ('1', '0', @key, '2', '', '', '', '', '0','','','');";
                }
                else
                {
                    sql = "update payconfiginfo set appid = @key where paytype = '2'";
                }
                // The parameter is bound after the SQL is chosen and serves either branch, since
                // both statements use @key. Null becomes an empty string rather than a database
                // NULL.
                dbHelper.AddParameter("@key", key ?? "");
                int reNum = dbHelper.ExecuteNonQuerySQL(sql);
                // Only the statement text with its placeholders reaches the log, so the bound key
                // itself is not written there.
                Log.Debug("本地微信支付公众号数据库更新:" + sql);
            }
        }

        /// <summary>
        /// 微支付宝
        /// </summary>
        public void WriteAliPayInfo(string appid, string pid)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                DataRow row = dbHelper.ExecuteFirstRowSQL("select * from payconfiginfo where paytype='1'");
                string sql = "";
                if (row == null)
                {
                    sql = "INSERT INTO PayConfigInfo VALUES ('2', @pid, @appid, '1', " + "'','','','','0','','','');";
                }
                else
                {
                    // Updating an existing paytype '1' row also blanks keyword, encrymode,
                    // PrivateKey and PublicKey and resets DJTD to '0', so earlier values in those
                    // columns do not survive.
                    sql = "update payconfiginfo set appid = @appid,pid=@pid,keyword='',encrymode='',PrivateKey='',PublicKey='',DJTD='0' where paytype = '1'";
                }
                dbHelper.AddParameter("@pid", pid ?? "");
                dbHelper.AddParameter("@appid", appid ?? "");
                int reNum = dbHelper.ExecuteNonQuerySQL(sql);
                Log.Debug("本地微支付宝数据库更新:" + sql);
            }
        }

        /// <summary>
        /// 易支付
        /// </summary>
        public void WriteAllInPayInfo(string appid, string pid, string keyWord)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                DataRow row = dbHelper.ExecuteFirstRowSQL("select * from payconfiginfo where paytype='3'");
                string sql = "";
                if (row == null)
                {
                    // Twelve values, filled as the paytype 1 insert fills them.
                    sql = "INSERT INTO PayConfigInfo VALUES ('3', @pid, @appid, '3', @keyword, '', '', '', '0', '', '', '');";
                }
                else
                {
                    // This shorter overload changes only appid, pid and keyword on an existing row
                    // and leaves the other columns as they were.
                    sql = "update payconfiginfo set appid = @appid,pid=@pid,keyword=@keyword where paytype = '3'";
                }
                dbHelper.AddParameter("@pid", pid ?? "");
                dbHelper.AddParameter("@appid", appid ?? "");
                dbHelper.AddParameter("@keyword", keyWord ?? "");
                int reNum = dbHelper.ExecuteNonQuerySQL(sql);
                Log.Debug("本地易支付数据库更新:" + sql);
            }
        }
        /// <summary>
        /// 易支付
        /// </summary>
        public void WriteAllInPayInfo(string appid, string pid, string keyWord, string EncryMode, string PrivateKey, string PublicKey, string DJTD, string OrgId, string PosNo, string TUSN)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                DataRow row = dbHelper.ExecuteFirstRowSQL("select * from payconfiginfo where paytype='3'");
                string sql = "";
                if (row == null)
                {
                    // The full overload writes all ten supplied values. On update it overwrites
                    // every one of them, so a null argument stores an empty string and clears what
                    // was there.
                    sql = "INSERT INTO PayConfigInfo VALUES ('3', @pid, @appid, '3', @keyword,@encrymode,@privatekey,@publickey,@djtd,@orgid,@posno,@tusn);";
                }
                else
                {
                    sql = "update payconfiginfo set appid = @appid,pid=@pid,keyword=@keyword,encrymode=@encrymode,PrivateKey=@privatekey,PublicKey=@publickey,DJTD=@djtd,OrgId=@orgid,PosNo=@posno,TUSN=@tusn where paytype = '3'";
                }
                dbHelper.AddParameter("@pid", pid ?? "");
                dbHelper.AddParameter("@appid", appid ?? "");
                dbHelper.AddParameter("@keyword", keyWord ?? "");
                dbHelper.AddParameter("@encrymode", EncryMode ?? "");
                dbHelper.AddParameter("@privatekey", PrivateKey ?? "");
                dbHelper.AddParameter("@publickey", PublicKey ?? "");
                dbHelper.AddParameter("@djtd", DJTD ?? "");
                dbHelper.AddParameter("@orgid", OrgId ?? "");
                dbHelper.AddParameter("@posno", PosNo ?? "");
                dbHelper.AddParameter("@tusn", TUSN ?? "");
                int reNum = dbHelper.ExecuteNonQuerySQL(sql);
                Log.Debug("本地易支付数据库更新:" + sql);
            }
        }

        /// <summary>
        /// 支付宝交易类型
        /// </summary>
        public void WriteAlipayType(string type)
        {
            // AlipayType is stored as a name/value row in PosVersionData on the master connection,
            // not in payconfiginfo.
            using (DBHelper dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                DataRow row = dbHelper.ExecuteFirstRowSQL("select * from PosVersionData where subname='AlipayType'");
                string sql = "";
                if (row == null)
                {
                    sql = "INSERT INTO PosVersionData VALUES ('AlipayType', @type);";
                }
                else
                {
                    sql = "update PosVersionData set subvalue = @type where subname = 'AlipayType'";
                }
                dbHelper.AddParameter("@type", type ?? "");
                int reNum = dbHelper.ExecuteNonQuerySQL(sql);
                Log.Debug("本地支付宝数据库更新:" + sql);
            }
        }

        /// <summary>
        /// 获取 支付宝交易类型
        /// </summary>
        public string GetAlipayType()
        {
            using (DBHelper dbHelper = new DBHelper(Settings.MasterConnectionString))
            {
                DataRow row = dbHelper.ExecuteFirstRowSQL("select * from PosVersionData where subname='AlipayType'");
                string sql = "";
                int reNum = dbHelper.ExecuteNonQuerySQL(sql);
                if (row == null)
                {
                    // With no stored AlipayType entry the method reports "1"; otherwise it returns
                    // subvalue as text, e.g. "2" after an earlier WriteAlipayType("2").
                    return "1";
                }
                else
                {
                    return row["subvalue"].ToString();
                }
            }
        }
    }
}
