namespace CysaRio.Framework.Providers
{
    /// <summary>
    /// Raw storage for application settings, as text.
    /// </summary>
    public interface ISettingsProvider
    {
        string GetSetting(string key);
    }
}
