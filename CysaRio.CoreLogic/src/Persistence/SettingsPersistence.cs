using CysaRio.Framework;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Providers;
using System;
using System.Linq;

namespace CysaRio.CoreLogic.Persistence
{
	public class SettingsPersistence : AbstractPersistence, ISettingPersistence
	{
        public override string CacheKey => "F59B3525-43D5-44C5-ABB9-17B2C03AE35E";

        public override int Minutes => 20;

        /// <summary>
        /// Gets a setting, from the cache when present, otherwise from the settings provider.
        /// Returns the type's default value when the setting is missing.
        /// </summary>
        public T GetSetting<T>(string key)
        {
            return GetSetting<T>(key, default(T));
        }

        /// <summary>
        /// Gets a setting, from the cache when present, otherwise from the settings provider.
        /// Returns the supplied default value when the setting is missing.
        /// </summary>
        public T GetSetting<T>(string key, T defaultValue)
        {
            // A cached value wins over the defaultValue argument, so two callers passing different
            // defaults for the same key both get the cached value.
            if (cache.CacheExists(key)) return this.FromCache<T>(key);

            // The provider is resolved on every cache miss rather than held in a field, so the
            // registration current at call time is used.
            ISettingsProvider provider = ServiceLocator.Instance().GetService<ISettingsProvider>();
            string value = provider.GetSetting(key);
            // A missing or empty setting returns the default without caching it, so every later
            // call for that key goes back to the provider.
            if (string.IsNullOrEmpty(value)) return defaultValue;

            // Convert.ChangeType uses the current culture and throws if the text cannot become T,
            // for example "abc" as int; nothing is cached in that case.
            T result = (T)Convert.ChangeType(value, typeof(T));
            this.ToCache<T>(key, result, 0);
            return result;
        }
	}
}
