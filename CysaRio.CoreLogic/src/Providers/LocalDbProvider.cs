using System.Data;
using System.Data.SqlClient;
using CysaRio.Framework.Providers;

namespace CysaRio.CoreLogic.Providers
{
    /// <summary>
    /// Reads application settings stored in the Portal database.
    /// </summary>
    public class LocalDbProvider : SimpleAccess, ISettingsProvider
    {
        public LocalDbProvider(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Returns the first column of the first row for the key, or null when the key has no row.
        /// </summary>
        public virtual string GetSetting(string key)
        {
            using (var cmd = NewSproc("Portal.SelectApplicationSetting"))
            {
                AddParameter(cmd, "@SettingKey", SqlDbType.VarChar, key);
                return ExecuteScalar<string>(cmd);
            }
        }
    }
}
