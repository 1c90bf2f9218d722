/*
 * Holds two table steps that work the same way. Each asks sqlite_master whether its table exists
 * and appends a CREATE TABLE statement only on a count of 0. Both write into whichever builder
 * they are given, each ending its text with a semicolon so the statements can sit one after
 * another.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    /// <summary>
    /// Creates PosAdvertisment_picture with a file name and an update time. updatetime is NOT NULL
    /// with no default, so any later insert into this table must supply it or SQLite rejects the
    /// row.
    /// </summary>
    public class PosAdvertisment_picture : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='PosAdvertisment_picture'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(@" CREATE TABLE PosAdvertisment_picture  ");
                stringBuilder.Append(@" (  ");
                stringBuilder.Append(@" imgfilename varchar(100),  ");
                stringBuilder.Append(@" updatetime  datetime not null   ");
                stringBuilder.Append(@" );  ");
            }
        }

        #endregion
    }

    /// <summary>
    /// Same check-then-create step for PType_Picture, whose layout is the advertisement table's two
    /// columns with a pid column placed first.
    /// </summary>
    public class PType_Picture : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='PType_Picture'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(@" CREATE TABLE PType_Picture  ");
                stringBuilder.Append(@" ( ");
                stringBuilder.Append(@" pid int, ");
                stringBuilder.Append(@" imgfilename varchar(100), ");
                stringBuilder.Append(@" updatetime  datetime not null  ");
                stringBuilder.Append(@" ); ");
            }
        }

        #endregion
    }
}
