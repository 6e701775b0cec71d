/*
 * Reads a setting by key, converted to the type the caller asks for.
 */
namespace CysaRio.Framework.Services
{
    public interface ISettingsService
    {
        T GetSetting<T>(string key);
    }
}
