/*
 * Creates PType_Units_EntryCode_Ext when sqlite_master reports no table of that name. When the
 * table is present, the builder receives nothing.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class PType_Units_EntryCode_Ext : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='PType_Units_EntryCode_Ext'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(@" CREATE TABLE PType_Units_EntryCode_Ext");
                stringBuilder.Append(@" ( ");
                stringBuilder.Append(@" ptypeid varchar(50), ");
                stringBuilder.Append(@" EntryCode VARCHAR(200), ");
                // UnitsID is the only column that sets this layout apart from PType_EntryCode_Ext.
                // The other three columns match that table in name and type.
                stringBuilder.Append(@" UnitsID INT, ");
                stringBuilder.Append(@" IsDefaultEntryCode bit NULL");
                stringBuilder.Append(@" ); ");
            }
        }

        #endregion
    }
}
