/*
 * Adds missing settings columns to PosComSysdata, which must already exist. A LIMIT 0 query gives
 * the current columns, and each of the eight checked names that is absent gets its own ALTER TABLE
 * ADD with a default. A run against a fully upgraded table appends nothing.
 */
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    public class PosComSysdata : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

            string sql = " SELECT * FROM PosComSysdata  LIMIT 0  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (!dt.Columns.Contains("AllowTransferGoods"))
            {
                stringBuilder.Append(" ALTER TABLE PosComSysdata ADD AllowTransferGoods NUMERIC(24,10) DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("PtypeCount"))
            {
                // Defaults differ per column: existing rows get 50 in PtypeCount, 1 in
                // ForceScanCode and 0 in the others.
                stringBuilder.Append(" ALTER TABLE PosComSysdata ADD PtypeCount INT DEFAULT(50); ");
            }
            if (!dt.Columns.Contains("showyuandan"))
            {
                // SQLite has no Bit type; a column declared Bit gets NUMERIC affinity and stores
                // the 0 default as an integer.
                stringBuilder.Append(" ALTER TABLE PosComSysdata ADD showyuandan Bit DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("IsOpenBox"))
            {
                stringBuilder.Append(" ALTER TABLE PosComSysdata ADD IsOpenBox Bit DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("IfAutoClear"))
            {
                stringBuilder.Append(" ALTER TABLE PosComSysdata ADD IfAutoClear INT DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("ForceScanCode"))
            {
                stringBuilder.Append(" ALTER TABLE PosComSysdata ADD ForceScanCode INT DEFAULT(1); ");
            }
            if (!dt.Columns.Contains("UseScoreNotScore"))
            {
                stringBuilder.Append(" ALTER TABLE PosComSysdata ADD UseScoreNotScore INT DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("InputCardPassword"))
            {
                stringBuilder.Append(" ALTER TABLE PosComSysdata ADD InputCardPassword INT DEFAULT(0); ");
            }
        }
    }
}
