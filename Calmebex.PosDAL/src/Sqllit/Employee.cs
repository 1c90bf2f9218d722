/*
 * Looks up cashier login users and sales staff in the local SQLite tables posloginuser and
 * possaleemployee. Each method opens its own DBHelper and returns a DataTable or DataRow.
 * GetSaleManWithCondition does a bounded substring search, and GetEmployeeFullNameWithEID picks
 * the table by a flag.
 */
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 员工数据类
    /// </summary>
    public class Employee : IEmployee
    {
        /// <summary>
        /// 获取所有登录用户
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetAllUser()
        {
            // Every login user is returned, unordered, with eid, usercode and fullname.
            string sql = " SELECT eid,usercode,fullname FROM posloginuser";
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                var dt = dBHelper.ExecuteDataTable(sql);
                return dt;
            }
        }
        /// <summary>
        /// 获取所有导购员
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllSaleEmployee()
        {
            // The salee-prefixed aliases keep these columns distinct from the eid, usercode and
            // fullname names that GetAllUser returns.
            string sql = " SELECT eid as saleeid,usercode as saleeusercode,fullname as saleefullname FROM possaleemployee";
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                var dt = dBHelper.ExecuteDataTable(sql);
                return dt;
            }
        }
        /// <summary>
        /// 获取营业员(导购员)
        /// </summary>
        /// <returns></returns>
        public DataTable GetSaleManWithCondition(string strFilter)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT eid as saleeid,usercode ,fullname,etypeid  ");
            strSql.Append(" FROM possaleemployee ");
            // The filter is bound as a parameter and wrapped in % with SQLite's || operator, so it
            // matches anywhere in usercode or fullname; an empty filter matches every row.
            strSql.Append(" Where (usercode like  '%' || @strFilter || '%' ");
            strSql.Append(" or fullname  like '%' || @strFilter || '%') ");
            // At most 200 rows come back, ordered by usercode, so a broad filter is cut off after
            // the first 200 codes.
            strSql.Append(" order by usercode  limit 200 ");

            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                dBHelper.AddParameter("@strFilter", strFilter);
                var dt = dBHelper.ExecuteDataTable(strSql.ToString());
                return dt;
            }
        }
        /// <summary>
        /// 依据工号获取处理人姓名
        /// </summary>
        /// <param name="eid">工号</param>
        /// <param name="iflogin">工号类型</param>
        /// <returns></returns>
        public DataRow GetEmployeeFullNameWithEID(int eid, bool iflogin = false)
        {
            string sql;
            // When iflogin is true the login-user table is read; when it is false (the default)
            // the sales-staff table is read, and the eid is looked up only in that table.
            if (iflogin)
                sql = "SELECT FullName FROM posloginuser WHERE EID=@eid";
            else
                sql = "SELECT FullName FROM possaleemployee WHERE EID=@eid";
         
            using (DBHelper dBHelper = new DBHelper(Settings.DbConnectionString))
            {
                dBHelper.AddParameter("@eid", eid);
                // The first matching row is returned, with FullName as its only column.
                return dBHelper.ExecuteFirstRowSQL(sql);
            }
        }
    }
}
