using System;
using System.Configuration;
using System.Linq;
using System.Reflection;

namespace CysaRio.Framework
{
    /// <summary>
    /// Registers with the service locator every public concrete class of the framework's assembly
    /// and of the derived loader's assembly, for each CysaRio interface that it implements. An
    /// interface implemented by more than one class is left for the caller to register.
    /// </summary>
    public class AssemblyLoader
    {
        public AssemblyLoader()
        {
            var assemblies = new[] { typeof(AssemblyLoader).Assembly, GetType().Assembly }.Distinct();
            var classes = assemblies.SelectMany(X => X.GetExportedTypes())
                .Where(X => X.IsClass && !X.IsAbstract && !X.ContainsGenericParameters);

            var contracts = classes
                .SelectMany(X => X.GetInterfaces().Where(I => I.FullName != null && I.FullName.StartsWith("CysaRio."))
                .Select(I => new { Contract = I, Class = X }))
                .GroupBy(X => X.Contract)
                .Where(X => X.Count() == 1);

            foreach (var contract in contracts)
            {
                Type type = contract.Single().Class;
                ((ServiceLocator)ServiceLocator.Instance()).Register(contract.Key, () => Create(type));
            }
        }

        /// <summary>
        /// A class whose constructor takes the connection string gets the application's "Db"
        /// connection string.
        /// </summary>
        private static object Create(Type type)
        {
            if (type.GetConstructor(new[] { typeof(string) }) != null)
                return Activator.CreateInstance(type, ConfigurationManager.ConnectionStrings["Db"]?.ConnectionString);
            return Activator.CreateInstance(type);
        }
    }
}
