/*
 * Adds missing product columns to the ptype table. It reads the column list once with an empty
 * query and appends one ALTER TABLE for each name not found, in the order written. None of the
 * added columns has a default, so existing products read NULL in each one.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class Ptype : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            // LIMIT 0 returns the column list with no rows, which is all the Contains checks use.
            string sql  =" SELECT * FROM ptype  LIMIT 0  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);

            if (!dt.Columns.Contains("recprice"))
            {
                stringBuilder.Append(@" ALTER table ptype add COLUMN recprice numeric(24,10); ");
            }
            if (!dt.Columns.Contains("baseUnitId"))
            {
                stringBuilder.Append(@" ALTER table ptype add COLUMN baseUnitId int; ");
            }
            if (!dt.Columns.Contains("ifusegoodsnum"))
            {
                // ifusegoodsnum and ifserial are declared bit with no default, so existing
                // products hold NULL rather than 0 until something writes them.
                stringBuilder.Append(@" ALTER table ptype add COLUMN ifusegoodsnum bit; ");
            }
            if (!dt.Columns.Contains("ifserial"))
            {
                stringBuilder.Append(@" ALTER table ptype add COLUMN ifserial bit; ");
            }
            if (!dt.Columns.Contains("isscaleweight"))
            {
                // isscaleweight and scaleweighttype are checked separately, so a database that has
                // only one of them gets only the other added.
                stringBuilder.Append(@" alter table ptype add  isscaleweight bit;");
            }
            if (!dt.Columns.Contains("scaleweighttype"))
            {
                stringBuilder.Append(@" alter table ptype add  scaleweighttype int;");
            }
            if (!dt.Columns.Contains("fullname"))
            {
                stringBuilder.Append(@" alter table ptype add  fullname varchar(100);");
            }
            if (!dt.Columns.Contains("iscombinationproduct"))
            {
                stringBuilder.Append(@" alter table ptype add  iscombinationproduct int;");
            }
            if (!dt.Columns.Contains("parentfullname"))
            {
                // parentfullname allows up to 500 characters, while fullname above allows 100.
                stringBuilder.Append(@" alter table ptype add  parentfullname varchar(500);");
            }
            if (!dt.Columns.Contains("parentpycode"))
            {
                stringBuilder.Append(@" ALTER table ptype add COLUMN parentpycode varchar(200); ");
            }
            if (!dt.Columns.Contains("type"))
            {
                stringBuilder.Append(@" alter table ptype add  type varchar(200);");
            }
            if (!dt.Columns.Contains("isservice"))
            {
                stringBuilder.Append(@" alter table ptype add  isservice int;");
            }
            if (!dt.Columns.Contains("comment"))
            {
                stringBuilder.Append(@" alter table ptype add comment varchar(500); ");
            }
            if (!dt.Columns.Contains("SaleUnitId"))
            {
                stringBuilder.Append(@" ALTER table ptype add COLUMN SaleUnitId int; ");
            }
            if (!dt.Columns.Contains("typeid"))
            {
                // typeid and plucode come last. On a database missing all of these columns, their
                // statements follow the fourteen above.
                stringBuilder.Append(@" ALTER table ptype add COLUMN typeid varchar(50); ");
            }
            if (!dt.Columns.Contains("plucode"))
            {
                stringBuilder.Append(@" ALTER table ptype add plucode typeid int; ");
            }
        }

        #endregion
    }
}
