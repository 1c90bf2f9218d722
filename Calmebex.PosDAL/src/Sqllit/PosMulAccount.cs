/*
 * Reads payment records of point-of-sale bills from the local database and shapes them into
 * summary tables and per-bill payment models. Interface methods each open their own DBHelper from
 * Settings.DbConnectionString and dispose it when done, while the public GetCollectData overloads
 * run on a helper the caller owns. The summaries total atotal per pay style, account and bill type
 * and round to two decimals. Per-bill reads join the bill index with its payment rows, and refund
 * reads reuse the per-bill read for every bill that points back to the given one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Calmebex.PosDAL.IDAL;
using System.Data;
using Calmebex.DBUtility;
using Calmebex.PosModel;
using Calmebex.AppUtils;

namespace Calmebex.PosDAL.Sqllit
{
    public class PosMulAccount : IPosMulAccount
    {
        /// <summary>
        /// Returns a new empty list on every call without touching the database.
        /// </summary>
        public List<Calmebex.PosModel.PosMulAccount> GetData()
        {
            return new List<Calmebex.PosModel.PosMulAccount>();
        }

        /// <summary>
        /// Opens a connection for the call and hands it to the date overload; the using block
        /// disposes the helper after the table is returned.
        /// </summary>
        DataTable IPosMulAccount.GetCollectData(DateTime now)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                return GetCollectData(now, dbHelper);
            }

        }

        DataTable IPosMulAccount.GetCollectDataByBills(DateTime now, List<int> numberids)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {

                // Turns the ids into one comma-separated string, e.g. [5, 7] gives "5,7".
                StringBuilder sb = new StringBuilder();
                foreach (var str in numberids)
                {

                    sb.Append(str + ",");
                }
                // Drops the trailing comma left by the loop; an empty list leaves the string empty
                // and skips this.
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    sb.Remove((sb.Length - 1), 1);
                }
                return GetCollectData(now, dbHelper,sb.ToString());
            }

        }

        /// <summary>
        /// Summary for an explicit set of bills: the ids string is rebuilt from the tokens that
        /// parse as long, so "12, x,7" becomes "12,7" and a null string is treated as empty before
        /// it is spliced into both IN clauses.
        /// </summary>
        public DataTable GetCollectData(DateTime now, DBHelper db,string ids)
        {
            List<string> safeIds = new List<string>();
            foreach (string id in (ids ?? string.Empty).Split(','))
            {
                long value;
                if (long.TryParse(id.Trim(), out value))
                    safeIds.Add(value.ToString());
            }
            ids = string.Join(",", safeIds);
            StringBuilder sb = new StringBuilder();
            // First branch: payment rows that join to an Ac_Items account, labelled as the pay
            // style followed by the account usercode in parentheses.
            sb.Append("     SELECT Round(CAST(sum(CAST(atotal AS REAL)) as REAL),2) as sumtotal ,(p.paystyle||'('||a.usercode||')') as paystyle,billtype,paystyle  ");
            sb.Append(" FROM PosMulAccount P ");
            sb.Append(" INNER JOIN Ac_Items A ON p.ATypeID = A.Nid ");
            sb.Append(" WHERE billnumberid IN (" + ids + ")");
           sb.Append(" group by paystyle,atypeid,billtype");
            // UNION ALL appends a second branch for rows whose Atypeid is '-1'; these are labelled
            // with the bare pay style and are not joined to Ac_Items.
            sb.Append(" UNION ALL ");
            sb.Append("     SELECT Round(CAST(sum(CAST(atotal AS REAL)) as REAL),2) as sumtotal ,(p.paystyle) as paystyle,billtype,paystyle  ");
            sb.Append(" FROM PosMulAccount P ");
            sb.Append(" WHERE billnumberid IN (" + ids + ") and p.Atypeid='-1' ");
            sb.Append(" group by paystyle,atypeid,billtype");
        
            return db.ExecuteDataTable(sb.ToString());
        }

        /// <summary>
        /// Day summary: date() on both sides compares only the calendar day, so any time of day on
        /// the given date is included; the parameter is added before the query runs.
        /// </summary>
        public DataTable GetCollectData(DateTime now, DBHelper db)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("     SELECT Round(CAST(sum(CAST(atotal AS REAL)) as REAL),2) as sumtotal ,(p.paystyle||'('||a.usercode||')') as paystyle,billtype  ");
            sb.Append(" FROM PosMulAccount P");
            sb.Append(" INNER JOIN Ac_Items A ON p.ATypeID = A.Nid ");
            sb.Append(" WHERE date(PayDate)=date(@mulaccountnow) ");
            sb.Append(" group by atypeid,billtype");
            db.AddParameter("@mulaccountnow", now);
            return db.ExecuteDataTable(sb.ToString());
        }

        /// <summary>
        /// The LEFT JOIN yields one row per payment row, or a single row with null payment columns
        /// when the bill has none; atotal and VipTotal then map to 0. Returns null when ExecuteSQL
        /// gives no table, otherwise one model per row.
        /// </summary>
        List<PosPayAccount> IPosMulAccount.GetDataById(string PosBillnumberID)
        {
            string strSql = @"SELECT
            a.PosBillnumberID,
            b.billtype,
            b.atypeid,
            b.PayStyle,
            b.atotal,
            b.vipcardid,
            b.Comment,
            a.billdate,
            a.VipCardCode,
            a.Discount,
            a.preferencemoney,
            a.premoney,
            a.Totalinmoney,
            b.couponcode,
		    b.VipTotal,
            b.CentToMoney
	
                FROM
            PosSaleBillIndex a
            LEFT JOIN PosMulAccount b ON a.PosBillnumberID = b.BillNumberId
            where a.PosBillnumberID = @PosBillnumberID";

            List<PosPayAccount> accTypes = new List<PosPayAccount>();
            using (Calmebex.DBUtility.DBHelper dbHelper = new DBUtility.DBHelper(Calmebex.AppUtils.Settings.DbConnectionString))
            {
                dbHelper.AddParameter("@PosBillnumberID", PosBillnumberID);
                DataTable dt = dbHelper.ExecuteSQL(strSql);
                if (dt == null)
                    return null;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    PosPayAccount model = new PosPayAccount();
                    model.PosBillnumberID = dt.Rows[i]["PosBillnumberID"].ToString();
                    model.billtype = dt.Rows[i]["billtype"].ToString();
                    model.atypeid = dt.Rows[i]["atypeid"].ToString();
                    model.PayStyle = dt.Rows[i]["PayStyle"].ToString();
                    model.vipcardid = dt.Rows[i]["vipcardid"].ToString();
                    model.Comment = dt.Rows[i]["Comment"].ToString();

                    model.VipCardCode = dt.Rows[i]["VipCardCode"].ToString();
                    model.Discount = dt.Rows[i]["Discount"].ToString();
                    model.preferencemoney = dt.Rows[i]["preferencemoney"].ToString();
                    model.premoney = dt.Rows[i]["premoney"].ToString();
                    model.Totalinmoney = dt.Rows[i]["Totalinmoney"].ToString();
                    model.billdate = Convert.ToDateTime(dt.Rows[i]["billdate"]);
                    model.atotal = Convert.ToDecimal(dt.Rows[i]["atotal"] == DBNull.Value ? "0" : dt.Rows[i]["atotal"]);
                    model.CouponCode = (dt.Rows[i]["couponcode"] ?? "").ToString();
                    model.VipTotal = Convert.ToDecimal(dt.Rows[i]["VipTotal"] == DBNull.Value ? "0" : dt.Rows[i]["VipTotal"]);



                    accTypes.Add(model);
                }
            }
            return accTypes;
        }

        /// <summary>
        /// Refund lookup: finds non-draft bills whose BackBillnumberid equals the given id and
        /// appends each one's payment models from GetDataById, which opens its own connection per
        /// bill.
        /// </summary>
        List<PosPayAccount> IPosMulAccount.GetBackDataById(string PosBillnumberID)
        {
            List<PosPayAccount> accTypes = new List<PosPayAccount>();
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                dbHelper.AddParameter("@BackBillnumberID", PosBillnumberID);
                foreach (DataRow row in dbHelper.ExecuteDataTable("SELECT PosBillnumberID FROM PosSaleBillIndex WHERE BackBillnumberid=@BackBillnumberID AND Draft=0").Rows)
                    accTypes.AddRange(((IPosMulAccount)this).GetDataById(row["PosBillnumberID"].ToString()));
            }
            return accTypes;
        }
    }
}
