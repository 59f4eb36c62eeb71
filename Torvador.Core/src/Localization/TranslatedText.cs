/*
 * Holds one text key with its per-language Text entries, keyed by language code ignoring case. The
 * indexer returns an existing entry, or builds one through GetFallbackText and stores it, so
 * reading a missing language adds it to Texts. FromJson relies on that indexer to create entries
 * before setting their title and description. The fallback walks languages sorted by rank, from
 * the requested one downwards, and clones the first that has an entry; otherwise it gives a
 * bracketed placeholder for the key.
 */
using Newtonsoft.Json.Linq;
using Torvador.Core.Json;
using System.Collections.Generic;

namespace Torvador.Core.Localization
{
    public class TranslatedText : IJsonSerializableObject<TranslatedText>
    {
        private string key;
        private TextProvider textProviderService;

        public TranslatedText()
        {
            // The case-insensitive comparer makes "EN" and "en" share one entry.
            Texts = new Dictionary<string, Text>(System.StringComparer.OrdinalIgnoreCase);
        }

        public TranslatedText(string key, string title)
            : this()
        {
            Key = key;
            // The title is stored under the default language code, "en".
            this[TextProvider.DefaultIso] = new Text(title);
        }

        public TranslatedText(string key, string title, string description)
            : this(key, title)
        {
            this[TextProvider.DefaultIso].Description = description;
        }

        public string DefaultLanguage
        {
            get { return TextProvider.DefaultIso; }
        }

        public Text DefaultText
        {
            get
            {
                Text result;

                // Reading DefaultText adds an empty entry when there is none, so IsEmpty turns
                // false afterwards.
                if (!Texts.TryGetValue(TextProvider.DefaultIso, out result))
                {
                    result = new Text(string.Empty, string.Empty);
                    Texts[TextProvider.DefaultIso] = result;
                }
                return result;
            }
        }

        public bool IsEmpty
        {
            get { return Texts.Count == 0; }
        }

        public string Key
        {
            get { return key; }
            // Stored lower-cased with the current culture, so "Greeting" is kept as "greeting".
            set { key = value.ToLower(); }
        }

        public Dictionary<string, Text> Texts { get; set; }

        internal TextProvider TextProviderService
        {
            get { return textProviderService ?? (new TextProvider()); }
            set { textProviderService = value; }
        }

        public Text this[string language]
        {
            get
            {
                // A null or empty language code returns the default-language text.
                if (string.IsNullOrEmpty(language))
                {
                    return DefaultText;
                }

                Text foundText;

                if (Texts.TryGetValue(language, out foundText))
                {
                    return foundText;
                }

                // The fallback is stored under the requested code, so later reads return that same
                // object instead of searching again.
                var text = GetFallbackText(language);
                Texts.Add(language, text);

                return Texts[language];
            }

            set { Texts[language] = value; }
        }

        public List<TranslatedText> FromJson(JObject jsonModel)
        {
            var list = new List<TranslatedText>();

            var status = jsonModel["status"].SafeValue("failed");

            if (!status.Equals("ok"))
            {
                return list;
            }

            foreach (var token in jsonModel["data"]["rows"])
            {
                var key = token["key"].SafeValue(string.Empty);

                if (string.IsNullOrEmpty(key))
                {
                    continue;
                }

                // Every key starts with an empty English title, so an "en" entry exists even when
                // the reply has no English row; a row for "en" overwrites it.
                var translation = new TranslatedText(key, string.Empty);

                foreach (JToken translations in token["translations"])
                {
                    var localCode = translations["code"].SafeValue(string.Empty);

                    if (string.IsNullOrEmpty(localCode))
                    {
                        continue;
                    }

                    // The first read of a new code goes through GetFallbackText, which may load
                    // languages through TextProvider; the entry it creates is then overwritten
                    // with the reply's title and description.
                    translation[localCode].Title = translations["title"].SafeValue(string.Empty);
                    translation[localCode].Description = translations["description"].SafeValue(string.Empty);
                }

                list.Add(translation);
            }

            return list;
        }

        internal Text GetFallbackText(string language)
        {
            // A copy is sorted: the provider's list is shared by every thread.
            var languages = new List<Language>(TextProvider.GetLanguages());
            // Sorting ascending by Rank puts the lowest-ranked language first.
            languages.Sort();

            // IndexOf matches through Language.Equals, ignoring case; an unknown code gives -1, so
            // the loop does not run and the placeholder is returned.
            var index = GetLanguageIndex(languages, language);

            // With en ranked 1, de 2 and fr 3, a request for "fr" checks fr, de and en in that
            // order and clones the first one found in Texts.
            for (int i = index; i >= 0; i--)
            {
                var lang = languages[i];

                if (Texts.ContainsKey(lang.ISO))
                {
                    return Texts[lang.ISO].Clone() as Text;
                }
            }

            // For the key "greeting" the placeholder title is "[greeting]".
            return new Text("[" + Key + "]");
        }

        private int GetLanguageIndex(List<Language> languages, string code)
        {
            // A temporary Language with only ISO set serves as the search value.
            return
                languages.IndexOf(new Language()
                {
                    ISO = code
                });
        }
    }
}
