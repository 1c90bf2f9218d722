/*
 * Brings PosConfigInfo up to the current column set. It reads the table's schema once, then
 * appends one ALTER TABLE ... ADD statement for each column the schema lacks. Every check tests
 * the same DataTable, so all decisions reflect the schema as it was before any appended statement
 * runs. After the statements are applied, a second call appends nothing. Nothing here creates the
 * table, so it has to exist before this step.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class PosConfigInfo : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            // LIMIT 0 returns no rows, but the result still carries every column of the table, and
            // column names are all the checks below use.
            string sql = @" SELECT * FROM PosConfigInfo LIMIT 0";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            // Each column is tested on its own, so each missing column gets its own statement. For
            // example, if three columns are missing, three ALTER statements are appended in the
            // order written here.
            if (!dt.Columns.Contains("bfullname"))
            {
                // SQLite adds only one column per ALTER TABLE, which is why every column has its
                // own semicolon-terminated statement.
                stringBuilder.Append(@" alter table PosConfigInfo add  bfullname varchar(200) default(''); ");
            }
            if (!dt.Columns.Contains("PassType"))
            {
                // When a column is added with a DEFAULT, rows already in the table read that
                // default. An existing configuration row therefore sees PassType as 0 right after
                // the change.
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD PassType INT NULL DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("PermitSaleEmployee"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD PermitSaleEmployee INT NULL DEFAULT(0); ");
            }

            if (!dt.Columns.Contains("canclezeroway"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD canclezeroway INT NULL DEFAULT(0); ");
            }

            if (!dt.Columns.Contains("canclezerotype"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD canclezerotype INT NULL DEFAULT(0); ");
            }

            if (!dt.Columns.Contains("lowlowestsaleprice"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD lowlowestsaleprice INT NULL DEFAULT(0); ");
            }

            if (!dt.Columns.Contains("lowlastbuyprice"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD lowlastbuyprice INT NULL DEFAULT(0); ");
            }

            if (!dt.Columns.Contains("highhighestsaleprice"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD highhighestsaleprice INT NULL DEFAULT(0); ");
            }

            if (!dt.Columns.Contains("codesearchway"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD codesearchway INT NULL DEFAULT(0); ");
            }

            if (!dt.Columns.Contains("stockqueryrange"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD stockqueryrange INT NULL DEFAULT(0); ");
            }

            if (!dt.Columns.Contains("permitmakevipcard"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD permitmakevipcard INT NULL DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("permitvipcardrecharge"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD permitvipcardrecharge INT NULL DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("permitshowbatchno"))
            {
                // These permit columns allow NULL, yet existing rows still read 0 through the
                // default. Only rows that later store NULL explicitly will hold NULL.
                stringBuilder.Append(@" alter table PosConfigInfo add  permitshowbatchno int default(0); ");
            }
            if (!dt.Columns.Contains("permitshowbatchtime"))
            {
                stringBuilder.Append(@" alter table PosConfigInfo add  permitshowbatchtime int default(0); ");
            }
            if (!dt.Columns.Contains("permitsavenonnumber"))
            {
                stringBuilder.Append(@" alter table PosConfigInfo add  permitsavenonnumber int default(0); ");
            }
            if (!dt.Columns.Contains("frequencysecond"))
            {
                // SQLite adds a NOT NULL column only when a non-null default is given, so every
                // NOT NULL addition here carries a DEFAULT. With DEFAULT(1), existing rows read
                // frequencysecond as 1, not 0 like the columns above.
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD frequencysecond INT NOT NULL DEFAULT(1); ");
            }
            if (!dt.Columns.Contains("displayptypepic"))
            {
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD displayptypepic INT NOT NULL DEFAULT(0) ; ");
            }

            if (!dt.Columns.Contains("displayadvpic"))
            {
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD displayadvpic INT NOT NULL DEFAULT(0) ; ");
            }

            if (!dt.Columns.Contains("rememberemployee"))
            {
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD rememberemployee INT NOT NULL DEFAULT(0) ; ");
            }
            if (!dt.Columns.Contains("autopromotions"))
            {
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD autopromotions INT NOT NULL DEFAULT(0) ;");
            }
            if (!dt.Columns.Contains("posnotposting"))
            {
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD posnotposting INT NOT NULL DEFAULT(0) ;");
            }

            if (!dt.Columns.Contains("enablemultipleaccounts"))
            {
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD enablemultipleaccounts INT NOT NULL DEFAULT(0) ;");
            }

            if (!dt.Columns.Contains("enablebtype"))
            {
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD enablebtype INT NOT NULL DEFAULT(0) ;");
            }

            if (!dt.Columns.Contains("alipayid"))
            {
                // alipayid and the two payment id columns after it have no default, so existing
                // rows read NULL for them, not 0.
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD alipayid INT;");
            }
            if (!dt.Columns.Contains("allinpayid"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD allinpayid INT;");
            }
            if (!dt.Columns.Contains("wxpayid"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD wxpayid INT;");
            }
            if (!dt.Columns.Contains("pycode"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD pycode VARCHAR(200); ");
            }
            if (!dt.Columns.Contains("samegoodsumqty"))
            {
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD samegoodsumqty INT NOT NULL DEFAULT(0) ; ");
            }
            if (!dt.Columns.Contains("pricebillindexid"))
            {
                // numeric(18,0) is a declared type that SQLite maps to numeric affinity. Existing
                // rows read 0 through the default.
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD pricebillindexid numeric(18,0) NOT NULL DEFAULT(0) ; ");
            }
            if (!dt.Columns.Contains("enablemonthend"))
            {
                // enablemonthend and allowtransfergoods have no default, so on existing rows they
                // hold NULL, and code reading them must handle NULL.
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo Add enablemonthend INT;");
            }
            if (!dt.Columns.Contains("allowtransfergoods"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo Add allowtransfergoods INT;");
            }
            if (!dt.Columns.Contains("autozeroui"))
            {
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD autozeroui numeric(18,0) NOT NULL DEFAULT(0);");
            }   
            if (!dt.Columns.Contains("ForeFroegroundStock"))
            {
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD ForeFroegroundStock INT NOT NULL DEFAULT(0);");
            }
            if (!dt.Columns.Contains("vippriceset"))
            {
                // vippriceset and weightpriceset are text columns with no default, so they start
                // as NULL on existing rows.
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo Add vippriceset VARCHAR(20);");
            }
            if (!dt.Columns.Contains("weightpriceset"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo Add weightpriceset VARCHAR(20);");
            }
            if (!dt.Columns.Contains("barcodetype"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo Add barcodetype INT NOT NULL DEFAULT(0);");
            }
            if (!dt.Columns.Contains("prepricenum"))
            {
                // prepricenum defaults to 11 and CouponMoneyID below defaults to 78. After the
                // change, existing rows read those values instead of 0.
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo Add prepricenum INT DEFAULT(11);");
            }
            if (!dt.Columns.Contains("CouponMoneyID"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo Add CouponMoneyID INT DEFAULT(78);");
            }
            if (!dt.Columns.Contains("JFPayId"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo Add JFPayId INT DEFAULT(0);");
            }
            if (!dt.Columns.Contains("serialptypejs"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo Add serialptypejs INT DEFAULT(0);");
            }
            if (!dt.Columns.Contains("lowavgcostprice"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD lowavgcostprice INT NULL DEFAULT(0); ");
            }
            // To add a column, append another check and statement in this pattern. Keep the name
            // in the Contains check the same as the name in the ALTER. If they differ, the check
            // never finds the column, the ALTER is appended on every run, and SQLite rejects it as
            // a duplicate column once the column exists.
            if (!dt.Columns.Contains("custompay1"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD custompay1 INT NULL DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("custompay2"))
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD custompay2 INT NULL DEFAULT(0); ");
            }
        }

        #endregion
    }
}
