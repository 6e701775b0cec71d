/*
 * Returns fixed values for a small set of setting keys and converts them to the requested type; an
 * unmatched key yields an empty string before conversion.
 */
using CysaRio.Framework.Persistence;

namespace CysaRio.CoreLogic.Persistence
{
    public class MockSettings : ISettingPersistence
    {
        /// <summary>
        /// This overload always throws NotSupportedException, so callers that need a default value
        /// cannot use this class.
        /// </summary>
        public T GetSetting<T>(string key, T defaultValue)
        {
            throw new System.NotSupportedException();
        }

        public T GetSetting<T>(string key)
        {
            // Each if is checked in turn with no early return. The keys are distinct, so at most
            // one matches.
            var returnValue = "";

            if (key == "Quote.Ekey")
            {
                returnValue = "<quote-encryption-key>";
            }

            if (key == "Diamond.BaseUrl")
            {

                returnValue = "https://diamond.example:8444/IntegrationServices/REST/";
            }

            if (key == "Diamond.Login")
            {
                returnValue = "<diamond-login>";
            }

            if (key == "Diamond.Password")
            {
                returnValue = "<diamond-password>";
            }

            if (key == "ThirdPartyReports.Host")
            {
                returnValue = "https://reports.example/ThirdPartyReports";
            }

            if (key == "ThirdPartyReports.AuthToken")
            {
                returnValue = "<third-party-reports-auth-token>";
            }

            if (key == "ThirdPartyReports.Version")
            {
                returnValue = "V1";
            }

            if (key == "ProcessOne.AuthKey")
            {
                returnValue = "<processone-auth-key>";
            }

            if (key == "ProcessOne.BaseUrl")
            {
                returnValue = "https://testportalone.processonepayments.com";
            }

            // Convert.ChangeType returns the string unchanged when T is string, while an empty
            // string, as for an unmatched key, throws FormatException when T is a numeric type.
            return (T)System.Convert.ChangeType(returnValue, typeof(T));
        }
    }
}
