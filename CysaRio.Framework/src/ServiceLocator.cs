/*
 * Holds one shared map from a requested type to a factory: Register adds or replaces the factory
 * for that type, and GetService calls it on each request and throws when none is registered.
 */
using System;
using System.Collections.Concurrent;

namespace CysaRio.Framework
{
    public class ServiceLocator : IServiceLocator
    {
        private static readonly ServiceLocator instance = new ServiceLocator();

        private readonly ConcurrentDictionary<Type, Func<object>> factories = new ConcurrentDictionary<Type, Func<object>>();

        public static IServiceLocator Instance()
        {
            return instance;
        }

        public T GetService<T>()
        {
            Func<object> factory;
            if (!factories.TryGetValue(typeof(T), out factory))
                throw new InvalidOperationException("No class is registered for " + typeof(T).FullName);
            return (T)factory();
        }

        public void Register<T>(Func<T> factory)
        {
            Register(typeof(T), () => factory());
        }

        /// <summary>
        /// Accepts any object factory for the type without checking it, so a mismatch fails only at
        /// the cast in GetService.
        /// </summary>
        internal void Register(Type contract, Func<object> factory)
        {
            factories[contract] = factory;
        }
    }
}
