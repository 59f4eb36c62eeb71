/*
 * Loads languages and translations, preferring a local JSON file and falling back to the text
 * service. GetContent reads the named file from the current working directory unless forceDownload
 * is set. When the file is missing or empty, it downloads from TextServiceUrl plus the method
 * path, using TextServiceTimeout or 5000 ms, and saves the reply only if its status is "ok". The
 * text, from disk or network, is parsed and given to FromJson on a new T, which builds the list.
 * Download errors are logged to NLog and the local error file, then rethrown.
 */
using NLog;
using Torvador.Core.Helpers;
using Torvador.Core.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace Torvador.Core.Localization
{
    public class TextRepository
    {
        private const int DefaultTimeout = 5000;
        private const string ServiceTimeoutKey = "TextServiceTimeout";
        private const string ServiceUrlKey = "TextServiceUrl";
        private static readonly Logger Logger = LogManager.GetLogger(typeof(TextRepository).FullName);
        private static readonly string GetLanguagesServiceMethod = "GetLanguages";
        /// <summary>
        /// This method path carries its own query string and is appended after a slash like the
        /// languages method.
        /// </summary>
        private static readonly string GetTranslationsServiceMethod = "DownloadTextsByKey?key=FentaLix";
        private static readonly string LanguagesFileName = "languages.json";
        private static readonly string TranslationsFileName = "translations.json";

        public List<TranslatedText> GetTranslations()
        {
            return GetContent<TranslatedText>(TranslationsFileName, GetTranslationsServiceMethod);
        }

        public List<Language> LoadLanguages()
        {
            return GetContent<Language>(LanguagesFileName, GetLanguagesServiceMethod);
        }

        public List<TranslatedText> ReloadTranslations()
        {
            return GetContent<TranslatedText>(TranslationsFileName, GetTranslationsServiceMethod, forceDownload: true);
        }

        /// <summary>
        /// new T() serves only as a factory: FromJson on that empty instance builds and returns the
        /// list.
        /// </summary>
        internal List<T> GetContent<T>(string fileName, string serviceName, bool forceDownload = false) where T : class, IJsonSerializableObject<T>, new()
        {
            Logger.Info("Starting GetContent(filename={0},serviceName={1},forceDownload={2})", fileName, serviceName,
                forceDownload);

            string content = null;

            if (forceDownload == false)
            {
                content = ReadFromFile(fileName);
            }

            // An empty file is treated the same as a missing one, so it triggers a download.
            if (string.IsNullOrEmpty(content))
            {
                // TextServiceUrl is required: GetAppSetting throws InvalidOperationException
                // before the try block, so that error is not logged here.
                var uri = new Uri(GetAppSetting(ServiceUrlKey) + "/" + serviceName);

                int timeout;
                // A missing or non-numeric value gives 5000 ms; "0" or a negative value makes
                // GetHtml keep the framework default.
                if (!int.TryParse(GetAppSetting(ServiceTimeoutKey, required: false), out timeout))
                {
                    timeout = DefaultTimeout;
                }

                try
                {
                    Logger.Info("Content is empty, let's download from url={0}", uri.ToString());
                    content = HttpRequest.GetHtml(uri.ToString(), timeout: timeout);

                    // Only an answer with status ok is kept, so a failed one is downloaded again.
                    if (Newtonsoft.Json.Linq.JObject.Parse(content)["status"].SafeValue("failed").Equals("ok"))
                    {
                        WriteToFile(content, fileName);
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorException("Failed to retrieve response from the server for type '" + typeof(T).Name +
                        "'. Error: " + ex, ex);
                    Torvador.Core.Logging.LogService.LogError("Failed to retrieve response from the server for type '" + typeof(T).Name +
                        "'. Error: " + ex);
                    // The bare throw keeps the original stack trace.
                    throw;
                }
            }

            // Content read from disk is parsed only here, so a cached file that is not valid JSON
            // throws at this point without being logged.
            var json = Newtonsoft.Json.Linq.JObject.Parse(content);
            // A reply whose status is not "ok" yields an empty list from FromJson rather than an
            // exception.
            return new T().FromJson(json);
        }

        private static string GetAppSetting(string key, bool required = true)
        {
            var value = ConfigurationManager.AppSettings[key];

            // With required set to false, a missing or empty value is returned as it is.
            if (string.IsNullOrEmpty(value))
            {
                if (required)
                {
                    throw new InvalidOperationException(
                        "Configuration file does not contain application settings key named '" + key + "'");
                }
            }

            return value;
        }

        private string ReadFromFile(string fileName)
        {
            Logger.Info("Starting ReadFromFile(filename={0})", fileName);
            if (!File.Exists(fileName))
            {
                Logger.Warn("File doesn't exists");
                return string.Empty;
            }

            using (FileStream fs = File.Open(fileName, FileMode.OpenOrCreate))
            {
                using (var sr = new StreamReader(fs))
                {
                    Logger.Info("File found, let's read all");
                    return sr.ReadToEnd();
                }
            }
        }

        private void WriteToFile(string content, string fileName)
        {
            Logger.Info("Starting WriteToFile(content,filename={0}", fileName);
            // Truncate for an existing file and CreateNew otherwise, so old content is fully
            // replaced; FileShare.None keeps others from opening the file during the write.
            FileMode mode = File.Exists(fileName) ? FileMode.Truncate : FileMode.CreateNew;

            using (FileStream fs = File.Open(fileName, mode, FileAccess.ReadWrite, FileShare.None))
            {
                using (var sw = new StreamWriter(fs))
                {
                    sw.Write(content);
                }
            }
        }
    }
}
