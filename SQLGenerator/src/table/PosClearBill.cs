/*
 * Adds missing payment total columns to PosClearBill. It reads the table's columns with a LIMIT 0
 * query and appends one ALTER TABLE ADD, each a NUMERIC(24,10) defaulting to 0, for every one of
 * the sixteen checked names that is absent. It then logs the SQL. It never creates the table, so
 * the table must already exist in the POS database.
 */
using Calmebex.AppUtils.Logging;
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    public class PosClearBill : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            // The banner marks where this class's output starts in the log.
            Log.Info("=====================PosClearBill==========================");
            // LIMIT 0 fetches only the schema, so the cost does not grow with the number of rows.
            string sql = " SELECT * FROM PosClearBill  LIMIT 0  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (!dt.Columns.Contains("saveinczmoney"))
            {
                // DEFAULT(0) fills existing rows with 0, so sums over these columns stay numeric
                // for old bills instead of becoming NULL.
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD saveinczmoney NUMERIC(24,10) DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("PreMoney"))
            {
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD PreMoney NUMERIC(24,10) DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("ChangeMoney"))
			{
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD ChangeMoney NUMERIC(24,10) DEFAULT(0); ");
			}
            if (!dt.Columns.Contains("WxPayMoney"))
			{
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD WxPayMoney NUMERIC(24,10) DEFAULT(0); ");
			}
            if (!dt.Columns.Contains("AlipayMoney"))
			{
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD AlipayMoney NUMERIC(24,10) DEFAULT(0); ");
			}
            if (!dt.Columns.Contains("CashMoney"))
			{
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD CashMoney NUMERIC(24,10) DEFAULT(0); ");
			}
            if (!dt.Columns.Contains("BankMoney"))
			{
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD BankMoney NUMERIC(24,10) DEFAULT(0); ");
			}
            if (!dt.Columns.Contains("VipCardMoney"))
			{
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD VipCardMoney NUMERIC(24,10) DEFAULT(0); ");
			}
            if (!dt.Columns.Contains("DealBTypeMoney"))
			{
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD DealBTypeMoney NUMERIC(24,10) DEFAULT(0); ");
			}
            if (!dt.Columns.Contains("VipCardChargeMoney"))
			{
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD VipCardChargeMoney NUMERIC(24,10) DEFAULT(0); ");
			}
            if (!dt.Columns.Contains("CouponPayMoney"))
			{
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD CouponPayMoney NUMERIC(24,10) DEFAULT(0); ");
			}
            if (!dt.Columns.Contains("CouponOutMoney"))
			{
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD CouponOutMoney NUMERIC(24,10) DEFAULT(0); ");
			}
            if (!dt.Columns.Contains("JFPayMoney"))
			{
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD JFPayMoney NUMERIC(24,10) DEFAULT(0); ");
			}
            // The checks are independent and run in the order written: a table that already has
            // the first thirteen columns receives only the three ALTERs from here on.
            if (!dt.Columns.Contains("AllInPayMoney"))
            {
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD AllInPayMoney NUMERIC(24,10) DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("CustomPay1Money"))
            {
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD CustomPay1Money NUMERIC(24,10) DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("CustomPay2Money"))
            {
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD CustomPay2Money NUMERIC(24,10) DEFAULT(0); ");
            }
            // The logged text is the whole shared builder, so it also includes SQL appended by
            // table classes that ran earlier in the same scan.
            Log.Info(stringBuilder.ToString());
        }

    }
}
