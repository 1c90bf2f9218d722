/*
 * Integration tests for the database helper and the upgrade-script generator, run against SQLite
 * files that the constructor restores from the factory folder before every test, since xUnit
 * builds a new class instance per test. Each test opens its own DBHelper on a Settings connection
 * string, so a second helper sees only what the first one committed. The tests cover parameters
 * that carry over between statements, rollback, last_insert_rowid on the helper's connection, and
 * the upgrade script that GenerateSql builds from the current database.
 */
using System;
using System.Data;
using System.IO;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using SQLGenerator;
using Xunit;

namespace Data.Tests
{
    /// <summary>
    /// One class, so the tests run one after another on the same program folder: each starts from a fresh
    /// copy of the factory databases where Settings looks for them.
    /// </summary>
    public class DataTests
    {
        public DataTests()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Overwrite is true, so factory contents come back even after an earlier test added
            // rows or dropped a table.
            File.Copy(Path.Combine(dir, "factory", "posdata.s3db"), Path.Combine(dir, "posdata.s3db"), true);
            File.Copy(Path.Combine(dir, "factory", "masterForm"), Path.Combine(dir, "masterForm"), true);
        }

        [Fact]
        public void ParametersServeARepeatAndAreReplacedWhenTheNextStatementAddsItsOwn()
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@code", "B01");
                db.ExecuteNonQuerySQL("INSERT INTO BType(bid,usercode) VALUES(1,@code)");
                // This one is named without the '@', yet it is expected to replace the earlier
                // @code: the command still holds exactly one parameter afterwards.
                db.AddParameter("code", "B02");
                db.ExecuteNonQuerySQL("INSERT INTO BType(bid,usercode) VALUES(2,@code)");
                Assert.Single(db.Command.Parameters);

                // ClearPosService.GetAccountMoney runs one statement twice on one set of parameters.
                const string sql = "SELECT bid,usercode FROM BType WHERE usercode=@code";
                // The parameter is set once and serves two queries, so it must survive the first
                // execution.
                db.AddParameter("@code", "B02");
                Assert.Single(db.ExecuteDataTable(sql).Rows);
                // Only the row inserted with B02 matches, so the one mapped row must carry Bid 2.
                Assert.Equal(2, Assert.Single(db.ReaderToList<BTypeRow>(db.ExecuteSQL1(sql))).Bid);
            }
        }

        /// <summary>
        /// Target type for ReaderToList; its property names match the selected columns bid and
        /// usercode apart from letter case.
        /// </summary>
        public class BTypeRow
        {
            public int Bid { get; set; }
            public string UserCode { get; set; }
        }

        [Fact]
        public void RolledBackTransactionLeavesNothing()
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                db.BeginTransaction();
                db.ExecuteNonQuerySQL("INSERT INTO BType(bid) VALUES(1)");
                // This insert runs on the exposed Command rather than through ExecuteNonQuerySQL,
                // so the rollback has to cover it too.
                db.Command.CommandText = "INSERT INTO BType(bid) VALUES(2)";
                db.Command.ExecuteNonQuery();
                db.RollbackTransaction();
                Assert.False(db.HasBegunTransaction);
            }
            // A new helper opens its own connection; a null first row means neither insert reached
            // the file.
            using (var db = new DBHelper(Settings.DbConnectionString))
                Assert.Null(db.ExecuteFirstRowSQL("SELECT * FROM BType"));
        }

        [Fact]
        public void LastInsertRowIdComesFromTheHelpersOwnConnection()
        {
            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                // The insert and the select run as one command text; LIMIT 1 keeps a single result
                // row, because the select yields one row per table row.
                var id = db.ExecuteDataTable("INSERT INTO PosSaleBillIndex(billcode,Draft) VALUES('X1',0); select last_insert_rowid() as billnumberid from PosSaleBillIndex LIMIT 1;").Rows[0]["billnumberid"];
                // SQLite keeps last_insert_rowid per connection, so this later query agrees only
                // if the helper reuses one connection across calls.
                Assert.Equal(Convert.ToInt64(id), Convert.ToInt64(db.ExecuteFirstRowSQL("SELECT last_insert_rowid() AS id")["id"]));
                Assert.Equal("X1", db.ExecuteFirstRowSQL("SELECT billcode FROM PosSaleBillIndex WHERE PosBillNumberID=" + id)["billcode"]);
            }
        }

        [Fact]
        public void UpgradeScriptCreatesAMissingTableAndRuns()
        {
            // The table is dropped with a helper that is disposed before the script is generated.
            using (var db = new DBHelper(Settings.DbConnectionString))
                db.ExecuteNonQuerySQL("DROP TABLE sysgonggao");

            // These are the same arguments as in the next test, which finds no CREATE TABLE on the
            // factory database, so the generator's output depends on what the database currently
            // holds.
            string script = new GenerateSql().GetSqlFromDLL("1.0", "0.94", "POS").ToString();
            Assert.Contains("CREATE TABLE sysgonggao", script);

            using (var db = new DBHelper(Settings.DbConnectionString))
            {
                db.BeginTransaction();
                // The whole script goes through one ExecuteNonQuery inside a transaction, so
                // multi-statement text must run in a single call.
                db.Command.CommandText = script;
                db.Command.ExecuteNonQuery();
                db.CommitTransaction();
                Assert.NotNull(db.ExecuteFirstRowSQL("SELECT name FROM sqlite_master WHERE type='table' AND name='sysgonggao'"));
            }
        }

        [Fact]
        public void ShippedDatabasesAlreadyHoldTheCurrentVersionsTables()
        {
            string pos = new GenerateSql().GetSqlFromDLL("1.0", "0.94", "POS").ToString();
            Assert.DoesNotContain("CREATE TABLE", pos, StringComparison.OrdinalIgnoreCase);
            Assert.DoesNotContain("ALTER TABLE", pos, StringComparison.OrdinalIgnoreCase);
            // For MASTER_POS the script is blank once whitespace is trimmed.
            Assert.Equal("", new GenerateSql().GetSqlFromDLL("1.0", "0.94", "MASTER_POS").ToString().Trim());
        }

        [Fact]
        public void MasterHasTheAdministratorAndNoLedger()
        {
            using (var db = new DBHelper(Settings.MasterConnectionString))
            {
                // The stored password is encrypted; Decrypt followed by Trim must recover the
                // expected plain value.
                Assert.Equal("123456", AppUtil.Decrypt(db.ExecuteFirstRowSQL("SELECT password FROM operator WHERE fullname='PosMaster'")["password"].ToString()).Trim());
                Assert.Null(db.ExecuteFirstRowSQL("SELECT * FROM PosZTInfo"));
            }
        }
    }
}
