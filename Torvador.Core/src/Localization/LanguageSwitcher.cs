using System;
using System.Globalization;
using NLog;

namespace Torvador.Core.Localization
{
    /// <summary>
    /// Language Switcher
    /// </summary>
    public static class LanguageSwitcher
    {
        /// <summary>
        /// logging
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger("Torvador.Core.Localization.LanguageSwitcher");

        /// <summary>
        /// Gets called when the language changes
        /// </summary>
        public static event EventHandler LanguageChanged;

        /// <summary>
        /// Changes the language of the current thread to given language
        /// </summary>
        /// <param name="language">Language to change to</param>
        public static void ChangeLanguage(string language)
        {
            Logger.Info("Starting ChangeLanguage(language={0})", language);

            // Empty is rejected along with null.
            if (String.IsNullOrEmpty(language))
            {
                throw new ArgumentNullException("language");
            }

            //Change the language of the current thread to the given culture:
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);

            // Raised only after the culture is set, so handlers read the new one. Handlers receive
            // a null sender and null EventArgs.
            OnLanguageChanged(null);
            Logger.Info("Done ChangeLanguage(language={0})", language);
        }

        /// <summary>
        /// Raises the LanguageChanged event
        /// </summary>
        /// <param name="e"></param>
        public static void OnLanguageChanged(EventArgs e)
        {
            // Copying the delegate first means a handler unsubscribing between the null check and
            // the call cannot leave a null to invoke.
            EventHandler handler = LanguageChanged;
            if (handler != null)
                handler(null, e);
        }

        /// <summary>
        /// Sets the default language
        /// </summary>
        public static void SetDefault()
        {
            // This never raises LanguageChanged.
            Language def = GetDefaultLanguage();
            //Change the language of the current thread to default defined culture:
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(def.ISO);
        }

        /// <summary>
        /// Gets the default AKA first language from the list of locally provided
        /// language files
        /// </summary>
        /// <returns></returns>
        internal static Language GetDefaultLanguage()
        {
            var list = TextProvider.GetLanguages();
            if (list.Count > 0)
            {
                // Sorting by Language's own ordering makes the default independent of the order
                // the files are listed in.
                list.Sort();
                return list[0];
            }

            return Language.Default();
        }
    }
}
