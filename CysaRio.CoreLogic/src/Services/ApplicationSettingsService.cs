/*
 * Returns a typed setting by key by handing the key to the setting persistence obtained from the
 * service locator.
 */
using CysaRio.Framework;
using CysaRio.Framework.Persistence;
using CysaRio.Framework.Services;

namespace CysaRio.CoreLogic.Services
{
    public class ApplicationSettingsService : ISettingsService
    {
        public virtual T GetSetting<T>(string key)
        {
            // Resolved fresh on each call, not cached.
            ISettingPersistence settingPersistence = ServiceLocator.Instance().GetService<ISettingPersistence>();
            return settingPersistence.GetSetting<T>(key);
        }
    }
}
