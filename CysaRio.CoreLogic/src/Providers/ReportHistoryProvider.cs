/*
 * Writes report payloads for a quote and reads them back by id through two stored procedures.
 * Unlike SimpleAccess, its NewConnection stores the connection it creates in Connection, so later
 * commands reuse that connection.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using CysaRio.Framework.Providers;

namespace CysaRio.CoreLogic.Providers
{
    public class ReportHistoryProvider : SimpleAccess, IReportHistoryProvider
    {
        /// <summary>
        /// Reads the connection string named "Db" from application configuration. If no entry has
        /// that name, the indexer returns null and reading ConnectionString throws.
        /// </summary>
        public ReportHistoryProvider()
        {
            ConnectionString = ConfigurationManager.ConnectionStrings["Db"].ConnectionString;
        }
        public ReportHistoryProvider(string connectionString)
        {
            ConnectionString = connectionString;
        }
        /// <summary>
        /// Returns the stored Connection when its string matches case-insensitively. Otherwise it
        /// creates a new connection and keeps it in Connection, which makes the next call with the
        /// same string reuse it.
        /// </summary>
        public override SqlConnection NewConnection(string connectionString)
        {
            if (Connection != null && Connection.ConnectionString.Equals(connectionString, StringComparison.CurrentCultureIgnoreCase))
                return Connection;
            else
            {
                ConnectionString = connectionString;
                Connection = new SqlConnection(ConnectionString);
                return Connection;
            }
        }
        public override SqlConnection NewConnection()
        {
            return NewConnection(ConnectionString);
        }
        public int InsertReportHistory(int quoteId, int reportTypeId, string reportData)
        {
            using (var cmd = NewSproc("Portal.InsertReportHistory"))
            {
                AddParameter(cmd, "@QuoteId", SqlDbType.Int, quoteId);
                AddParameter(cmd, "@ReportTypeId", SqlDbType.Int, reportTypeId);
                // The report data is bound as NVarChar, so it is sent as Unicode.
                AddParameter(cmd, "@ReportData", SqlDbType.NVarChar, reportData);
                return ExecuteScalar<int>(cmd);
            }
        }

        public string SelectReportData(int reportHistoryId)
        {
            using (var cmd = NewSproc("Portal.SelectReportHistory"))
            {
                AddParameter(cmd, "@ReportHistoryId", SqlDbType.Int, reportHistoryId);
                // Returns the procedure's scalar result as a string.
                return ExecuteScalar<string>(cmd);
            }
        }
    }
}
