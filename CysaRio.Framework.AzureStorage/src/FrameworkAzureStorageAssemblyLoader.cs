/*
 * Declares an AssemblyLoader subclass that adds no members of its own.
 */
using CysaRio.Framework;

namespace CysaRio.Framework.AzureStorage
{
    public class FrameworkAzureStorageAssemblyLoader : AssemblyLoader
    {
        /// <summary>
        /// Does nothing beyond the implicit call to AssemblyLoader's parameterless constructor.
        /// </summary>
        public FrameworkAzureStorageAssemblyLoader()
        { }
    }
}
