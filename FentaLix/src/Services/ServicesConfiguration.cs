/*
 * Reads the "ServicesMock" application setting on each access; a missing or unparsable value
 * leaves the flag false, and bool.TryParse accepts "true" in any letter case.
 */
namespace FentaLix.Services
{
    using System.Configuration;

    public class ServicesConfiguration
    {
        private static readonly string MockSettingsKey = "ServicesMock";

        internal static bool IsMockEnabled
        {
            get
            {
                bool mockEnabled;
                bool.TryParse(ConfigurationManager.AppSettings[MockSettingsKey], out mockEnabled);
                return mockEnabled;
            }
        }
    }
}
