/*
 * Checks that report history, producer passwords and quotes cannot be written, and report history
 * cannot be read, once the settings store answers nothing for every key. The store is restored
 * afterwards. The collection below keeps this test out of parallel runs, because the locator
 * registration it replaces is shared by all tests.
 */
using CysaRio.CoreLogic.Entities;
using CysaRio.CoreLogic.Persistence;
using CysaRio.Framework;
using CysaRio.Framework.Persistence;
using Xunit;

namespace CysaRio.Tests
{
    /// <summary>
    /// Changes the settings store that every test reads, so it runs alone, after the others.
    /// </summary>
    [CollectionDefinition("Settings store", DisableParallelization = true)]
    public class SettingsStoreCollection
    {
    }

    [Collection("Settings store")]
    public class KeyTests
    {
        private class NoSettings : ISettingPersistence
        {
            /// <summary>
            /// Each lookup answers the default passed in, or default(T), so no key setting is ever
            /// found.
            /// </summary>
            public T GetSetting<T>(string key, T defaultValue) { return defaultValue; }

            public T GetSetting<T>(string key) { return default(T); }
        }

        [Fact]
        public void NothingIsEncryptedOrDecryptedWithoutTheKeySetting()
        {
            IServiceLocator locator = Loaded.Locator;
            // Inserted while the real settings are still registered, so the later select has a row
            // to read.
            int reportId = locator.GetService<IReportHistoryPersistence>().InsertReportHistory(5, "<report/>", 1);
            locator.Register<ISettingPersistence>(() => new NoSettings());
            try
            {
                Assert.Throws<PersistenceException>(() => locator.GetService<IReportHistoryPersistence>().SelectReportHistory(reportId));
                Assert.Throws<PersistenceException>(() => locator.GetService<IReportHistoryPersistence>().InsertReportHistory(5, "<report/>", 1));
                Assert.Throws<PersistenceException>(() => locator.GetService<IAgencyPersistence>().SaveProducer(new Producer { Password = "secret" }));
                Assert.Throws<PersistenceException>(() => locator.GetService<IQuotePersistence>().SaveQuote(Graph.Quote()));
            }
            finally
            {
                // Restores the same registration Loaded makes, even when an assertion above fails.
                locator.Register<ISettingPersistence>(() => new SettingsPersistence());
            }
        }
    }
}
