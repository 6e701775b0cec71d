/*
 * Each command takes the first connection found among the explicit argument, the transaction's
 * connection, the Connection property, or a new one built from ConnectionString. Outside a
 * transaction every command therefore gets its own connection, which Run opens and closes around
 * the call. Inside a transaction the shared connection is already open and stays open until
 * CommitTransaction or RollbackTransaction closes it.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace CysaRio.Helpers.Data
{
    /// <summary>
    /// Builds and runs SqlCommands. Between BeginTransaction and CommitTransaction or
    /// RollbackTransaction every command runs on the one connection and transaction kept here.
    /// </summary>
    public abstract class SqlDataHelper
    {
        public string ConnectionString { get; set; }

        public SqlConnection Connection { get; set; }

        public SqlTransaction Transaction { get; set; }

        public virtual SqlConnection NewConnection(string connectionString)
        {
            return new SqlConnection(connectionString);
        }

        public virtual SqlConnection NewConnection()
        {
            return NewConnection(ConnectionString);
        }

        protected virtual SqlCommand NewCommand(string text, SqlConnection connection, SqlTransaction transaction)
        {
            return new SqlCommand(text, connection ?? transaction?.Connection ?? Connection ?? NewConnection(), transaction);
        }

        public virtual SqlCommand NewSproc(string name)
        {
            SqlCommand cmd = NewCommand(name, Connection, Transaction);
            cmd.CommandType = CommandType.StoredProcedure;
            return cmd;
        }

        public virtual SqlCommand NewQuery(string sql)
        {
            return NewCommand(sql, Connection, Transaction);
        }

        public virtual void AddParameter(SqlCommand cmd, string name, SqlDbType type, object value)
        {
            // A null value becomes DBNull.Value because ADO.NET treats a parameter whose Value is
            // null as not supplied.
            cmd.Parameters.Add(name, type).Value = value ?? DBNull.Value;
        }

        public virtual T ExecuteScalar<T>(SqlCommand cmd)
        {
            object result = Run(cmd, X => X.ExecuteScalar());
            if (result == null || result == DBNull.Value)
                return default(T);
            if (result is T)
                return (T)result;
            // Values of another type are converted, so a decimal 7 read as int comes back as 7.
            return (T)Convert.ChangeType(result, typeof(T));
        }

        public virtual int ExecuteNonQuery(SqlCommand cmd)
        {
            return Run(cmd, X => X.ExecuteNonQuery());
        }

        public virtual DataTable FillTable(SqlCommand cmd)
        {
            DataTable table = new DataTable();
            // SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards,
            // so this method needs no Run wrapper.
            using (var adapter = new SqlDataAdapter(cmd))
            {
                adapter.Fill(table);
            }
            return table;
        }

        public virtual void BeginTransaction()
        {
            // Builds a new connection every time, replacing whatever Connection held before.
            Connection = NewConnection();
            if (Connection.State != ConnectionState.Open)
                Connection.Open();
            Transaction = Connection.BeginTransaction();
        }

        public virtual void CommitTransaction()
        {
            Transaction.Commit();
            EndTransaction();
        }

        public virtual void RollbackTransaction()
        {
            // Transaction.Connection becomes null once a transaction has completed, so a finished
            // transaction is not rolled back a second time.
            if (Transaction?.Connection != null)
                Transaction.Rollback();
            EndTransaction();
        }

        private void EndTransaction()
        {
            // Clearing both properties makes later commands fall back to fresh connections of
            // their own.
            Transaction.Dispose();
            Transaction = null;
            Connection.Close();
            Connection = null;
        }

        /// <summary>
        /// Opens the command's connection when it is closed, and closes it again afterwards.
        /// </summary>
        private static T Run<T>(SqlCommand cmd, Func<SqlCommand, T> action)
        {
            // Run closes only a connection it opened itself, so a transaction's open connection is
            // left in place.
            bool open = cmd.Connection.State != ConnectionState.Open;
            if (open) cmd.Connection.Open();
            try
            {
                return action(cmd);
            }
            finally
            {
                if (open) cmd.Connection.Close();
            }
        }
    }
}
