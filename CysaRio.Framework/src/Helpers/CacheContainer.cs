/*
 * Reads compare an entry's expiry with Now and remove the entry once that time has passed, so a
 * stale item is only dropped when someone looks it up. Writes stamp each entry with Now plus its
 * minutes, and the dictionaries are concurrent so containers can be used from several threads.
 */
using System;
using System.Collections.Concurrent;

namespace CysaRio.Helpers
{
    /// <summary>
    /// A cache per key: every container made with the same key shares its entries, each of which
    /// expires after its minutes.
    /// </summary>
    public class CacheContainer
    {
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, Tuple<object, DateTime>>> stores =
            new ConcurrentDictionary<string, ConcurrentDictionary<string, Tuple<object, DateTime>>>();

        /// <summary>
        /// The clock that expiry is measured by.
        /// </summary>
        internal static Func<DateTime> Now = () => DateTime.UtcNow;

        private readonly ConcurrentDictionary<string, Tuple<object, DateTime>> store;
        /// <summary>
        /// The default is used only when ToCache gets minutes below 1, and containers that share a
        /// key can each hold a different default.
        /// </summary>
        private readonly int minutes;

        public CacheContainer(string cacheKey, int minutes)
        {
            store = stores.GetOrAdd(cacheKey, X => new ConcurrentDictionary<string, Tuple<object, DateTime>>());
            this.minutes = minutes;
        }

        public bool CacheExists(string identifier)
        {
            Tuple<object, DateTime> entry;
            if (!store.TryGetValue(identifier, out entry))
                return false;
            // An entry is live only while its expiry is strictly later than Now: one stamped at t
            // with 5 minutes reads as expired from t plus 5 minutes onward.
            if (entry.Item2 > Now())
                return true;

            store.TryRemove(identifier, out entry);
            return false;
        }

        public T FromCache<T>(string identifier)
        {
            Tuple<object, DateTime> entry;
            // Returns default(T) for a missing, expired or differently typed entry, so a stored
            // null or zero cannot be told apart from a miss.
            if (CacheExists(identifier) && store.TryGetValue(identifier, out entry) && entry.Item1 is T)
                return (T)entry.Item1;
            return default(T);
        }

        public void ToCache<T>(string identifier, T item, int minutes)
        {
            if (minutes < 1) minutes = this.minutes;
            store[identifier] = Tuple.Create((object)item, Now().AddMinutes(minutes));
        }

        public void ClearCache(string identifier)
        {
            Tuple<object, DateTime> entry;
            store.TryRemove(identifier, out entry);
        }
    }
}
