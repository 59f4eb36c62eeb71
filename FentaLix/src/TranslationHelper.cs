using System.Threading;
using Torvador.Core.Localization;

namespace FentaLix
{
    public static class TranslationHelper
    {
        /// <summary>
        /// Title of the text in the given language, or in the current UI culture when language is
        /// null. A language the text lacks falls back along the languages' rank, and a key the
        /// provider lacks gives "[key]".
        /// </summary>
        public static string GetText(string key, string language = null)
        {
            TranslatedText text = new TextProvider().GetText(key);

            if (text == null)
            {
                return "[" + key + "]";
            }

            return text[language ?? Thread.CurrentThread.CurrentUICulture.Name].Title;
        }
    }
}
