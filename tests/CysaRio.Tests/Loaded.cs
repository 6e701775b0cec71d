using CysaRio.CoreLogic.Persistence;
using CysaRio.Framework;
using CysaRio.Framework.AzureStorage;
using CysaRio.Framework.Persistence;

namespace CysaRio.Tests
{
    /// <summary>
    /// Loads the assemblies the way a caller does, once for all tests, and chooses the settings
    /// store that reads the Portal database.
    /// </summary>
    public static class Loaded
    {
        private static readonly IServiceLocator locator = Load();

        public static IServiceLocator Locator
        {
            get { return locator; }
        }

        private static IServiceLocator Load()
        {
            new CysaRio.CoreLogic.AssemblyLoader();
            new FrameworkAzureStorageAssemblyLoader();
            ServiceLocator.Instance().Register<ISettingPersistence>(() => new SettingsPersistence());
            return ServiceLocator.Instance();
        }
    }
}
