/*
 * Keeps a per-day running cash total in the PosCashFlow table. Sales add an amount to today's row,
 * creating it when missing. Corrections go to the date of the latest non-zero row. Reads return
 * the overall sum, the row count or the latest non-zero row. Each method opens its own DBHelper on
 * the configured connection string and disposes it before returning.
 */
using System;
using System.Linq;
using Calmebex.PosDAL.IDAL;
using Calmebex.AppUtils;
using System.Data;

namespace Calmebex.PosDAL.Sqllit
{
    class PosCashFlowService : IPosCashFlowService
    {

        #region IPosCashFlowService 成员

        public void AddPosCashFlow(PosModel.PosCashFlow posCashFlow)
        {
            // Today's row is found by comparing calendar dates through date(), so any time part
            // stored in FlowDate is ignored.
            string CashFlowSql = "select * from PosCashFlow where date(FlowDate)=date()";
            string InCashFlowSql = "insert into poscashFlow (FlowDate,CashTotal) VALUES(date(),@CashTotal)  ";
            string UpCashFlowSql = " update poscashFlow set CashTotal=Round(@CashTotal+CashTotal,2) where date(FlowDate)=date() ";
            using (DBUtility.DBHelper db = new DBUtility.DBHelper(Settings.DbConnectionString))
            {
                DataTable dt = db.ExecuteDataTable(CashFlowSql);
                using (DBUtility.DBHelper dbfolw = new DBUtility.DBHelper(Settings.DbConnectionString))
                {
                    dbfolw.AddParameter("@CashTotal", posCashFlow.CashTotal);
                    // With no row for today the amount is inserted as the opening total. Otherwise
                    // it is added and rounded, so 10.50 onto 20.25 gives 30.75.
                    if (dt == null || dt.Rows.Count <= 0)
                        dbfolw.ExecuteNonQuerySQL(InCashFlowSql);
                    else dbfolw.ExecuteNonQuerySQL(UpCashFlowSql);
                }
            }
        }

        public void UpdatePosCashFlow(PosModel.PosCashFlow posCashFlow)
        {
            // The subquery picks the most recent row with a non-zero total, and the amount is
            // added to every row sharing that row's date. If no non-zero row exists, the subquery
            // yields NULL and no row is updated.
            string sql = "UPDATE PosCashFlow SET CashTotal=Round(@CashTotal+CashTotal,2) where date(FlowDate)=date((select FlowDate from PosCashFlow where cashtotal<>0 order by FlowDate desc limit 1))";
            using (DBUtility.DBHelper db = new DBUtility.DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@CashTotal", posCashFlow.CashTotal);
                db.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// 获取收银机所有现金总和
        /// </summary>
        /// <returns></returns>
        public decimal GetPosCashFlowTotal()
        {
            // IFNULL turns the NULL sum of an empty table into 0, so one row comes back; the sum
            // is then rounded to two places.
            string sql = "select IFNUll(Sum(CashTotal),0) from PosCashFlow ";
            using (DBUtility.DBHelper db = new DBUtility.DBHelper(Settings.DbConnectionString))
            {
                DataTable dt = db.ExecuteDataTable(sql);
                if (dt.Rows.Count > 0)
                    return NumberUtils.Round(Convert.ToDecimal(dt.Rows[0][0]), 2);
            }
            return 0.00m;
        }

        public int GetPosCashFlowCount()
        {
            string sql = "select Count(1) from PosCashFlow";
            using (DBUtility.DBHelper db = new DBUtility.DBHelper(Settings.DbConnectionString))
            {
                DataTable dt = db.ExecuteDataTable(sql);
                if (dt.Rows.Count > 0)
                    return Convert.ToInt32(dt.Rows[0][0]);
            }
            return 0;
        }
        /// <summary>
        /// 获取当前机器上最后一条操作记录的现金总额及日期
        /// </summary>
        /// <returns></returns>
        public Calmebex.PosModel.PosCashFlow GetCurrentPosCash()
        {
            string sql = "select * from PosCashFlow where cashtotal<>0 order by FlowDate desc limit 1";
            Calmebex.PosModel.PosCashFlow cashFolw = new PosModel.PosCashFlow();
            using (DBUtility.DBHelper db = new DBUtility.DBHelper(Settings.DbConnectionString))
            {
                DataTable dt = db.ExecuteDataTable(sql);

                // The query is limited to one row, so the loop runs at most once. With no matching
                // row, the returned object keeps its default values.
                foreach (DataRow row in dt.Rows)
                {
                    cashFolw.CashTotal = Convert.ToDecimal(row["CashTotal"]);
                    cashFolw.FlowDate = Convert.ToString(row["FlowDate"]);
                }
            }
            return cashFolw;
        }
        #endregion
    }
}
