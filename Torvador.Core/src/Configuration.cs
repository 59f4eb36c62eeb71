/*
 * Exposes the ApplicationName app setting; the property returns null for a missing key, while
 * Validate throws InvalidOperationException when the value is null or empty.
 */
using System;
using System.Configuration;

namespace Torvador.Core
{
    public class Configuration
    {
        public static string ApplicationName
        {
            get { return ConfigurationManager.AppSettings["ApplicationName"]; }
        }

        public static void Validate()
        {
            if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["ApplicationName"]))
            {
                throw new InvalidOperationException("ApplicationName configuration element missing.");
            }
        }
    }
}
