/*
 * Adds recamgstypebuyprice and UnitID to the ptype price table when its column list lacks them.
 * Each missing column gets one ALTER TABLE.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class Ptype_Price : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = @" SELECT * FROM Ptype_Price  LIMIT 0  ";
                            System.Data.DataTable dt =db.ExecuteSQL(sql);
            if (!dt.Columns.Contains("recamgstypebuyprice"))
            {
                // The query reads Ptype_Price and the ALTER names PType_Price. SQLite table names
                // ignore case, so both refer to one table.
                stringBuilder.Append(@" ALTER TABLE PType_Price ADD recamgstypebuyprice NUMERIC(24,10) DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("UnitID"))
            {
                stringBuilder.Append(@" ALTER TABLE PType_Price ADD UnitID INT DEFAULT(0); ");
            }
        }

        #endregion
    }
}
