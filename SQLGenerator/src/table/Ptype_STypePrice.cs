/*
 * Adds missing RecPrice and UnitID columns to Ptype_STypePrice. It then appends statements that
 * build the ptypeSy index on PID whenever the index lookup returns a row. If ptypeSy already
 * exists, it is dropped and created again, so every run rebuilds it.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class Ptype_STypePrice : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = @" SELECT * FROM Ptype_STypePrice  LIMIT 0  ";
            System.Data.DataTable dt =  db.ExecuteSQL(sql);
            if (!dt.Columns.Contains("RecPrice"))
            {
                stringBuilder.Append(@" ALTER TABLE Ptype_STypePrice ADD RecPrice NUMERIC(24,10) DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("UnitID"))
            {
                // Existing rows read UnitID as 0 through the default.
                stringBuilder.Append("ALTER TABLE Ptype_STypePrice ADD UnitID INT DEFAULT(0);");
            }
            string index_sql = @" SELECT count(*) as rows FROM sqlite_master WHERE type='index' AND name='ptypeSy' ";

            //索引判断
            System.Data.DataRow dr = db.ExecuteFirstRowSQL(index_sql);
            if (dr != null)
            {
                if (dr["rows"].ToString()!= "0")
                {
                    // CREATE INDEX fails on a name that is already in use, so the drop has to come
                    // first. The two statements must stay in this order.
                    stringBuilder.Append(@" drop index ptypeSy; ");
                    stringBuilder.Append(@" CREATE INDEX ptypeSy on PType_STypePrice (PID); ");
                }
                else
                {

                    stringBuilder.Append(@" CREATE INDEX ptypeSy on PType_STypePrice (PID); ");
                }
            }
           
        }

        #endregion
    }
}
