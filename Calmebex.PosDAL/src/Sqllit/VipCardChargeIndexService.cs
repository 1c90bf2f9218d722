/*
 * Records member card top-ups and reads them back. Add writes the charge header, its payment rows,
 * the terminal's reconciliation period and any cash total inside one transaction on the store
 * database. It passes that same helper to UpdateClearPosInfo, so all of these writes commit or
 * roll back together. Query returns the charges in a time range with their payment rows attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calmebex.DBUtility;
using Calmebex.AppUtils;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.Enums;
using System.Data;

namespace Calmebex.PosDAL.Sqllit
{
    public class VipCardChargeIndexService : IVipCardChargeIndexService
    {
        #region IVipCardChargeIndexService 成员

        public void Add(VipCardChargeIndex bill)
        {
            using (DBHelper _dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // Any exception in the block below rolls back every write, including the
                // reconciliation update, and is rethrown. The commit happens only after all
                // statements have run.
                _dbHelper.BeginTransaction();
                try
                {
                    _dbHelper.AddParameter("@VipCardCode", bill.VipCardCode);
                    _dbHelper.AddParameter("@chargemoney", bill.ChargeMoney);
                    _dbHelper.AddParameter("@CheckOutMoney", bill.CheckOutMoney);
                    _dbHelper.AddParameter("@PreMoney", bill.PreMoney);
                    _dbHelper.AddParameter("@prefrenceMoney", bill.PrefrenceMoney);
                    _dbHelper.AddParameter("@billtime", bill.BillTime);
                    _dbHelper.AddParameter("@billdate", bill.BillDate);
                    _dbHelper.AddParameter("@EID", bill.Eid);
                    _dbHelper.AddParameter("@ChangeMoney", bill.ChangeMoney);

                    _dbHelper.ExecuteNonQuerySQL("insert into vipchargeindex(VipCardCode,chargemoney,CheckOutMoney,PreMoney,prefrenceMoney,billtime,billdate,EID,ChangeMoney) values(@VipCardCode,@chargemoney,@CheckOutMoney,@PreMoney,@prefrenceMoney,@billtime,@billdate,@EID,@ChangeMoney)");

                    // The new header's id is taken as the highest billnumberid, read inside the
                    // same transaction right after the insert. It is then copied back into bill
                    // for use by the payment rows.
                    DataRow dr = _dbHelper.ExecuteFirstRowSQL("select max(billnumberid) as id from vipchargeindex");

                    if (dr == null)
                    {
                        throw new Exception("写入充值记录失败！");
                    }

                    bill.BillNumberID = Convert.ToInt32(dr["id"]);

                    UpdateClearPosInfo(bill, _dbHelper);

                    foreach (VipChargeAccount account in bill.Accounts)
                    {
                        _dbHelper.AddParameter("@billnumberid", bill.BillNumberID);
                        _dbHelper.AddParameter("@PayStyle", account.PaySTyle);
                        _dbHelper.AddParameter("@STyleName", account.StyleName);
                        _dbHelper.AddParameter("@Money", account.Money);
                        _dbHelper.AddParameter("@ATypeID", account.ATypeID);
                        _dbHelper.ExecuteNonQuerySQL("insert into vipchargemulaccount(billnumberid,PayStyle,STyleName,Money,ATypeID) values(@billnumberid,@PayStyle,@STyleName,@Money,@ATypeID)");

                        //记录现金账
                        if (account.PaySTyle == PayStyle.CASH)
                        {
                            // Cash payments add to today's cash flow row, found by its yyyy-MM-dd
                            // date string, with the total rounded to two decimals. If no row
                            // exists for today, the update changes nothing.
                            string sql = "update poscashflow set cashtotal = Round(cashtotal+@cashmoney,2) where flowdate=@flowdate";
                            _dbHelper.AddParameter("@cashmoney", account.Money);
                            _dbHelper.AddParameter("@flowdate", System.DateTime.Now.ToString("yyyy-MM-dd"));
                            _dbHelper.ExecuteNonQuerySQL(sql);
                        }
                    }

                }
                catch (Exception ex)
                {
                    _dbHelper.RollbackTransaction();
                    throw ex;
                }
                _dbHelper.CommitTransaction();
            }
        }

        /// <summary>
        /// 终端对账对充值记录排序处理
        /// </summary>
        /// <param name="bill"></param>
        private void UpdateClearPosInfo(VipCardChargeIndex bill, DBHelper db)
        {
            string sql = "SELECT Eid,IsClear,EndTime FROM PosClearBill ORDER BY ID DESC limit 0,1";
            DataTable dtpos = db.ExecuteDataTable(sql);
            int neweid = 0;

            if (dtpos.Rows.Count > 0)
            {
                // With no period row, neweid stays 0.
                neweid = Convert.ToInt32(dtpos.Rows[0]["eid"]);
            }

            // Given the first test, the middle test reduces to IsClear not being "1". The latest
            // period is extended only when it belongs to this terminal, is not cleared and ended
            // today. Example: the last row has Eid 3, IsClear 0 and ended today at 10:00. A charge
            // by terminal 3 at 11:00 moves EndTime to 11:00, while one by terminal 4 inserts a new
            // period.
            if (neweid == bill.Eid && !(neweid == bill.Eid && dtpos.Rows[0]["IsClear"].ToString() == "1") && Convert.ToDateTime(dtpos.Rows[0]["EndTime"]).Date==DateTime.Today)
            {
                sql = "update posclearbill set endtime =@clearbilltime where Id = (select id from posclearbill order by id desc limit 0,1) ";
                db.AddParameter("@clearbilltime", bill.BillTime);
            }
            else
            {
                // A new period starts and ends at the charge time.
                sql = "insert into posclearbill(eid,starttime,endtime)values(@cleareid,@clearbilltime,@clearbilltime) ";
                db.AddParameter("@cleareid", bill.Eid);
                db.AddParameter("@clearbilltime", bill.BillTime);
            }

            db.ExecuteNonQuerySQL(sql);
        }

        public List<VipCardChargeIndex> Query(int eid, DateTime startTime, DateTime endTime)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@StartTime", startTime);
                db.AddParameter("@EndTime", endTime);
                db.AddParameter("@Eid", eid);

                // Both ends of the range are inclusive, and an eid of 0 returns charges from every
                // terminal.
                DataTable dt = db.ExecuteDataTable("select * from vipchargeindex where billtime>=@starttime and billtime <=@endtime and (eid=@eid or @eid=0)");

                List<VipCardChargeIndex> list = ModelHelper.CreateModelCollection<VipCardChargeIndex>(dt);

                // An empty or null result is passed back as it is.
                if (list == null || list.Count == 0) return list;

                foreach (VipCardChargeIndex index in list)
                {
                    // One query per charge loads that charge's payment rows into Accounts.
                    db.AddParameter("@BillNumberID", index.BillNumberID);
                    dt = db.ExecuteDataTable("select * from vipchargemulaccount where billnumberid=@BillNumberID");
                    index.Accounts = ModelHelper.CreateModelCollection<VipChargeAccount>(dt);
                }

                return list;
            }
        }

        #endregion
    }
}
