/*
 * Ensures DepositBillIndex exists with a guid column. A missing table gets a CREATE that includes
 * guid and an IsUpLoad default, and an existing table lacking guid gets a single ALTER TABLE ADD.
 * No other column of an existing table is checked.
 */
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    public class DepositBillIndex : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            
                string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='DepositBillIndex'  ";
                System.Data.DataTable dt = db.ExecuteSQL(sql);
                if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
                {
                    stringBuilder.Append(" CREATE TABLE DepositBillIndex  ");
                    stringBuilder.Append(" ( ");
                    stringBuilder.Append(" DepositBillID INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, ");
                    stringBuilder.Append(" PosBillnumberID int, ");
                    stringBuilder.Append(" DepositBillTime VARCHAR(50), ");
                    stringBuilder.Append(" PickUpBillTime VARCHAR(50), ");
                    stringBuilder.Append(" SaleTime VARCHAR(50), ");
                    stringBuilder.Append(" BillCode VARCHAR(50), ");
                    stringBuilder.Append(" billqty NUMERIC(24,10), ");
                    stringBuilder.Append(" SID int, ");
                    stringBuilder.Append(" BID int, ");
                    stringBuilder.Append(" EID int, ");
                    stringBuilder.Append(" KID int, ");
                    stringBuilder.Append(" PosID int, ");
                    // IsUpLoad starts at 0 when a row is inserted without a value.
                    stringBuilder.Append(" IsUpLoad INT DEFAULT (0), ");
                    stringBuilder.Append(" DepositPerson VARCHAR(200), ");
                    stringBuilder.Append(" PickUpPerson VARCHAR(200), ");
                    // guid is part of the new table's definition, so a table created by this
                    // statement never needs the ALTER below.
                    stringBuilder.Append(" [guid] VARCHAR(50) ");
                    stringBuilder.Append(" ); ");
                }
                else
                {
                    // Reads all rows of the existing table to get its columns; an older table
                    // missing guid receives one ALTER, and its existing rows get NULL in guid.
                    System.Data.DataTable dtColumns = db.ExecuteDataTable("select * from DepositBillIndex");
                    if (!dtColumns.Columns.Contains("guid"))
                    {
                        stringBuilder.Append(" ALTER TABLE DepositBillIndex ADD [guid] VARCHAR (50) NULL; ");
                    }
                }
            
        }
    }
}
