/*
 * Base for the providers above: it adds a raw-SQL query helper to SqlDataHelper and supplies a
 * connection whenever a command is built without one.
 */
using CysaRio.Helpers.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace CysaRio.CoreLogic.Providers
{
    public abstract class SimpleAccess : SqlDataHelper
    {

        /// <summary>
        /// Attaches the parameters only when at least one was given, then returns the filled table.
        /// </summary>
        protected virtual DataTable BaseQuery(string query, params SqlParameter[] parameters)
        {
            using (var cmd = NewQuery(query))
            {
                if (parameters.Length > 0)
                    cmd.Parameters.AddRange(parameters);

                return FillTable(cmd);
            }
        }


        /// <summary>
        /// Creates a connection only when none is stored, passed or implied by a transaction. Once
        /// Connection is set, the choice is left to the base NewCommand.
        /// </summary>
        protected override SqlCommand NewCommand(string text, SqlConnection connection, SqlTransaction transaction)
        {
            if (Connection == null && transaction == null && connection == null)
            {
                connection = NewConnection();
            }

            return base.NewCommand(text, connection, transaction);
        }
        /// <summary>
        /// A matching stored Connection is reused. Otherwise a new SqlConnection is returned
        /// without being stored, so each command gets its own connection.
        /// </summary>
        public override SqlConnection NewConnection(string connectionString)
        {
            if (Connection != null && Connection.ConnectionString.Equals(connectionString, StringComparison.CurrentCultureIgnoreCase))
                return Connection;
            else
            {
                ConnectionString = connectionString;
                return new SqlConnection(connectionString);
            }
        }
        public override SqlConnection NewConnection()
        {
            return NewConnection(ConnectionString);
        }

        protected SimpleAccess()
        {
        }
    }
}
