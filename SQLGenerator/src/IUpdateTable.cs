/*
 * Contract implemented by SQLGenerator.table classes: append upgrade SQL for one table, reading
 * the current schema through db.
 */
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator
{
    public interface IUpdateTable
    {
        void GetUpdateSql(StringBuilder stringBuilder, DBHelper db);
    }
}
