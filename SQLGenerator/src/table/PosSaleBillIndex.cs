/*
 * Adds missing columns to PosSaleBillIndex from one schema read, appending one statement per
 * absent column. For billtime it also appends an UPDATE that fills the new column on existing
 * rows. Statement order matters there.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class PosSaleBillIndex : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = @"SELECT * FROM PosSaleBillIndex LIMIT 0";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (!dt.Columns.Contains("BuyBackType"))
            {
                // Existing bills read BuyBackType as -1 after the column is added, not 0 as with
                // most other columns.
                stringBuilder.Append(@" ALTER TABLE PosSaleBillIndex ADD BuyBackType INT NULL DEFAULT(-1); ");
            }
            if (!dt.Columns.Contains("guid"))
            {
                stringBuilder.Append(@" ALTER TABLE PosSaleBillIndex ADD [guid] VARCHAR (50) NULL; ");
            }
            if (!dt.Columns.Contains("premoney"))
            {
                stringBuilder.Append(@" ALTER TABLE PosSaleBillIndex ADD premoney numeric(24, 10) NULL DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("VipBeforeMoney"))
            {
                stringBuilder.Append(@" ALTER TABLE PosSaleBillIndex ADD VipBeforeMoney numeric(24, 10) NULL DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("VipCurrentMoney"))
            {
                stringBuilder.Append(@" ALTER TABLE PosSaleBillIndex ADD VipCurrentMoney numeric(24, 10) NULL DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("billtime"))
            {
                // The verbatim string holds two statements, in order. First the column is added,
                // with no default, so it is NULL everywhere. Then each row gets billtime filled
                // from billdate. Reversed, the UPDATE would fail on a column that does not exist
                // yet. Example: an existing row with a billdate and no billtime ends up with
                // billtime equal to billdate.
                stringBuilder.Append(@" alter table possalebillindex add billtime datetime ; 
                update possalebillindex set billtime=ifnull(billtime,billdate);");
            }
            if (!dt.Columns.Contains("SaveInCzMoney"))
            {
                stringBuilder.Append(@" alter table possalebillindex add  SaveInCzMoney numeric(24,10)  DEFAULT(0);");
            }
            if (!dt.Columns.Contains("BillDescription"))
            {
                // The COLUMN keyword is optional in SQLite, so this statement has the same form as
                // the others.
                stringBuilder.Append(@"ALTER TABLE PosSaleBillIndex add COLUMN BillDescription varchar(255) NULL;");
            }
            if (!dt.Columns.Contains("CouponCode"))
            {
                // SQLite matches table names without regard to case, so possalebillindex names the
                // same table as PosSaleBillIndex.
                stringBuilder.Append(@" alter table possalebillindex add CouponCode varchar(200) ; ");
            }
            if (!dt.Columns.Contains("IfCouponDiscount"))
            {
                // SQLite gives a column declared bit numeric affinity. Existing bills read
                // IfCouponDiscount as 0.
                stringBuilder.Append(@" alter table possalebillindex add IfCouponDiscount bit DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("PromoIDs"))
            {
                stringBuilder.Append(@" alter table possalebillindex add PromoIDs varchar(200) ; ");
            }
            if (!dt.Columns.Contains("VipCardBname"))
            {
                stringBuilder.Append(@" alter table possalebillindex add VipCardBname varchar(200) ; ");
            }
        }

        #endregion
    }
}
