/*
 * Contract for appending upgrade SQL for one table to a shared builder.
 */
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator
{
    public interface IUpdateMasterTable
    {
        void GetUpdateSql(StringBuilder stringBuilder, DBHelper db);
    }
}
