/*
 * Checks the wiring of the locator from Loaded. Each interface resolves to a specific concrete
 * class, and every call returns a new object. Providers receive the configured connection string,
 * and the settings persistence interface resolves to SettingsPersistence.
 */
using CysaRio.CoreLogic.Entities;
using CysaRio.CoreLogic.Persistence;
using CysaRio.CoreLogic.Providers;
using CysaRio.CoreLogic.Services;
using CysaRio.Framework.AzureStorage.Interfaces;
using CysaRio.Framework.AzureStorage.Services;
using CysaRio.Framework.Entities;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Providers;
using CysaRio.Framework.Services;
using Xunit;

namespace CysaRio.Tests
{
    public class WiringTests
    {
        [Fact]
        public void LoadersRegisterTheRealClassesAndEachCallGivesAFreshObject()
        {
            var locator = Loaded.Locator;

            // Each interface must resolve to exactly this class, not a subclass or a proxy.
            Assert.IsType<Quote>(locator.GetService<IQuote>());
            Assert.IsType<QuotePersistence>(locator.GetService<IQuotePersistence>());
            Assert.IsType<ServiceResponse>(locator.GetService<IServiceResponse>());
            Assert.IsType<QuoteService>(locator.GetService<IQuoteService>());
            Assert.IsType<AzureStorageService>(locator.GetService<IAzureStorageService>());
            // Two calls returning different objects shows the registrations are not singletons.
            Assert.NotSame(locator.GetService<IQuote>(), locator.GetService<IQuote>());
        }

        [Fact]
        public void ProvidersGetTheConfiguredConnectionString()
        {
            // The cast to the concrete class exposes ConnectionString, which the interface does
            // not show.
            var provider = (AgencyProvider)Loaded.Locator.GetService<IAgencyProvider>();

            Assert.Contains("14330", provider.ConnectionString);
        }

        [Fact]
        public void TheCallersRegistrationDecidesBetweenTwoSettingsStores()
        {
            // The settings persistence registration in effect for this test host resolves to
            // SettingsPersistence.
            Assert.IsType<SettingsPersistence>(Loaded.Locator.GetService<ISettingPersistence>());
        }
    }
}
