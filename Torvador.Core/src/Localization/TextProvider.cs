/*
 * Caches languages and translations in static fields shared by every instance and thread.
 * GetLanguages loads once through TextRepository and falls back to a single default English entry
 * when none are found. GetText loads translations on first use and then scans them for a key, and
 * ReloadTranslations replaces the cache with a fresh download. The lock covers only the assignment
 * of a new list; loading runs outside it, so concurrent first calls can each load and the last
 * assignment is kept.
 */
using NLog;
using System.Collections.Generic;
using System.Linq;

namespace Torvador.Core.Localization
{
    public class TextProvider
    {
        public static readonly string DefaultIso = Language.English;

        private static readonly Logger Logger = LogManager.GetLogger(typeof(TextProvider).FullName);
        private static readonly object syncRoot = new object();
        private static List<Language> languages;
        private static List<TranslatedText> texts;

        public static List<Language> GetLanguages()
        {
            if (languages != null)
            {
                return languages;
            }

            TextRepository repository = new TextRepository();
            List<Language> list = repository.LoadLanguages();

            // An empty result, for example from a reply whose status is not "ok", is replaced by
            // the English default so callers always get at least one language.
            if (list.Count == 0)
            {
                list.Add(Language.Default());
            }

            lock (syncRoot)
            {
                languages = list;
            }

            Logger.Info("Found {0} languages", languages.Count);

            return languages;
        }

        public static void ReloadTranslations()
        {
            TextRepository repository = new TextRepository();
            // Bypasses the local file and downloads again; the new reply replaces the file only
            // when its status is "ok".
            List<TranslatedText> list = repository.ReloadTranslations();

            lock (syncRoot)
            {
                texts = list;
            }
        }

        public TranslatedText GetText(string key)
        {
            if (texts == null)
            {
                Logger.Info("Texts is nothing, let's get translations");
                TextRepository repository = new TextRepository();
                List<TranslatedText> list = repository.GetTranslations();

                lock (syncRoot)
                {
                    Logger.Info("Found {0} translations", list.Count);
                    texts = list;
                }
            }

            // Linear search ignoring case; returns null when no key matches. Keys are already
            // stored lower-cased by TranslatedText.Key.
            foreach (TranslatedText translation in texts)
            {
                if (translation.Key.Equals(key, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return translation;
                }
            }

            return null;
        }
    }
}
