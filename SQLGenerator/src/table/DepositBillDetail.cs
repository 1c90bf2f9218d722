/*
 * Brings DepositBillDetail to the shape that has a guid column. A missing table gets a full CREATE
 * that already includes guid, and an existing table without guid gets one ALTER TABLE ADD. A table
 * that already has guid yields no SQL, so generating again against an upgraded database appends
 * nothing.
 */
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    public class DepositBillDetail : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
          
                string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='DepositBillDetail'  ";
                System.Data.DataTable dt = db.ExecuteSQL(sql);
                if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
                {
                    stringBuilder.Append(" CREATE TABLE DepositBillDetail  ");
                    stringBuilder.Append(" ( ");
                    // ID is the only autoincrement key; BillnumberID, PosBillDetailID and
                    // DepositBillID are plain int columns.
                    stringBuilder.Append(" ID INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, ");
                    stringBuilder.Append(" BillnumberID int, ");
                    stringBuilder.Append(" PosBillDetailID int, ");
                    stringBuilder.Append(" DepositBillID int, ");
                    stringBuilder.Append(" PID VARCHAR(50), ");
                    stringBuilder.Append(" UnitID VARCHAR(50), ");
                    stringBuilder.Append(" BaseUnitId VARCHAR(50), ");
                    stringBuilder.Append(" UnitRate NUMERIC(24,10), ");
                    stringBuilder.Append(" total NUMERIC(24,10), ");
                    stringBuilder.Append(" price NUMERIC(24,10), ");
                    stringBuilder.Append(" saleqty NUMERIC(24,10), ");//销售数量
                    stringBuilder.Append(" depositedqty NUMERIC(24,10), ");//已寄存数量
                    stringBuilder.Append(" depositqty NUMERIC(24,10), ");//寄存数量
                    stringBuilder.Append(" pickupqty NUMERIC(24,10), ");//提货数量
                    stringBuilder.Append(" pickedupqty NUMERIC(24,10), ");//已提货数量
                    stringBuilder.Append(" depositprice NUMERIC(24,10), ");
                    stringBuilder.Append(" remainqty NUMERIC(24,10), ");//剩余数量
                    stringBuilder.Append(" pickupprice NUMERIC(24,10), ");//提货价格
                    stringBuilder.Append(" unpickupqty NUMERIC(24,10), ");//未提货数量
                    stringBuilder.Append(" unpickupmoney NUMERIC(24,10), ");//未提货金额
                    // Square brackets quote the identifier, which SQLite accepts; the column name
                    // read back is guid without brackets, and that is the name the Contains check
                    // compares against.
                    stringBuilder.Append(" [guid] VARCHAR (50) ");
                    stringBuilder.Append(" ); ");
                }
                else
                {
                    // This reads every row of the table only to obtain its column set; the check
                    // uses the columns, not the data.
                    System.Data.DataTable dtColumns = db.ExecuteDataTable("select * from DepositBillDetail");
                    if (!dtColumns.Columns.Contains("guid"))
                    {
                        // With no DEFAULT, rows that already exist get NULL in guid.
                        stringBuilder.Append(" ALTER TABLE DepositBillDetail ADD [guid] VARCHAR (50) NULL; ");
                    }
                }

        }
    }
}
