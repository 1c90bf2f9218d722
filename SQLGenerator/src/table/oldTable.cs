/*
 * Drops leftover backup tables from the POS SQLite database. For each of nine fixed table names it
 * counts matching entries in sqlite_master and appends a DROP TABLE for that name when the count
 * is above zero. Absent tables add nothing, so generating again after the drops have run yields no
 * SQL.
 */
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    class oldTable : IUpdateTable
    {

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            // The test here is count > 0, the reverse of the CREATE-based classes, so SQL is
            // produced only when the table is present.
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='_ptype_old_20170512'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) > 0)
            {
                // The DROP has no IF EXISTS because the check just above found the table present
                // at generation time.
                stringBuilder.Append(" DROP TABLE _ptype_old_20170512;  ");
            }
            // The same query variable and DataTable are reused for each name, and each check
            // replaces the previous result before Rows[0] is read.
            sql = " select count(1) as tableexists from sqlite_master where type='table' and name='_DepositBillIndex_old_20170803'  ";
            dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) > 0)
            {
                // For example, if only two of the nine tables exist, exactly two DROP statements
                // are appended, in the order the checks appear.
                stringBuilder.Append(" DROP TABLE _DepositBillIndex_old_20170803;  ");
            }
            sql = " select count(1) as tableexists from sqlite_master where type='table' and name='_PosConfigInfo_old_20170628'  ";
            dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) > 0)
            {
                stringBuilder.Append(" DROP TABLE _PosConfigInfo_old_20170628;  ");
            }
            sql = " select count(1) as tableexists from sqlite_master where type='table' and name='_PosSaleBill_old_20170803'  ";
            dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) > 0)
            {
                stringBuilder.Append(" DROP TABLE _PosSaleBill_old_20170803;  ");
            }
            sql = " select count(1) as tableexists from sqlite_master where type='table' and name='_sysgonggao_old_20170822'  ";
            dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) > 0)
            {
                stringBuilder.Append(" DROP TABLE _sysgonggao_old_20170822;  ");
            }
            sql = " select count(1) as tableexists from sqlite_master where type='table' and name='_DepositBillDetail_old_20170823'  ";
            dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) > 0)
            {
                stringBuilder.Append(" DROP TABLE _DepositBillDetail_old_20170823;  ");
            }
            // This name differs from the previous one only by a trailing suffix, and each is
            // checked and dropped on its own.
            sql = " select count(1) as tableexists from sqlite_master where type='table' and name='_DepositBillDetail_old_20170823_1'  ";
            dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) > 0)
            {
                stringBuilder.Append(" DROP TABLE _DepositBillDetail_old_20170823_1;  ");
            }
            sql = " select count(1) as tableexists from sqlite_master where type='table' and name='_DepositBillDetail_old_20170907'  ";
            dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) > 0)
            {
                stringBuilder.Append(" DROP TABLE _DepositBillDetail_old_20170907;  ");
            }
            sql = " select count(1) as tableexists from sqlite_master where type='table' and name='_DepositBillIndex_old_20170907'  ";
            dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) > 0)
            {
                stringBuilder.Append(" DROP TABLE _DepositBillIndex_old_20170907;  ");
            }
        }
    }
}
