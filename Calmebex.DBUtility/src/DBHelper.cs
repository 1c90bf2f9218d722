using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Calmebex.DBUtility
{
    /// <summary>
    /// SQLite 数据库访问帮助类。
    /// 一个实例在其生存期内只用一个打开的连接（last_insert_rowid()、临时表、事务都依赖这一点）。
    /// 每条语句执行后，参数在下一次 AddParameter 时清空：调用方为下一条语句重新添加参数；
    /// 不添加新参数时沿用上一条语句的参数（ClearPosService.GetAccountMoney 用同一组参数先后执行 ExecuteDataTable 和 ExecuteSQL1）。
    /// </summary>
    public class DBHelper : IDisposable
    {
        private SqliteConnection _connection;
        private SqliteCommand _command;
        private SqliteTransaction _transaction;
        private bool _executed;

        public DBHelper(string connectionString)
        {
            _connection = new SqliteConnection(connectionString);
            _connection.Open();
            // One command serves every statement, so its parameters and transaction carry over
            // between calls.
            _command = _connection.CreateCommand();
        }

        /// <summary>
        /// 当前命令：已带上打开的连接和当前事务
        /// </summary>
        public DbCommand Command
        {
            get { return _command; }
        }

        /// <summary>
        /// 是否已开始事务
        /// </summary>
        public bool HasBegunTransaction
        {
            get { return _transaction != null; }
        }

        /// <summary>
        /// 添加参数，名称缺少 @ 时补上；上一条语句执行过后先清空它的参数
        /// </summary>
        public void AddParameter(string name, object value)
        {
            if (_executed)
            {
                _command.Parameters.Clear();
                _executed = false;
            }
            if (!name.StartsWith("@")) name = "@" + name;
            _command.Parameters.Add(new SqliteParameter(name, value ?? DBNull.Value));
        }

        public DataTable ExecuteSQL(string sql)
        {
            return ExecuteDataTable(sql);
        }

        public DataTable ExecuteDataTable(string sql)
        {
            DataTable dt = new DataTable();
            Fill(sql, adapter => adapter.Fill(dt));
            return dt;
        }

        public DataSet ExecuteDataSet(string sql)
        {
            DataSet ds = new DataSet();
            Fill(sql, adapter => adapter.Fill(ds));
            return ds;
        }

        /// <summary>
        /// 返回第一行，没有数据时返回 null
        /// </summary>
        public DataRow ExecuteFirstRowSQL(string sql)
        {
            DataTable dt = ExecuteDataTable(sql);
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// 执行语句，返回影响行数；空语句不执行，返回 0
        /// </summary>
        public int ExecuteNonQuerySQL(string sql)
        {
            // Returns before SetCommandText, so the executed flag stays unset and any parameters
            // added for this blank statement carry over to the next one.
            if (string.IsNullOrWhiteSpace(sql)) return 0;
            SetCommandText(sql);
            return _command.ExecuteNonQuery();
        }

        /// <summary>
        /// 返回 DataReader，由 ReaderToList 读完后关闭
        /// </summary>
        public IDataReader ExecuteSQL1(string sql)
        {
            SetCommandText(sql);
            return _command.ExecuteReader();
        }

        /// <summary>
        /// 按列名（不区分大小写）把每行填入 T 的同名属性或字段，读完关闭 reader
        /// </summary>
        public List<T> ReaderToList<T>(IDataReader reader) where T : new()
        {
            List<T> list = new List<T>();
            using (reader)
            {
                const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
                while (reader.Read())
                {
                    T item = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        object value = reader.GetValue(i);
                        // A NULL column leaves the member at whatever new T() gave it.
                        if (value == DBNull.Value) continue;
                        string name = reader.GetName(i);
                        // A writable property wins over a field of the same name, and a column
                        // that matches no member is ignored. Because of IgnoreCase, a type with
                        // two members differing only in case makes this lookup throw
                        // AmbiguousMatchException.
                        PropertyInfo property = typeof(T).GetProperty(name, flags);
                        if (property != null && property.CanWrite)
                        {
                            // SQLite integers arrive as Int64 and are converted here. A value that
                            // does not fit, such as 3000000000 into an int member, makes
                            // Convert.ChangeType throw, and the whole list is lost.
                            property.SetValue(item, ChangeType(value, property.PropertyType), null);
                            continue;
                        }
                        FieldInfo field = typeof(T).GetField(name, flags);
                        if (field != null)
                            field.SetValue(item, ChangeType(value, field.FieldType));
                    }
                    list.Add(item);
                }
            }
            return list;
        }

        public void BeginTransaction()
        {
            _transaction = _connection.BeginTransaction();
            // Every later statement on the shared command joins the transaction until commit or
            // rollback clears it.
            _command.Transaction = _transaction;
        }

        public void CommitTransaction()
        {
            if (_transaction == null) return;
            _transaction.Commit();
            EndTransaction();
        }

        public void RollbackTransaction()
        {
            if (_transaction == null) return;
            _transaction.Rollback();
            EndTransaction();
        }

        public void Dispose()
        {
            if (_connection == null) return;
            // An uncommitted transaction is rolled back, so disposing without CommitTransaction
            // discards its work.
            if (_transaction != null) RollbackTransaction();
            _command.Dispose();
            _connection.Close();
            _connection.Dispose();
            _connection = null;
        }

        private void EndTransaction()
        {
            _transaction.Dispose();
            _transaction = null;
            _command.Transaction = null;
        }

        private void Fill(string sql, Action<SqliteDataAdapter> fill)
        {
            SetCommandText(sql);
            fill(new SqliteDataAdapter(_command));
        }

        private void SetCommandText(string sql)
        {
            _command.CommandText = sql;
            // The flag is set before the statement runs, so even a statement that throws has its
            // parameters cleared by the next AddParameter.
            _executed = true;
        }

        private static object ChangeType(object value, Type type)
        {
            // For a Nullable<T> member the conversion targets T, e.g. Int64 5 into an int? member
            // becomes int 5. Null never gets here because DBNull columns are skipped.
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            return Convert.ChangeType(value, target);
        }
    }
}
