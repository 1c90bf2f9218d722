/*
 * Records cash-drawer movements in a SQLite database, sums them, and lists them under optional
 * filters. AddPosCashDetail inserts a PosCashDetail row and, within one transaction, either opens
 * a new PosClearBill shift row for the operator or moves the end time of the latest one forward.
 * GetPosCashDetailSumTotal adds up every Total, and GetCashDetail assembles a parameterised query
 * from a dictionary of filter strings. Each method opens and disposes its own DBHelper on the
 * configured connection string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using Calmebex.DBUtility;
using System.Data.SqlClient;
using Calmebex.AppUtils.Logging;

namespace Calmebex.PosDAL.Sqllit
{
    class PosCashDetailService : IDAL.IPosCashDetailService
    {
        #region IPosCashDetailService 成员

        public void AddPosCashDetail(PosCashDetail posCashDetail)
        {
            // date(@FlowDate) stores only the day part of the flow date, while DateTime keeps the
            // full timestamp.
            const string insertposdetail = @"INSERT INTO PosCashDetail (DateTime,FlowDate,Total,EID,OperatorID,Type,Comment) VALUES (@DateTime,date(@FlowDate),@Total,@EID,@OperatorID,@Type,@Comment)";

            // Reads the newest shift row by ID; the same variable is later reused for the insert
            // or update statement.
            string checkclearsql = "SELECT Eid,IsClear,EndTime FROM PosClearBill ORDER BY ID DESC limit 0,1";
            using (DBHelper dbh = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                dbh.BeginTransaction();
                dbh.AddParameter("@DateTime", posCashDetail.Datetime);
                dbh.AddParameter("@Total", posCashDetail.Total);
                dbh.AddParameter("@EID", posCashDetail.EID);
                dbh.AddParameter("@Type", posCashDetail.Type);
                dbh.AddParameter("@FlowDate", posCashDetail.FlowDate);
                dbh.AddParameter("@OperatorID", posCashDetail.OperatorID);
                dbh.AddParameter("@Comment", posCashDetail.Comment);
                try
                {
                    dbh.ExecuteNonQuerySQL(insertposdetail);

                    DataTable dt = dbh.ExecuteDataTable(checkclearsql);
                    // Stays 0 when PosClearBill has no rows.
                    int newEid = 0;
                    if (dt.Rows.Count > 0)
                        newEid = Convert.ToInt32(dt.Rows[0]["eid"]);

                    // A new shift row is written when the last shift belongs to someone else, is
                    // cleared, or did not end today; e.g. last row eid 5, IsClear 0, EndTime
                    // today: operator 5 extends it, while operator 7 or a cleared row opens a new
                    // one.
                    if (newEid != posCashDetail.OperatorID || 
                        !(newEid == posCashDetail.OperatorID &&
                        dt.Rows[0]["IsClear"].ToString() != "1" && 
                        Convert.ToDateTime(dt.Rows[0]["EndTime"]).Date == System.DateTime.Today))
                        //不是同一个用户或前一个记录已经清算过，则创建一条新纪录
                        checkclearsql = string.Format(@"insert into posclearbill(eid,starttime,endtime)values({0},'{1}','{1}') ", posCashDetail.OperatorID, posCashDetail.Datetime);
                    else
                        //用于保存前一条记录的结束时间
                        checkclearsql = string.Format(@"update posclearbill set endtime ='{1}' where Id = (select id from posclearbill order by id desc limit 0,1) ", posCashDetail.OperatorID, posCashDetail.Datetime);

                    // Runs the chosen insert or update inside the same transaction as the movement
                    // insert, so a failure here also discards the movement row.
                    dbh.ExecuteNonQuerySQL(checkclearsql);

                    dbh.CommitTransaction();
                }
                catch 
                {
                    // Any failure undoes both statements and the exception is rethrown, so
                    // callers can tell that the movement was not saved.
                    dbh.RollbackTransaction();
                    throw;
                }

            }
        }

        /// <summary>
        /// 获取钱箱金额合计
        /// </summary>
        /// <returns></returns>
        public decimal GetPosCashDetailSumTotal()
        {
            string selectposdetail = "select SUM(Total) from PosCashDetail";
            using (DBHelper dbh = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                DataTable dt = dbh.ExecuteDataTable(selectposdetail);
                // SUM over an empty table yields one row holding NULL, so the DBNull check turns
                // that case into 0.
                if (dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value)
                    return Convert.ToDecimal(dt.Rows[0][0]);
                else
                    return 0;
            }
        }
        #endregion

        #region IPosCashDetailService 成员
        /// <summary>
        /// 钱箱流水
        /// </summary>
        /// <param name="parm"></param>
        /// <returns></returns>
        public DataTable GetCashDetail(Dictionary<string, string> parm)
        {
            using (DBHelper dbh = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                StringBuilder strb = new StringBuilder();
                // Type 0 is labelled 入款 and every other type value 出款.
                strb.Append("select pl.fullname As EFullName,pl.UserCode As EUserCode,DateTime,case type when 0 then '入款' else '出款' end as State,");
                strb.Append("pi.FullName As PFullName,pi.UserCode as PUserCode,Total  from PosCashDetail pc,PosConfigInfo pi,Posloginuser pl where pl.eid=pc.EID ");

                // parm must hold the keys UserCode, FullName, StartTime, EndTime and State, or the
                // indexer throws; an empty string switches a filter off.
                if (parm["UserCode"] != "" || parm["FullName"] != "")
                {
                    if (parm["UserCode"] != "")
                    {
                        strb.Append("and pl.UserCode = @usercode ");
                        dbh.AddParameter("@usercode", parm["UserCode"]);
                    }
                    if (parm["FullName"] != "")
                    {
                        strb.Append("and pl.FullName = @fullname ");
                        dbh.AddParameter("@fullname", parm["FullName"]);
                    }
                }
                if (parm["StartTime"] != "")
                {
                    // date() drops the time of day, so both the StartTime and EndTime bounds
                    // include whole days.
                    strb.Append("and date(pc.Datetime)>=@starttime ");
                    dbh.AddParameter("@starttime", parm["StartTime"]);
                }
                if (parm["EndTime"] != "")
                {
                    strb.Append("and date(pc.Datetime)<=@endtime ");
                    dbh.AddParameter("@endtime", parm["EndTime"]);
                }
                // State "2" returns both kinds; any other value is matched against pc.type.
                if (parm["State"] != "2")
                {
                    strb.Append("and pc.type=@state ");
                    dbh.AddParameter("@state", parm["State"]);
                }


                return dbh.ExecuteDataTable(strb.ToString());

            }

        }


        #endregion
    }
}
