/*
 * Reads typed settings by key. One overload also takes a defaultValue of the same type.
 */
namespace CysaRio.Framework.Persistence
{
    public interface ISettingPersistence
    {
        T GetSetting<T>(string key, T defaultValue);

        T GetSetting<T>(string key);
    }
}
