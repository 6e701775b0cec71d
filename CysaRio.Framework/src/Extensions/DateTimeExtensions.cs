using System;
using CysaRio.Framework.Persistence;

namespace CysaRio.Framework.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Converts to the time zone named by the setting "Program.{programId}.TimeZone"; the value
        /// stays as it is when the program has no such setting.
        /// </summary>
        public static DateTimeOffset ToProgramTime(this DateTimeOffset value, int programId)
        {
            ISettingPersistence settings = ServiceLocator.Instance().GetService<ISettingPersistence>();
            string zone = settings.GetSetting<string>("Program." + programId + ".TimeZone");

            if (string.IsNullOrEmpty(zone))
                return value;

            return TimeZoneInfo.ConvertTime(value, TimeZoneInfo.FindSystemTimeZoneById(zone));
        }
    }
}
