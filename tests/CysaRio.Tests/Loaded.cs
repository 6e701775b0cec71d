using System;
using CysaRio.CoreLogic.Persistence;
using CysaRio.Framework;
using CysaRio.Framework.AzureStorage;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Services;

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

        /// <summary>
        /// Calls a service as a caller does: a request whose Data the test fills.
        /// </summary>
        public static IServiceResponse Call(Func<IServiceRequest, IServiceResponse> service, Action<dynamic> fill)
        {
            IServiceRequest request = new ServiceRequest();
            fill(request.Data);
            return service(request);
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
