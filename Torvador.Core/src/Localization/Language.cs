/*
 * Describes one selectable language: its ISO code, display title, rank and a CultureInfo built on
 * demand. FromJson turns a languages reply into a list and skips entries without a code.
 * TextRepository calls it on a fresh instance, so that instance's own values play no part.
 * CompareTo orders by Rank, and Equals matches ISO codes ignoring case; these are what List.Sort
 * and List.IndexOf use in TranslatedText.GetFallbackText.
 */
using Newtonsoft.Json.Linq;
using Torvador.Core.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

namespace Torvador.Core.Localization
{
    [DebuggerDisplay("ISO: {ISO}, Title: {Title}, CultureInfo {CultureInfo}")]
    public class Language : IEquatable<Language>, IComparable<Language>, IJsonSerializableObject<Language>
    {
        public static readonly string English = "en";

        private CultureInfo culture;

        public string CultureCode { get; set; }

        public CultureInfo CultureInfo
        {
            // Built from ISO on first access and cached; an ISO that .NET does not recognise makes
            // this access throw.
            get { return culture ?? (culture = new CultureInfo(ISO)); }
        }

        /// <summary>
        /// Ex: en
        /// </summary>
        public string ISO { get; set; }

        public int Rank { get; set; }

        public string Title { get; set; }

        public static Language Default()
        {
            var language = new Language();
            language.ISO = TextProvider.DefaultIso;
            language.Title = "English";

            return language;
        }

        public List<Language> FromJson(JObject jsonModel)
        {
            var list = new List<Language>();

            // A missing status counts as "failed"; only the exact lower-case "ok" lets the list be
            // filled, otherwise it comes back empty.
            var status = jsonModel["status"].SafeValue("failed");

            if (!status.Equals("ok"))
            {
                return list;
            }
            
            foreach (var token in jsonModel["data"]["languages"])
            {
                var code = token["code"].SafeValue(string.Empty);

                if (string.IsNullOrEmpty(code))
                {
                    continue;
                }

                var language = new Language();
                language.ISO = code;
                language.Title = token["name"].SafeValue(string.Empty);
                // A missing or unreadable rank defaults to 1.
                language.Rank = token["rank"].SafeValue(1);

                list.Add(language);
            }

            return list;
        }

        public int CompareTo(Language other)
        {
            // A higher Rank sorts later: ranks 3 and 1 give 1, equal ranks give 0.
            var result = Rank > other.Rank ? 1 : -1;

            if (Rank == other.Rank)
            {
                result = 0;
            }

            return result;
        }

        public bool Equals(Language other)
        {
            if (other == null) throw new ArgumentNullException("other");
            // Comparison ignores case, so "EN" equals "en".
            return string.Compare(ISO, other.ISO, StringComparison.InvariantCultureIgnoreCase) == 0;
        }
    }
}
