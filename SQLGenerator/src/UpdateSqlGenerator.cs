/*
 * Version class for the pair 1.0 and 0.94 that collects schema upgrade SQL from table classes in
 * its own assembly. Each builder method opens one DBHelper connection and scans the assembly's
 * public types. It creates each concrete class that implements the matching interface and lets it
 * inspect the database and append statements to one shared StringBuilder. The result is those
 * statements joined in type-enumeration order; the POS path reads Settings.DbConnectionString and
 * the master path reads Settings.MasterConnectionString.
 */
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.DBUtility;
using System;
using System.Reflection;
using System.Text;

namespace SQLGenerator
{
    /// <summary>
    /// 生成修改数据库结构的SQL
    /// </summary>
    public class UpdateSqlGenerator
    {
        public UpdateSqlGenerator()
        {
        }


        /// <summary>
        /// GenerateSql compares these two constants exactly against the requested pair.
        /// </summary>
        public const string PosVersion = "1.0";
        public const string PosVersionSuffix = "0.94";

        /// <summary>
        /// 生成pos库的更新SQL
        /// </summary>
        /// <returns></returns>
        public StringBuilder GeneratePosSql()
        {
            StringBuilder updateSql = new StringBuilder();
            try
            {
                Log.Error("升级文件的路径是:" + Settings.DbConnectionString);
                using (DBHelper db = new DBHelper(Settings.DbConnectionString))
                {
                    // GetExportedTypes lists only public types, so a table class must be public to
                    // be scanned.
                    Type[] types = typeof(UpdateSqlGenerator).Assembly.GetExportedTypes();
                    for (int i = 0; i < types.Length; i++)
                    {
                        //遍历实现IUpdateTable接口的类，生成SQL
                        TypeDelegator t = new TypeDelegator(types[i]);
                        // The interface is matched by full name, ignoring case; abstract classes
                        // and interfaces are skipped because they cannot be instantiated.
                        if (t.GetInterface(typeof(IUpdateTable).FullName, true) != null
                            && !types[i].IsAbstract && !types[i].IsInterface)
                        {
                            IUpdateTable curTable = Activator.CreateInstance(types[i]) as IUpdateTable;
                            // All table classes share this builder and this open connection.
                            curTable.GetUpdateSql(updateSql, db);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return updateSql;
        }

        /// <summary>
        /// 验证升级的SQL无误
        /// </summary>
        /// <param name="updateSql"></param>
        /// <returns></returns>
        private bool TestUpdateSql(string updateSql)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // A successful run is committed, so the statements take effect; any exception
                // rolls the transaction back and yields false.
                db.BeginTransaction();
                try
                {
                    db.Command.CommandText = updateSql;
                    db.Command.ExecuteNonQuery();
                    db.CommitTransaction();
                    return true;
                }
                catch
                {
                    db.RollbackTransaction();
                    return false;
                }
            }
        }
		
        /// <summary>
        /// 总部pos数据库修改
        /// </summary>
        /// <returns></returns>
		public StringBuilder GenerateMasterPosSql()
        {
            StringBuilder updateSql = new StringBuilder();
            using (DBHelper db = new DBHelper(Settings.MasterConnectionString))
            {
                Type[] types = typeof(UpdateSqlGenerator).Assembly.GetExportedTypes();
                for (int i = 0; i < types.Length; i++)
                {
                    //遍历实现IUpdateMasterTable接口的类，生成SQL
                    TypeDelegator t = new TypeDelegator(types[i]);
                    // Same scan as GeneratePosSql, but for IUpdateMasterTable and without a try
                    // block.
                    if (t.GetInterface(typeof(IUpdateMasterTable).FullName, true) != null
                        && !types[i].IsAbstract && !types[i].IsInterface)
                    {
                        IUpdateMasterTable curTable = Activator.CreateInstance(types[i]) as IUpdateMasterTable;
                        curTable.GetUpdateSql(updateSql, db);
                    }
                }

            }

            return updateSql;
        }
    }
}
