/*
 * Wraps the employee data service chosen by the DAL factory and returns cashier and salesperson
 * tables for pick lists. Some of these tables get an extra "all" row with id 0, and the
 * conditional salesperson search never returns null.
 */
using System.Data;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosBLL
{
    public class Employee
    {
        /// <summary>
        /// Static, so every instance shares the one implementation chosen when the class is first
        /// used.
        /// </summary>
        private static IEmployee loginService = AbstractDALFactory<IEmployee>.ChooseFactory();

        public DataTable GetAllLoginUser(bool isAllUser)
        {
            DataTable dt = loginService.GetAllUser();
            // The id-0 "all" row is added at the end, and only when the caller asks for it and the
            // service returned a table. A null table is passed back unchanged.
            if (isAllUser && dt != null)
            {
                DataRow dr = dt.NewRow();
                dr["eid"] = 0;
                dr["usercode"] = "所有收银员";
                dr["fullname"] = "所有收银员";
                dt.Rows.Add(dr);
            }
            return dt;
        }

        public DataTable GetAllSaleEmployee()
        {
            DataTable dt = loginService.GetAllSaleEmployee();
            // Unlike the cashier list, this always adds the id-0 "all" row whenever a table came
            // back.
            if (dt != null)
            {
                DataRow dr = dt.NewRow();
                dr["saleeid"] = 0;
                dr["saleeusercode"] = "所有业务员";
                dr["saleefullname"] = "所有业务员";
                dt.Rows.Add(dr);
            }
            return dt;
        }

        public DataTable GetSaleManWithCondition(string strFilter)
        {
            DataTable dt = loginService.GetSaleManWithCondition(strFilter);
            // Callers get an empty table with no columns instead of null.
            if (dt == null)
                dt = new DataTable();
            return dt;
        }

        public DataRow GetEmployeeFullNameWithEID(int eid,bool iflogin = false)
        {
            return loginService.GetEmployeeFullNameWithEID(eid, iflogin);
        }
    }
}
