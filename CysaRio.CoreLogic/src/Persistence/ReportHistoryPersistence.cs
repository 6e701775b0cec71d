/*
 * Stores report data encrypted through the report history provider and returns it decrypted when
 * it is read back by history id. Encode and Decode fetch the key from the Quote.Ekey setting on
 * every call, so a changed setting applies from the next call and older rows still need the key
 * they were written with. Empty data passes through as an empty string without encryption, and
 * these methods do not use the inherited cache.
 */
using CysaRio.Framework.Providers;
using CysaRio.Framework;
using CysaRio.Framework.Persistence;
using CysaRio.Helpers;
using CysaRio.Helpers.Encryption;

namespace CysaRio.CoreLogic.Persistence
{    
    public class ReportHistoryPersistence : AbstractPersistence,IReportHistoryPersistence
    {
        public override string CacheKey { get { return "68BDD79B-3A4F-4CAF-BED8-9EE1A16E76D5"; } }
        public override int Minutes { get { return 2; } }

        /// <summary>
        /// Resolved when the field initializer runs, before the base constructor, so the locator
        /// must already hold a provider when this class is created.
        /// </summary>
        private IReportHistoryProvider provider = ServiceLocator.Instance().GetService<IReportHistoryProvider>();

        #region Report History

        public int InsertReportHistory(int quoteId, string reportData, int reportTypeId)
        {
            return provider.InsertReportHistory(quoteId, reportTypeId, Encode(reportData));
        }

        public string SelectReportHistory(int reportHistoryId)
        {
            return Decode(provider.SelectReportData(reportHistoryId));
        }

        protected string Decode(string input)
        {
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            return DbEncryption.Decrypt(input, EncryptionKey());
        }

        protected string Encode(string input)
        {
            return string.IsNullOrEmpty(input) ? string.Empty : DbEncryption.Encrypt(input, EncryptionKey());
        }

        protected string EncryptionKey()
        {
            var settingPersistence = ServiceLocator.Instance().GetService<ISettingPersistence>();

            var encryptionKey = settingPersistence.GetSetting<string>("Quote.Ekey");

            // A missing or empty setting stops the call: there is no built-in key.
            if (string.IsNullOrEmpty(encryptionKey))
                throw new PersistenceException("The Quote.Ekey setting is missing");

            return encryptionKey;
        }
        #endregion
    }
}
