/*
 * Ensures PayConfigInfo exists with its current columns. A missing table gets a CREATE with five
 * base columns; an existing table is probed with a LIMIT 0 query and gets one ALTER TABLE ADD for
 * each of seven later columns it lacks. A table created in this run receives those seven columns
 * only when SQL is generated again after the CREATE has run.
 */
using Calmebex.AppUtils.Logging;
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    public class PayConfigInfo : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='PayConfigInfo'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append("  CREATE TABLE PayConfigInfo  ");
                stringBuilder.Append(" ( ");
                // All five base columns are NOT NULL, so every insert must supply them.
                stringBuilder.Append("   ID		 INT	NOT	  NULL, ");
                stringBuilder.Append("   PID     varchar(100) NOT NULL, ");
                stringBuilder.Append("   APPID   varchar(100) NOT NULL, ");
                stringBuilder.Append("   keyword varchar(5000) NOT NULL, ");
                stringBuilder.Append("   PayType INT  NOT NULL ");
                stringBuilder.Append(" ); ");
            }
            else
            {
                // LIMIT 0 returns no rows but keeps the column list, which is all the checks read.
                string sqlCheck = " SELECT * FROM PayConfigInfo LIMIT 0 ";
                dt = db.ExecuteSQL(sqlCheck);
                // The checks are independent: a table lacking three of the seven columns gets
                // exactly three ALTERs, in the order written.
                if (!dt.Columns.Contains("encrymode"))
                {
                    stringBuilder.Append(" ALTER TABLE PayConfigInfo ADD encrymode varchar(100) ; ");
                }
                if (!dt.Columns.Contains("privatekey"))
                {
                    stringBuilder.Append(" ALTER TABLE PayConfigInfo ADD privatekey varchar(5000) ; ");
                }
                if (!dt.Columns.Contains("publickey"))
                {
                    stringBuilder.Append(" ALTER TABLE PayConfigInfo ADD publickey varchar(5000) ; ");
                }

                if (!dt.Columns.Contains("DJTD"))
                {
                    // Existing rows take the default, so old rows get DJTD of -1 and empty strings
                    // in the next three columns.
                    stringBuilder.Append(" ALTER TABLE PayConfigInfo ADD DJTD INT NULL DEFAULT(-1); ");
                }
                if (!dt.Columns.Contains("OrgId"))
                {
                    stringBuilder.Append(" ALTER TABLE PayConfigInfo ADD OrgId varchar(500) NULL DEFAULT(''); ");
                }
                if (!dt.Columns.Contains("PosNo"))
                {
                    stringBuilder.Append(" ALTER TABLE PayConfigInfo ADD PosNo varchar(500) NULL DEFAULT(''); ");
                }
                if (!dt.Columns.Contains("TUSN"))
                {
                    stringBuilder.Append(" ALTER TABLE PayConfigInfo ADD TUSN varchar(100) NULL DEFAULT(''); ");
                }
            }
        }
    }
}
