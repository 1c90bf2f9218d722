/*
 * Adds missing columns to PosSaleBill. It writes a marker to the log, reads the table's column set
 * through an empty query, and appends one ALTER TABLE for each column not found. All checks use
 * that single schema read, so statements appended in one call do not affect later checks in the
 * same call.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using Calmebex.AppUtils.Logging;

namespace SQLGenerator.table
{
    public class PosSaleBill : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            // The marker is written before the schema query, so the log shows this step started
            // even if the query then fails.
            Log.Info("=====================PosSaleBill==========================");
            // LIMIT 0 fetches no rows and only the column list, which keeps the check cheap no
            // matter how large the sales table is.
            string sql = @" SELECT * FROM PosSaleBill  LIMIT 0  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (!dt.Columns.Contains("PromoType"))
            {
                stringBuilder.Append(@" ALTER TABLE PosSaleBill ADD PromoType INT NOT NULL DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("guid"))
            {
                // Square brackets quote the identifier, which SQLite accepts. The column is still
                // named guid, the plain name the Contains check uses.
                stringBuilder.Append(@" ALTER TABLE PosSaleBill ADD [guid] VARCHAR (50) NULL; ");
            }
            if (!dt.Columns.Contains("saleeid"))
            {
                stringBuilder.Append(@" ALTER TABLE PosSaleBill ADD saleeid INT NOT NULL DEFAULT(0); ");
            }

            if (!dt.Columns.Contains("serial"))
            {
                stringBuilder.Append(@" ALTER TABLE PosSaleBill ADD serial text; ");
            }
            if (!dt.Columns.Contains("goodsnumber"))
            {
                stringBuilder.Append(@" ALTER TABLE PosSaleBill ADD goodsnumber varchar(100); ");
            }
            if (!dt.Columns.Contains("validdate"))
            {
                // validdate and producedate are varchar, so date values are kept as text in
                // whatever form the writer supplies.
                stringBuilder.Append(@" ALTER TABLE PosSaleBill ADD validdate varchar(50); ");
            }
            if (!dt.Columns.Contains("producedate"))
            {
                stringBuilder.Append(@" ALTER TABLE PosSaleBill ADD producedate varchar(50); ");
            }
            if (!dt.Columns.Contains("goodscostprice"))
            {
                stringBuilder.Append(@" ALTER TABLE PosSaleBill ADD goodscostprice numeric(24, 10)  NOT NULL DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("CouponCode"))
            {
                // CouponCode and PromoIDs are also added, as varchar(200), to PosSaleBillIndex by
                // that table's step.
                stringBuilder.Append(@" alter table PosSaleBill add CouponCode varchar(200) ; ");
            }
            if (!dt.Columns.Contains("pricesource"))
            {
                stringBuilder.Append(@" alter table PosSaleBill add pricesource varchar(200) ; ");
            }
            if (!dt.Columns.Contains("PromoIDs"))
            {
                stringBuilder.Append(@" alter table PosSaleBill add PromoIDs varchar(200) ; ");
            }
            if (!dt.Columns.Contains("ifserial"))
            {
                // ifserial here defaults to 0. Ptype's ifserial has no default and starts as NULL
                // on existing rows.
                stringBuilder.Append(@" alter table PosSaleBill add ifserial int DEFAULT(0); ");
            }
        }

        #endregion
    }
}
