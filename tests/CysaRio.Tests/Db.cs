/*
 * Runs one SQL statement on a new connection from the "Db" connection string. It binds the values
 * in order as @p0, @p1 and so on, and returns the first column of the first row, or null when
 * there is none, as for an INSERT.
 */
using System.Configuration;
using System.Data.SqlClient;

namespace CysaRio.Tests
{
    /// <summary>
    /// Reads and writes Portal rows directly, through the configured Db connection.
    /// </summary>
    public static class Db
    {
        public static object Scalar(string sql, params object[] values)
        {
            using (var connection = new SqlConnection(ConfigurationManager.ConnectionStrings["Db"].ConnectionString))
            using (var cmd = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                return cmd.ExecuteScalar();
            }
        }
    }
}
