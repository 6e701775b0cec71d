using System;

namespace CysaRio.Framework
{
    /// <summary>
    /// Hands out the classes registered for the framework's interfaces.
    /// </summary>
    public interface IServiceLocator
    {
        /// <summary>
        /// Returns a new instance of the class registered for T on every call.
        /// </summary>
        T GetService<T>();

        /// <summary>
        /// A later registration for T replaces an earlier one.
        /// </summary>
        void Register<T>(Func<T> factory);
    }
}
