/*
 * Gives persistence classes a shared cache wrapper built from the subclass's CacheKey and Minutes,
 * with int overloads that convert ids to strings. Reads return default(T) and writes do nothing
 * when BypassCache is set or no cache exists.
 */
using System;
using CysaRio.Helpers;

namespace CysaRio.CoreLogic.Persistence
{
    public abstract class AbstractPersistence
    {
        public bool BypassCache { get; set; }
        public abstract string CacheKey { get; }
        public abstract int Minutes { get; }
        protected CacheContainer cache = null;
        protected readonly DateTime MinDate = new DateTime(1900, 1, 1);

        public AbstractPersistence()
        {
            Initialize();
        }

        /// <summary>
        /// Runs from the base constructor, so overrides of CacheKey, Minutes or Initialize must not
        /// depend on state set in a subclass constructor body.
        /// </summary>
        protected virtual void Initialize()
        {
            cache = new CacheContainer(CacheKey, Minutes);
        }

        public T FromCache<T>(int identifier)
        {
            return FromCache<T>(identifier.ToString());
        }

        public T FromCache<T>(string identifier)
        {
            if (cache == null) return default(T);
            if (BypassCache) return default(T);
            var result = cache.FromCache<T>(identifier);
            if (result == null) return default(T);
            return result;
        }

        public void ToCache<T>(int identitifer, T item, int minutes = 0)
        {
            ToCache<T>(identitifer.ToString(), item, minutes);
        }

        public void ToCache<T>(string identifier, T item, int minutes = 0)
        {
            if (cache == null) return;
            if (BypassCache) return;
            // Zero or a negative lifetime falls back to Minutes; for example, ToCache("7", item)
            // with Minutes 2 keeps the entry for 2 minutes.
            if (minutes < 1) minutes = Minutes;
            cache.ToCache<T>(identifier, item, minutes);
        }

        public void Remove(int indentifier)
        {
            Remove(indentifier.ToString());
        }

        /// <summary>
        /// Unlike reads and writes, removal ignores BypassCache.
        /// </summary>
        public void Remove(string indentifier)
        {
            if (cache.CacheExists(indentifier)) cache.ClearCache(indentifier);
        }
    }
}
